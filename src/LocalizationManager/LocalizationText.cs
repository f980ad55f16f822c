using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Re-reads the value every frame, so the text follows a language change without a restart.
/// </summary>
public class LocalizationText : MonoBehaviour
{
	public string key = " ";
	// Use this for initialization
	void Start()
	{		
		GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);
		
	}

	// Update is called once per frame
	void Update()
	{
		if (GetComponent<Text>().text == LocalizationManager.GetInstance.GetValue(key))
		{
			return;
		}
		GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);
	}
}
