/*
 * Sets up the main menu. It shows or hides its buttons by channel, notifies the native side with
 * state 1, opens the banner and replaces the icon with icon 0. The reward button appears only when
 * the native reward flag is on and PlayerPrefs reward is not yet 1. clickVideo makes getReward the
 * only listener on videoRewarded before opening the video. Off Android the reward is therefore
 * granted at once; on Android it comes when RewardNode.RewardSuccess fires.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class menu : MonoBehaviour
{
    public GameObject kf;
    public GameObject moreBtn;
    public GameObject ys;
    public GameObject game1;
    public GameObject game2;
    public GameObject rewardBtn;
    // Start is called before the first frame update
    void Start()
    {
        // The optional references are null-checked, but rewardBtn is used without a check, so it
        // must be assigned.
        if (kf)
        {
            kf.SetActive(Constant.GetInstance.getChannel()=="none" ? false : true);
        }
        if (ys)
        {
            ys.SetActive(Constant.GetInstance.getChannel() == "none" ? false : true);
        }
        if (moreBtn)
        {
            moreBtn.SetActive(Constant.GetInstance.getChannel() == "oppo" ? true : false);
        }
        if (Constant.GetInstance.getReward())
        {
            rewardBtn.SetActive(PlayerPrefs.GetInt("reward") == 1 ? false : true);
        }else
        {
            rewardBtn.SetActive(false);
        }
        
        
        Constant.GetInstance.changeState(1);
        Constant.GetInstance.openBanner();
        Constant.GetInstance.destroyIcon();
        Constant.GetInstance.openIcon(0);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void goNext()
    {
        SceneManager.LoadScene(3);
    }
    public void clickYS()
    {
        Constant.GetInstance.clickYS();
    }
    public void moreGame()
    {
        Constant.GetInstance.moreGame();
    }
    public void exit()
    {
        Constant.GetInstance.exit();
    }
    public void clickVideo()
    {
        // Clearing first drops listeners from earlier clicks, so one completed video grants the
        // reward only once.
        Constant.instance.videoRewarded.RemoveAllListeners();
        Constant.instance.videoRewarded.AddListener(() =>
        {
            getReward();
        });
        Constant.instance.openVideo(0);
    }
    public void getReward()
    {
        PlayerPrefs.SetInt("reward", 1);
        rewardBtn.SetActive(false);
    }
}
