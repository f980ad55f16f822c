using UnityEngine;
using UnityEngine.SceneManagement;
public class DialogMgr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The dialog pauses the game while shown. Every exit path below must put timeScale back to 1.
    /// </summary>
    private void OnEnable()
    {
        Time.timeScale = 0;
        Constant.instance.changeState(4);
    }

    public void close()
    {
        // timeScale is global and survives scene loads. Skipping this reset would leave the next
        // scene frozen.
        Time.timeScale = 1;
        gameObject.active = false;
    }
    public void restart()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void menu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
