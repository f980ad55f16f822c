/*
 * Toggles the stored language between zh and en, falling back to zh for a missing or unknown
 * value. It then pushes the choice to LocalizationManager, whose text and image components pick it
 * up on their next Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ButtonClick : MonoBehaviour
{
    public void  onChangeLangClick()
    {
        string lang = PlayerPrefs.GetString("lang");
        if (lang.Equals("zh"))
        {
            lang = "en";
        }
        else if (lang.Equals("en"))
        {
            lang = "zh";
        }else
        {
            lang = "zh";
        }
        PlayerPrefs.SetString("lang",lang);
            LocalizationManager.GetInstance.setLang(lang);
    }

}
