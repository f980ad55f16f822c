/*
 * Decides at startup whether this UI button is shown, and passes its clicks on to the Constant
 * singleton. Start hides the object first, then turns it back on according to the inspector-chosen
 * name. Reward and order buttons follow the native flags, channel-dependent buttons appear only
 * for certain channel strings, and the exit button always appears. Constant.instance must already
 * be set by Constant.Awake before this Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMgr : MonoBehaviour
{

    public enum BTN
    {
        REWARD, ORDER, MOREGAME, YINSI, KEFU,EXIT
    }

    public BTN  name;

    // Start is called before the first frame update
    void Start()
    {
        // Hiding first means any case that does not explicitly re-enable the button, including a
        // channel string that matches nothing, leaves it hidden.
        gameObject.SetActive(false);
        switch (name)
        {
            case BTN.REWARD:
                gameObject.SetActive(Constant.instance.getReward());
                break;
            case BTN.ORDER:
                gameObject.SetActive(Constant.instance.getOrder());
                break;
            case BTN.MOREGAME:
                if(Constant.instance.getChannel() == "oppo")
                {
                    gameObject.SetActive(true);
                }
                break;

            case BTN.YINSI:
                if (Constant.instance.getChannel() != "none" && Constant.instance.getChannel() != "overseas")
                {
                    gameObject.SetActive(true);
                }
                break;
            case BTN.KEFU:
                if (Constant.instance.getChannel() == "oppo"|| Constant.instance.getChannel() == "vivo")
                {
                    gameObject.SetActive(true);
                }
                break;
            case BTN.EXIT:
                gameObject.SetActive(true);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void exit()
    {
        Constant.instance.exit();
    }
    public void clickYS()
    {
        Constant.instance.clickYS();
    }
    public void more()
    {
        Constant.instance.moreGame();

    }
}
