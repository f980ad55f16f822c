/*
 * Acts as the scene's single bridge between Unity scripts and the current Android activity. Each
 * getter and action except getChannel checks Application.platform. On Android it calls a
 * same-named Java method on the activity; elsewhere it only logs and returns the cached field
 * values. Awake publishes the static instance, so other scripts that use it in Start depend on
 * this Awake having run first. Reward listeners register on videoRewarded, and off Android
 * openVideo raises that event at once.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}

public class Constant : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several Constant objects wake, the last one wins, and GetInstance returns
    /// the same reference.
    /// </summary>
    public static Constant instance;

    public int nStatus = 0;
    /// <summary>
    /// These defaults are what getReward and getOrder return off Android; on Android each call
    /// overwrites them with the native answer.
    /// </summary>
    public bool bReward = true;
    public bool bOrder = false;
    public UnityEvent videoRewarded;
     /// <summary>
     /// getChannel returns this serialized value on every platform, Android included, so the
     /// channel comes only from the inspector setting.
     /// </summary>
     public string sChannel = "oppo";
    public static Constant GetInstance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
        Debug.Log("Constant Start");
        // Guarantees that AddListener and Invoke work even when the serialized event was not
        // created.
        if (videoRewarded == null)
        {
            videoRewarded = new UnityEvent();
        }
    }

    /// <summary>
    /// Builds a new AndroidJavaClass on every call and reads the static currentActivity field from
    /// it; this only works when running on Android.
    /// </summary>
    public AndroidJavaObject getAndroidJo()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    /// <summary>
    /// Calls a void, argument-less Java method by name; exit, moreGame, clickYS, destroyIcon,
    /// openBanner and destroyBanner route through here.
    /// </summary>
    public void androidJni(string name)
    {
        getAndroidJo().Call(name);

    }
    public int getStatus()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The native result replaces the cached field, so later off-platform reads would
            // return the last native value.
            nStatus = getAndroidJo().Call<int>("getStatus");
            Debug.Log("getStatus：" + nStatus);
        }
        return nStatus;
    }
    public bool getReward()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            bReward = getAndroidJo().Call<bool>("getReward");
            Debug.Log("getReward：" + bReward);
        }
        return bReward;
    }
    public bool getOrder()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            bOrder = getAndroidJo().Call<bool>("getOrder");
            Debug.Log("getOrder：" + bOrder);
        }
        return bOrder;
    }
    public string getChannel()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("getChannel：" + sChannel);
        }
        return sChannel;
    }
    public void pay(int num)
    {
        Debug.Log("pay" + num);
        if (Application.platform == RuntimePlatform.Android)
        {
            // Off Android nothing is called, so no purchase result ever comes back and buySuccess
            // is never triggered.
            getAndroidJo().Call("pay",num);

        }
    }
    public void openVideo(int num)
    {
        Debug.Log("openVideo" + num);
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the reward arrives later, when RewardNode.RewardSuccess invokes
            // videoRewarded.
            getAndroidJo().Call("openVideo", num);

        }
        else
        {
            // Runs synchronously, so listeners added just before openVideo fire before this method
            // returns; menu.clickVideo relies on this to grant the reward immediately in the
            // editor.
            instance.videoRewarded.Invoke();
        }

    }
    public void changeState(int num)
    {
        Debug.Log("changeState" + num);
        if (Application.platform == RuntimePlatform.Android)
        {
            // Callers in these scripts pass 1 from the menu, 2 at game start, 3 after a result, 4
            // when a dialog opens and 100 on each button release.
            getAndroidJo().Call("changeState", num);

        }
    }
    public void exit()
    {
        Debug.Log("exit");
        if (Application.platform == RuntimePlatform.Android)
        {
            androidJni("exit");

        }
    }
    public void moreGame()
    {
        Debug.Log("moreGame");
        if (Application.platform == RuntimePlatform.Android)
        {
            androidJni("moreGame");

        }
    }
        public void clickYS()
    {
        Debug.Log("clickYS");
        if (Application.platform == RuntimePlatform.Android)
        {
            androidJni("clickYS");

        }
    }
    public void showTip(string s)
    {
        Debug.Log("showTip：" + s);
        if (Application.platform == RuntimePlatform.Android)
        {
            getAndroidJo().Call("showTip", s);

        }
    }
    public void openIcon(int num)
    {
        Debug.Log("openIcon" + num);
        if (Application.platform == RuntimePlatform.Android)
        {
            getAndroidJo().Call("openIcon", num);

        }
    }
    public void destroyIcon()
    {
        Debug.Log("destroyIcon");
        if (Application.platform == RuntimePlatform.Android)
        {
            androidJni("destroyIcon");

        }
    }
    public void openBanner()
    {
        Debug.Log("openBanner");
        if (Application.platform == RuntimePlatform.Android)
        {
            androidJni("openBanner");

        }
    }
    public void destroyBanner()
    {
        Debug.Log("destroyBanner");
        if (Application.platform == RuntimePlatform.Android)
        {
            androidJni("destroyBanner");

        }
    }
}
