using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class First : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Constant.GetInstance.changeState(0);
        Constant.GetInstance.openBanner();
        Constant.GetInstance.openIcon(1);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void goNext()
    {
        // Loads by build index, so reordering scenes in Build Settings changes the target.
        SceneManager.LoadScene(2);
    }
}
