/*
 * Swaps this Image's sprite between the zh and en assets to follow LocalizationManager.language.
 * Update compares against the cached key each frame, so a language change applies on the next
 * frame. A language other than zh or en leaves the current sprite in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationImage : MonoBehaviour
{
	public Sprite zh;
	public Sprite en;
	public string key = string.Empty;
	// Use this for initialization
	void Start()
	{
		key = LocalizationManager.GetInstance.language;
		if (key=="zh")
		{
			GetComponent<Image>().sprite = zh;
			
		}
		if (key== "en")
		{
			GetComponent<Image>().sprite = en;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (key == LocalizationManager.GetInstance.language)
		{
			return;
		}
		key = LocalizationManager.GetInstance.language;
		if (key == "zh")
		{
			GetComponent<Image>().sprite = zh;
		}
		if (key == "en")
		{
			GetComponent<Image>().sprite = en;
		}
	}
}
