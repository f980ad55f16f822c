/*
 * Manages a cross-promotion panel whose image and store link are fetched from a web text file and
 * cached in PlayerPrefs and persistent storage. The PlayerPrefs key SimilarGamesShown drives the
 * flow. The values 0 and 1 alternate between sessions, and both reload the details. The value 2,
 * set after the player opens the link, only checks for a newer image. The text file's first line
 * is a dd/MM/yyyy date and its second is the link. A matching stored date loads the cached PNG;
 * otherwise the PNG is downloaded, shown and saved together with the new date and link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;
using System.Globalization;

public class SimilarGames : MonoBehaviour
{

    public CanvasGroup similarGamesObject;
    public GameObject panelToDisplay;
    public UnityEngine.UI.Image imageToDisplay;
    string lastUpdatedDate;
    string lastUpdatedLink;

    public Animator thisAnimator;

    public bool showingThisSession = false;
    public bool alreadyClicked = false;

   
    public string url = "https://games.example/";
    string thisGame = "liedetector"; 


    void Start()
    {
        print("Started");
        // First launch only: stores 1 and the current day of the month, so this first session
        // takes the value-1 branch below and the next one takes the value-0 branch.
        if (!PlayerPrefs.HasKey("SimilarGamesShown"))
        {
            PlayerPrefs.SetInt("SimilarGamesShown", 1);

            int currentDay = System.DateTime.Now.Day;
            PlayerPrefs.SetInt("LastShownDay", currentDay);
        }


        

        // Example: stored 0 sets it to 1 now, and the next launch sees 1 and writes 0 back, so
        // showingThisSession is true on every other launch.
        if (PlayerPrefs.GetInt("SimilarGamesShown") == 0)
        { 
            showingThisSession = true;
            print("SHOWING THIS SESSION");
            PlayerPrefs.SetInt("SimilarGamesShown", 1);
            StartCoroutine(LoadImageDetailsFromWeb());
        }
        else if (PlayerPrefs.GetInt("SimilarGamesShown") == 1)
        {
            print("NOT SHOWING THIS SESSION");
            showingThisSession = false;            
            PlayerPrefs.SetInt("SimilarGamesShown", 0);
            StartCoroutine(LoadImageDetailsFromWeb());
        }  
        else
        {
            // Reached only for a value other than 0 or 1, which OpenGamePlayStore writes as 2;
            // alreadyClicked stops buttonEvents from showing the panel this session.
            alreadyClicked = true;
            print("ALREADY SHOWN, CHECKING FOR NEW");
            StartCoroutine(CheckIfNewImage());
        }
       
        
    }

    private bool isMoreThanFourDaysSinceLastLoad()
    {
        int currentDay = System.DateTime.Now.Day;

        if (!PlayerPrefs.HasKey("LastShownDay"))
        {
            return false;
        }

        int previousDay = PlayerPrefs.GetInt("LastShownDay");

        if ((currentDay - previousDay) >= 4 || previousDay>currentDay)
        {
            return true;
        }
        else
        {
            return false;
        }

       
    }

    private void LoadIntoGameObject(Texture2D texture)
    {
        // Uses the whole texture, with the pivot at its centre, as the sprite.
        Rect rec = new Rect(0, 0, texture.width, texture.height);

        Sprite spriteToUse = Sprite.Create(texture, rec, new Vector2(0.5f, 0.5f));

        imageToDisplay.sprite = spriteToUse;
    }

    private bool IsLatestImage(string lastUpdatedDateWebString)
    {
        if(!PlayerPrefs.HasKey("LastUpdatedDate"))
        {
            // No stored date counts as outdated, so the first fetch always downloads the PNG.
            return false;
        }

        string lastUpdatedDateStoredString = PlayerPrefs.GetString("LastUpdatedDate");
        print("LAST UPDATED DATES");
        print("WEB: "+ lastUpdatedDateWebString);
        print("SAVED: " + lastUpdatedDateStoredString);

        // Both strings must match dd/MM/yyyy exactly, or ParseExact throws a FormatException.
        DateTime webDate = DateTime.ParseExact(lastUpdatedDateWebString, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        DateTime storedDate = DateTime.ParseExact(lastUpdatedDateStoredString, "dd/MM/yyyy", CultureInfo.InvariantCulture);

        if(storedDate!=webDate)
        {
            return false;
        }

        return true;
    }



    IEnumerator CheckIfNewImage()
    {
        string finalURL = url + thisGame + ".txt";


        WWW www = new WWW(finalURL);

        yield return www;

        string[] similarGameDetails = www.text.Split('\n');
        print(www.text);

        // Only the date and link fields are updated here, not saved; resetting to 0 makes the next
        // launch take the reload branch, which downloads and persists the new image.
        if (!IsLatestImage(similarGameDetails[0]))
        {

            print("NOT LATEST IMAGE");
            lastUpdatedDate = similarGameDetails[0];
            lastUpdatedLink = similarGameDetails[1];

            PlayerPrefs.SetInt("SimilarGamesShown", 0);          

        }

    }

    IEnumerator LoadImageDetailsFromWeb()
    {
        string finalURL = url + thisGame + ".txt";

        

        WWW www = new WWW(finalURL);

        yield return www;

        // Index 0 is the date and index 1 is the store link; a response with fewer than two lines
        // fails on index 1 in the else branch.
        string[] similarGameDetails = www.text.Split('\n');
        print(www.text);

        if(IsLatestImage(similarGameDetails[0]))
        {
            print("LATEST IMAGE ONLY");
            // Depends on the PNG that SaveTextureToFile wrote when this same date was stored.
            Texture2D texture = LoadTextureFromFile();
            
            LoadIntoGameObject(texture);

        }
        else
        {
            print("NOT LATEST IMAGE");
            lastUpdatedDate = similarGameDetails[0];
            lastUpdatedLink = similarGameDetails[1];
            StartCoroutine(LoadSimilarGameImageFromWeb());
        }


    }

    IEnumerator LoadSimilarGameImageFromWeb()
    {
        print("LOADING FROM WEB");

        string finalURL = url + thisGame + ".png";

        WWW www = new WWW(finalURL);

        yield return www;

        print("Loaded");
        
        // The size is taken from the downloaded texture, and LoadImageIntoTexture then fills this
        // ARGB32 copy with the image data.
        Texture2D texture = new Texture2D(www.texture.width, www.texture.height, TextureFormat.ARGB32, false);

        www.LoadImageIntoTexture(texture);

        LoadIntoGameObject(texture);

        www.Dispose();
        www = null;

        // Saving happens after display; the date and link are persisted only once the file is
        // written, so a stored date implies a cached image.
        SaveTextureToFile(texture);

    }

    private Texture2D LoadTextureFromFile()
    {
        print("LOADING FROM FILE");
        string savePath = Application.persistentDataPath+ "/similar-games.png";
        if (File.Exists(savePath))
        {


            byte[] bytes = File.ReadAllBytes(savePath);

            
            // A 2x2 placeholder is enough, because LoadImage resizes the texture to the decoded
            // image.
            Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            
            tex.LoadImage(bytes);
            return tex;
        }
        return null;


    }

    private void SaveSimilarGameDetails()
    {
        print("SAVED TO PLAYERPREFS");
        PlayerPrefs.SetString("LastUpdatedDate", lastUpdatedDate);
        PlayerPrefs.SetString("LastUpdatedLink", lastUpdatedLink);
    }

    private void SaveTextureToFile(Texture2D texture)
    {

        print(Application.persistentDataPath);
        FileStream file = File.Create(Application.persistentDataPath+"/similar-games.png");
        BinaryWriter writer = new BinaryWriter(file);
        byte[] data = texture.EncodeToPNG();
        writer.Write(data);
        file.Close();

        // Writes the fields filled by CheckIfNewImage or LoadImageDetailsFromWeb, so it must
        // follow one of them in the same session.
        SaveSimilarGameDetails();

          print("Saving done!");
    }


    public void BackButton()
    {
        print("CLICKED BACK BUTTON!");
        thisAnimator.SetTrigger("fadeOut");
        // Stops the panel from catching input while it fades out.
        similarGamesObject.blocksRaycasts = false;

    }

    public void OpenGamePlayStore()
    {
        // Reads the persisted link rather than the field, so it works even when this session
        // loaded the image from cache.
        string finalLink = PlayerPrefs.GetString("LastUpdatedLink");

        Application.OpenURL(finalLink);

        // Value 2 sends later launches to the check-only branch of Start until a newer date resets
        // it to 0.
        PlayerPrefs.SetInt("SimilarGamesShown", 2);

        thisAnimator.SetTrigger("fadeOut");
        panelToDisplay.SetActive(false);
        
    }

    public void ShowSimilarGame()
    {
        // The panel catches input again for as long as it is shown.
        similarGamesObject.blocksRaycasts = true;


        int currentDay = System.DateTime.Now.Day;
        PlayerPrefs.SetInt("LastShownDay", currentDay);
        // Records the day and sets 1, so the next launch takes the branch that writes 0 and stays
        // hidden.
        PlayerPrefs.SetInt("SimilarGamesShown", 1);

        panelToDisplay.SetActive(true);

        thisAnimator.SetTrigger("fadeIn");
      
    }








}
