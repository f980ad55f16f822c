/*
 * Shows the startup screen and then loads scene 1. For the none and overseas channels the health
 * object is hidden and loading is immediate; otherwise it stays visible for three seconds. Each
 * launch also overwrites the saved language with en for overseas and zh otherwise. Invoke finds
 * DownHealth by its name string, so renaming the method breaks the delayed load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Health : MonoBehaviour
{
    
    public GameObject health;
    // Start is called before the first frame update
    void Start()
    {
        if (Constant.instance.getChannel() == "none" || Constant.instance.getChannel() == "overseas")
        {
            health.active = false;
            DownHealth();
        }
        else
        {
            health.active = true;

            Invoke("DownHealth", 3);
        }
        if (Constant.instance.getChannel() == "overseas")
        {
            PlayerPrefs.SetString("lang", "en");
        }else
        {
            PlayerPrefs.SetString("lang", "zh");
        }
        
    }
    private void DownHealth()
    {
        SceneManager.LoadScene(1);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
