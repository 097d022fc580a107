// Plain stand-in of the game's ad manager and the ad networks behind it (AdMob, AppLovin), which
// can't be had here: each call logs which ad was asked for. No ad is shown and no reward is granted.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public void ShowGameplayAd () => Debug.Log ("Ad asked for: gameplay");
	public void ShowApplovinAd () => Debug.Log ("Ad asked for: AppLovin");
	public void ShowAdMobRewardedVideoAd () => Debug.Log ("Ad asked for: AdMob rewarded video");
}
