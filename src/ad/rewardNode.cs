/*
 * Persists across scene loads and relays native results into Unity. RewardSuccess raises
 * Constant's videoRewarded, running whatever listener the last openVideo caller registered.
 * buySuccess requires a buttonEvents object in the loaded scene.
 */
using UnityEngine;
using UnityEngine.Events;

public class RewardNode : MonoBehaviour
{
    static UnityAction pendingAction;
    void Start()
    {
        DontDestroyOnLoad(this);
    }
    public void RewardSuccess()
    {
        Constant.instance.videoRewarded.Invoke();
      
    }
    public void buySuccess()
    {
        FindObjectOfType<buttonEvents>().buySuccess();
    }

    void test()
    {
        Constant.instance.videoRewarded.RemoveAllListeners();
        Constant.instance.videoRewarded.AddListener(() =>
        {
           
        });
        Constant.instance.openVideo(0);
    }
}
