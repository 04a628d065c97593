// Stand-in for the ad network's manager: it shows no ad and so grants no reward. Each request is
// logged, so a run shows it.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public void ShowInterstitial()
	{
		Debug.Log("Ads stand-in: interstitial requested, no ad shown");
	}

	public void ShowRewardedAdDaily()
	{
		Debug.Log("Ads stand-in: daily rewarded ad requested, no ad shown, no reward");
	}
}
