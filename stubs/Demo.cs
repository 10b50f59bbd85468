// Stand-in for the ads service, which can't be had here: each call prints which ad or action was
// asked for. No ad is shown, so a rewarded ad never pays out and no reward is granted.
using UnityEngine;

public class Demo : MonoBehaviour
{
	public void Bannerads() { Debug.Log("ad: banner"); }
	public void startads() { Debug.Log("ad: start"); }
	public void Passlevelads() { Debug.Log("ad: level pass"); }
	public void RewardedAds() { Debug.Log("ad: rewarded (no ad service, no reward)"); }
	public void Rateus() { Debug.Log("rate us asked for"); }
}
