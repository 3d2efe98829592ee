/*
 * Runs the coin store, where players earn coins by watching rewarded ads or buying coin packs.
 * Each of four ad tiers keeps a watch counter in Data1; when a counter reaches its target in
 * numberOfvideo, the matching reward is added to Preferences.Instance.Coins and the counter
 * resets. Ads are tried from Unity Ads, then AppLovin, then Vungle, and only the Unity Ads result
 * callback is handled here. BtnClick routes UI buttons and switches panels, pausing time while the
 * store is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WatchVideoStore : MonoBehaviour
{
	/// <summary>
	/// Videos needed per tier; Start and the WatchNSuccess methods read indices 0 to 3, so this
	/// needs at least four entries.
	/// </summary>
	public int[] numberOfvideo;
	/// <summary>
	/// Indices 0 to 3 are ad-tier rewards and 4 to 7 are coin amounts for purchases 0 to 3, so
	/// purchases need eight entries.
	/// </summary>
	public int []reward;

	public Text[] watchvideoCount;
	public Text[] TotalWatchVideoText;
	public Text money;


	public GameObject videoStore;
	public GameObject mainPannel;

	MyIAPManager inAppScript;
	public GameObject erroPanel;

	public GameObject  gunStore;

	void Start ()
	{
		// Finds the purchase manager by object name; that object must be in the scene when this
		// starts.
		inAppScript = GameObject.Find ("MyIAPManager").GetComponent<MyIAPManager> ();
		watchvideoCount [0].text = Data1.Instance.GetWatchVideo1() + "";
		watchvideoCount [1].text = Data1.Instance.GetWatchVideo2() + "";
		watchvideoCount [2].text = Data1.Instance.GetWatchVideo3() + "";
		watchvideoCount [3].text = Data1.Instance.GetWatchVideo4() + "";
		money.text = Preferences.Instance.Coins + "";

		TotalWatchVideoText [0].text = numberOfvideo [0] + "";
		TotalWatchVideoText [1].text = numberOfvideo [1] + "";
		TotalWatchVideoText [2].text = numberOfvideo [2] + "";
		TotalWatchVideoText [3].text = numberOfvideo [3] + "";


		// Clears the gun-store flag so that Cancel goes back to the main panel unless the flag is
		// set again later.
		for(int i=0; i<=reward.Length -1; i++)
		{
			GlobalConstant.isGunStor = false;
		}
	
	
	}

	void Update ()
	{
		// Refreshed every frame so coin changes made outside this script, such as by purchases,
		// still show.
		money.text = Preferences.Instance.Coins + "";
	}

	/// <summary>
	/// Counts one watched video for tier 0. With numberOfvideo[0] = 3 and reward[0] = 100, the
	/// counter goes 1, 2, then 3, which adds 100 coins and sets the counter back to 0.
	/// </summary>
	public void Watch1Success()
	{
		int count = Data1.Instance.GetWatchVideo1();

		count++;

		Data1.Instance.SetWatchVideo1 (count);

		if (Data1.Instance.GetWatchVideo1() == numberOfvideo[0])
		{
			Preferences.Instance.Coins += reward [0];
			Data1.Instance.SetWatchVideo1 (0);
		}

		watchvideoCount [0].text = Data1.Instance.GetWatchVideo1() + "";
		money.text = Preferences.Instance.Coins + "";
	}

	/// <summary>
	/// A flat 50-coin reward with no counter or text refresh; Update still shows the new total.
	/// </summary>
	public void Watch0Success()
	{
        Preferences.Instance.Coins += 50;
	}

	public void Watch2Success()
	{
		int count = Data1.Instance.GetWatchVideo2();

		count++;

		Data1.Instance.SetWatchVideo2 (count);

		if (Data1.Instance.GetWatchVideo2() == numberOfvideo[1])
		{
			Preferences.Instance.Coins += reward [1];
			Data1.Instance.SetWatchVideo2 (0);
		}

		watchvideoCount [1].text = Data1.Instance.GetWatchVideo2() + "";
		money.text = Preferences.Instance.Coins + "";
	}

	public void Watch3Success()
	{
		int count = Data1.Instance.GetWatchVideo3();

		count++;

		Data1.Instance.SetWatchVideo3 (count);

		if (Data1.Instance.GetWatchVideo3() == numberOfvideo[2])
		{
			Preferences.Instance.Coins += reward [2];
			Data1.Instance.SetWatchVideo3 (0);
		}

		watchvideoCount [2].text = Data1.Instance.GetWatchVideo3() + "";
		money.text = Preferences.Instance.Coins + "";
	}

	public void Watch4Success()
	{
		int count = Data1.Instance.GetWatchVideo4();

		count++;

		Data1.Instance.SetWatchVideo4 (count);

		if (Data1.Instance.GetWatchVideo4() == numberOfvideo[3])
		{
			Preferences.Instance.Coins += reward [3];
			Data1.Instance.SetWatchVideo4 (0);
		}

		watchvideoCount [3].text = Data1.Instance.GetWatchVideo4() + "";
		money.text = Preferences.Instance.Coins + "";
	}

	public void BtnClick(string name)
	{
		// Each "watcN" case shows the error panel when offline; otherwise it stores N in
		// GlobalConstant.watchVideo and requests an ad.
		switch (name) {
		case "watc0":
			if(Application.internetReachability==NetworkReachability.NotReachable)
			{
				erroPanel.SetActive (true);
			}
			else
			{
				ShowRewardedAd ();
				// Here the index is set after the ad request, unlike the other watch cases.
				GlobalConstant.watchVideo = 0;
			}

			break;

		case "watc1":
			
			if(Application.internetReachability==NetworkReachability.NotReachable)
			{
				erroPanel.SetActive (true);
			}
			else
			{
				GlobalConstant.watchVideo=1;
				ShowRewardedAd ();
			}

			break;

		case "watc2":
			if(Application.internetReachability==NetworkReachability.NotReachable)
			{
				erroPanel.SetActive (true);
			}
			else
			{
				GlobalConstant.watchVideo=2;
				ShowRewardedAd ();
			}
			break;

		case "watc3":
			if(Application.internetReachability==NetworkReachability.NotReachable)
			{
				erroPanel.SetActive (true);
			}
			else
			{
				GlobalConstant.watchVideo=3;
				ShowRewardedAd ();
			}
			break;

		case "watc4":
			if(Application.internetReachability==NetworkReachability.NotReachable)
			{
				erroPanel.SetActive (true);
			}
			else
			{
				GlobalConstant.watchVideo=4;
				ShowRewardedAd ();
			}
			break;

		case "BtnWatchVideoPannel":
			// Pauses the game while the store is open; the non-gun-store Cancel path sets time
			// back to 1.
			Time.timeScale = 0;
			videoStore.SetActive (true);
			mainPannel.SetActive (false);
			money.text = Preferences.Instance.Coins + "";
			break;


		case "btnCancel":

			// When opened from the gun store, Cancel goes back there and clears the flag, leaving
			// the time scale unchanged.
			if(GlobalConstant.isGunStor == true)
			{
				GlobalConstant.isGunStor =false;
				videoStore.SetActive(false);
				gunStore.SetActive(true);
			}
			else
			{
				Time.timeScale = 1;
				videoStore.SetActive (false);
				mainPannel.SetActive (true);
			}

			break;

		case "btnErrorOk":

			erroPanel.SetActive (false);
			break;

		}
	}
		
	public void InAppBuutonClick(int id)
	{
		// Ids other than 0 to 3 do nothing.
		switch (id) {
		case 0:InApp(id,reward[4]);
			
			break;
		case 1:InApp(id,reward[5]);
			break;
		case 2:InApp(id,reward[6]);
			break;
		case 3:InApp(id,reward[7]);
			break;
	
		}
	}
	public void InApp(int id,int coins)
	{
		// Passes the product id from purchaseIDController at this index together with the coin
		// amount to the purchase manager.
		inAppScript.BuyProductID (MyIAPManager.purchaseIDController [id].purchaseID, coins);
	}

	/// <summary>
	/// Uses the first network with an ad ready; if none is ready, nothing happens and the player
	/// gets no message. Only the Unity Ads path registers a result callback here; AppLovin and
	/// Vungle results are not handled in this class.
	/// </summary>
	public void ShowRewardedAd()
	{

		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		else if (AppLovin.IsIncentInterstitialReady ()) {
			
			AppLovin.ShowRewardedInterstitial ();	
		} 
		else if (Vungle.isAdvertAvailable (VungleScript.vunglePlacementID)) 
		{

			Vungle.playAd (VungleScript.vunglePlacementID);

			// Marks the Vungle ad as rewarded and showing, and mutes all audio while it plays.
			// This version leaves the time scale as it is, unlike ShowRewardedAd1 to 4.
			VungleScript.rewardedAd = true;
			AppController.adShowing = true;
			AudioListener.volume = 0;
		}
	}

	/// <summary>
	/// Only a finished ad grants the reward, through Data.RewardedAdWatched; skipped and failed ads
	/// only log.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{

		switch (result)
		{
		case ShowResult.Finished:
			Data.RewardedAdWatched ();
			Debug.Log("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Same fallback order as ShowRewardedAd, but a finished Unity ad credits tier 0 through
	/// HandleShowResult1.
	/// </summary>
	public void ShowRewardedAd1()
	{

		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult1 };
			Advertisement.Show("rewardedVideo", options);
		}
		else if (AppLovin.IsIncentInterstitialReady ()) {

			AppLovin.ShowRewardedInterstitial ();	
		} 
		else if (Vungle.isAdvertAvailable (VungleScript.vunglePlacementID)) 
		{

			Vungle.playAd (VungleScript.vunglePlacementID);

			VungleScript.rewardedAd = true;
			AppController.adShowing = true;
			// Pauses the game while the Vungle ad plays.
			Time.timeScale = 0;
			AudioListener.volume = 0;
		}
	}

	private void HandleShowResult1(ShowResult result)
	{

		switch (result)
		{
		case ShowResult.Finished:
			// Adds one to the tier 0 counter and may pay out reward[0].
			Watch1Success();
			Debug.Log("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}


	/// <summary>
	/// Same as ShowRewardedAd1, but credits tier 1 through HandleShowResult2.
	/// </summary>
	public void ShowRewardedAd2()
	{

		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult2};
			Advertisement.Show("rewardedVideo", options);
		}
		else if (AppLovin.IsIncentInterstitialReady ()) {

			AppLovin.ShowRewardedInterstitial ();	
		} 
		else if (Vungle.isAdvertAvailable (VungleScript.vunglePlacementID)) 
		{

			Vungle.playAd (VungleScript.vunglePlacementID);

			VungleScript.rewardedAd = true;
			AppController.adShowing = true;
			Time.timeScale = 0;
			AudioListener.volume = 0;
		}
	}

	private void HandleShowResult2(ShowResult result)
	{

		switch (result)
		{
		case ShowResult.Finished:
			// Adds one to the tier 1 counter and may pay out reward[1].
			Watch2Success();
			Debug.Log("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Same as ShowRewardedAd1, but credits tier 2 through HandleShowResult3.
	/// </summary>
	public void ShowRewardedAd3()
	{

		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult3 };
			Advertisement.Show("rewardedVideo", options);
		}
		else if (AppLovin.IsIncentInterstitialReady ()) {

			AppLovin.ShowRewardedInterstitial ();	
		} 
		else if (Vungle.isAdvertAvailable (VungleScript.vunglePlacementID)) 
		{

			Vungle.playAd (VungleScript.vunglePlacementID);

			VungleScript.rewardedAd = true;
			AppController.adShowing = true;
			Time.timeScale = 0;		
			AudioListener.volume = 0;
		}
	}

	private void HandleShowResult3(ShowResult result)
	{

		switch (result)
		{
		case ShowResult.Finished:
			// Adds one to the tier 2 counter and may pay out reward[2].
			Watch3Success();
			Debug.Log("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Same as ShowRewardedAd1, but credits tier 3 through HandleShowResult4.
	/// </summary>
	public void ShowRewardedAd4()
	{

		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult4 };
			Advertisement.Show("rewardedVideo", options);
		}
		else if (AppLovin.IsIncentInterstitialReady ()) {

			AppLovin.ShowRewardedInterstitial ();	
		} 
		else if (Vungle.isAdvertAvailable (VungleScript.vunglePlacementID)) 
		{

			Vungle.playAd (VungleScript.vunglePlacementID);

			VungleScript.rewardedAd = true;
			AppController.adShowing = true;
			Time.timeScale = 0;

			AudioListener.volume = 0;
		}
	}

	private void HandleShowResult4(ShowResult result)
	{

		switch (result)
		{
		case ShowResult.Finished:
			// Adds one to the tier 3 counter and may pay out reward[3].
			Watch4Success();
			Debug.Log("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

}
