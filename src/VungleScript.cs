using UnityEngine;

/// <summary>
/// Listens for the end of a Vungle ad: restores the volume and credits a rewarded video.
/// </summary>
public class VungleScript : MonoBehaviour
{
	public static string vunglePlacementID = "REWARDED";
	public static bool rewardedAd;

	void Start ()
	{
		Vungle.onAdFinishedEvent += AdFinished;
	}

	void AdFinished (string placementID)
	{
		AudioListener.volume = 1;
		AppController.adShowing = false;
		if (rewardedAd)
		{
			rewardedAd = false;
			Data.RewardedAdWatched ();
		}
	}
}
