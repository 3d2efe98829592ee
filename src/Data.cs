using UnityEngine;

public class Data
{
	/// <summary>
	/// Credits the tier in GlobalConstant.watchVideo to the video store of the open scene.
	/// </summary>
	public static void RewardedAdWatched()
	{
		WatchVideoStore store = Object.FindObjectOfType<WatchVideoStore> ();
		switch (GlobalConstant.watchVideo) {
		case 0: store.Watch0Success ();
			break;
		case 1: store.Watch1Success ();
			break;
		case 2: store.Watch2Success ();
			break;
		case 3: store.Watch3Success ();
			break;
		case 4: store.Watch4Success ();
			break;
		}
	}

	/// <summary>
	/// Ads are removed only when the store says the product was paid for.
	/// </summary>
	public static void RemoveAdsPurchased()
	{
		if (InAppStore.Buy ("remove_ads"))
		{
			Preferences.Instance.AdsRemoved = 1;
		}
	}
}
