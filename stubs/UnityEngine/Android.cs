// Plain stand-in of the Android app shell (the channel's ad and billing SDKs), not the shell:
// the activity's methods that Constant calls, reached as Unity reaches Java.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        /// <summary>Runs the activity's method of that name, and prints what the shell was asked.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log(string.Join(" ", new object[] { "shell:", methodName }.Concat(args)));
            return (T)GetType().GetMethod(methodName).Invoke(this, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored, unlike Unity, which binds that Java class; every class gives
        /// the same activity.
        /// </summary>
        public AndroidJavaClass(string className) { }

        /// <summary>com.unity3d.player.UnityPlayer's currentActivity: the shell's activity.</summary>
        public T GetStatic<T>(string fieldName) => (T)(object)UnityPlayerActivity.current;
    }

    public class UnityPlayerActivity : AndroidJavaObject
    {
        public static UnityPlayerActivity current = new UnityPlayerActivity();
        public int status = 0;
        public bool reward = true;
        public bool order = true;
        /// <summary>Billing answers unpaid; only a test's own call sets this.</summary>
        public bool paid;

        public int getStatus() => status;

        public bool getReward() => reward;

        public bool getOrder() => order;

        /// <summary>The ad counts as watched.</summary>
        public void openVideo(int num) => UnitySendMessage("RewardNode", "RewardSuccess");

        public void pay(int num)
        {
            if (!paid)
            {
                Debug.Log("shell: billing answers unpaid");
                return;
            }
            UnitySendMessage("RewardNode", "buySuccess");
        }

        public void changeState(int num) { }

        public void exit() { }

        public void moreGame() { }

        public void clickYS() { }

        public void showTip(string s) { }

        public void openIcon(int num) { }

        public void destroyIcon() { }

        public void openBanner() { }

        public void destroyBanner() { }

        static void UnitySendMessage(string objectName, string methodName) => GameObject.Find(objectName)?.SendMessage(methodName);
    }
}
