/*
 * Runs the detector screen. Pressing the button shows the scanner. Releasing after at least two
 * seconds starts a random delay, then picks truth, maybe or lie from a roll biased by trueNum.
 * Purchasing raises trueNum from 5 to 7, and the value persists in PlayerPrefs. Results are also
 * shown in a dialog, and from the fourth result onward every third one may open the SimilarGames
 * panel. Each phase notifies the native side through Constant.changeState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class buttonEvents : MonoBehaviour
{
    /// <summary>
    /// Threshold for a truth result: a roll in 1..10 below this value counts as truth, so 5 gives
    /// 40% and 7 gives 60%.
    /// </summary>
    int trueNum = 5;
    public GameObject orderBtn;
    public GameObject scanner;
    public Sprite buttonDown;
    public Sprite buttonUp;

    public Image buttonRefInGame;
    public Text descriptorText;
    public GameObject truth;
    public GameObject maybe;
    public GameObject lie;
    public GameObject ratePanel;

    public SimilarGames similarGamesPanel;
    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so the indices drawn in decideResult
    /// always fall inside these arrays of three, three and two entries.
    /// </summary>
    float[] truthWaitTimes = { 1.4f, 3.3f, 6.3f };
    float[] maybeWaitTimes = { 2.2f, 5f, 6.9f };
    float[] lieWaitTimes = { 2.8f, 4.3f };


    /// <summary>
    /// Set for one second after a release that was too quick, so a pending changeText coroutine
    /// does not replace the warning text.
    /// </summary>
    bool releasedTooQuickly;
    int gameNumber;

    float buttonPressEvent;
    float buttonReleaseEvent;
    public GameObject resultDia;
    public Text resultText;
    // Start is called before the first frame update
    public void Start()
    {
        gameNumber = 0;
        // When ordering is enabled, the saved value is used, defaulting to 5 until buySuccess
        // stores 7; with ordering disabled the better odds apply without purchase.
        if (Constant.GetInstance.getOrder())
        {
            if (!PlayerPrefs.HasKey("trueNum"))
            {
                PlayerPrefs.SetInt("trueNum", 5);
            }
            trueNum = PlayerPrefs.GetInt("trueNum");

        }else
        {
            trueNum = 7;
        }
        // A value of 7 means the upgrade is already in effect, so the order button is hidden.
        if (trueNum==7)
        {
            orderBtn.SetActive(false);
        }
        Constant.GetInstance.changeState(2);
        Constant.GetInstance.openBanner();
        Constant.GetInstance.destroyIcon();
        Constant.GetInstance.openIcon(1);

    }

    public void menu()
    {
        SceneManager.LoadScene(2);
    }

    public void onButtonDown()
    {
        print("Down");
        truth.SetActive(false);
        maybe.SetActive(false);
        lie.SetActive(false);

        buttonPressEvent = Time.time;
        buttonRefInGame.sprite = buttonDown;
        scanner.SetActive(true);
        descriptorText.text = "保持按压..";
        // Fires one second after the press; if the player released within that second,
        // releasedTooQuickly is already true and the prompt is not changed.
        StartCoroutine(changeText());
    }

    IEnumerator changeText()
    {
         yield return new WaitForSeconds(1);
        if (!releasedTooQuickly)
            descriptorText.text = "请提问!\n(回答完毕抬起手指)";
    }

    public void onButtonUp()
    {
        print("Up");
        truth.SetActive(true);
        maybe.SetActive(true);
        lie.SetActive(true);
        
        buttonReleaseEvent = Time.time;
        print(buttonReleaseEvent - buttonPressEvent);
        buttonRefInGame.sprite = buttonUp;
        scanner.SetActive(false);

        // Example: pressed at 10.0 s and released at 11.5 s gives a 1.5 s hold, which is under 2,
        // so no result is computed.
        if (buttonReleaseEvent - buttonPressEvent < 2)
        {
            descriptorText.text = "抬起太快!\n请尝试!";
            releasedTooQuickly = true;
            StartCoroutine(resetVariable());
        }
        else
        {
            descriptorText.text = "分析中..";
            StartCoroutine(decideResult());
        }
        // Sent on every release, whether or not a result follows.
        Constant.GetInstance.changeState(100);
    }

    IEnumerator resetVariable()
    {
        yield return new WaitForSeconds(1);
        releasedTooQuickly = false;
    }

    public void clickBuy()
    {
        Constant.GetInstance.pay(0);

    }
    public void buySuccess()
    {
        // Stored as 7, so later sessions also skip the order button and use the higher truth
        // threshold.
        trueNum = 7;
        PlayerPrefs.SetInt("trueNum", 7);
        orderBtn.SetActive(false);
    }

    IEnumerator decideResult()
    {
        // All three indicators animate from the start while the delay runs, and are frozen again
        // afterwards.
        truth.GetComponent<Animator>().playbackTime = 0;
        maybe.GetComponent<Animator>().playbackTime = 0;
        lie.GetComponent<Animator>().playbackTime = 0;
        truth.GetComponent<Animator>().enabled = true;
        maybe.GetComponent<Animator>().enabled = true;
        lie.GetComponent<Animator>().enabled = true;


        int randomInt = Random.Range(1, 11);
        string result = string.Empty;

        float waitTime;


        GameObject disableGameObject;

        // With trueNum 5: rolls 1-4 give truth, 5-7 maybe and 8-10 lie; with trueNum 7: 1-6 truth,
        // only 7 maybe and 8-10 lie.
        if (randomInt < trueNum)
        {
            int random = Random.Range(0, 3);
            waitTime = truthWaitTimes[random];
            disableGameObject = truth;
            result = "真实!";

        }
        else if (randomInt < 8)
        {
            int random = Random.Range(0, 3);
            waitTime = maybeWaitTimes[random];
            disableGameObject = maybe;
            result = "或许..";
        }
        else
        {
            int random = Random.Range(0, 2);
            waitTime = lieWaitTimes[random];
            disableGameObject = lie;
            result = "虚假!";
        }

        yield return new WaitForSeconds(waitTime);
        
        truth.GetComponent<Animator>().enabled = false;
        maybe.GetComponent<Animator>().enabled = false;
        lie.GetComponent<Animator>().enabled = false;
        // Restores the indicators to opaque white, since the animators are disabled mid-animation;
        // the object for the chosen result is then deactivated.
        truth.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        maybe.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        lie.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        disableGameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        // gameNumber is checked before its increment, so the panel is offered at values 3, 6, 9
        // and so on, which are the 4th, 7th and 10th results.
        if (gameNumber%3==0 && gameNumber >1)
        {
            print("Inside Similar game");
            if (!similarGamesPanel.alreadyClicked)
            {
                print("Inside Similar game: if");
                similarGamesPanel.ShowSimilarGame();
            }
        }
        descriptorText.text = result + "\n继续按压再来一次";
        gameNumber++;
        resultDia.SetActive(true);
        resultText.text = result;
        Constant.GetInstance.changeState(3);
    }

    IEnumerator showRating()
    {

        yield return new WaitForSeconds(1.5f);


        ratePanel.SetActive(true);

    }

    

}
