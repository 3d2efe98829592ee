/*
 * Stores how many videos were finished for each of four tiers, one int per tier under a key of
 * "watchVideo" plus the tier number, behind a singleton made on first use. Every setter writes the
 * value and saves PlayerPrefs at once.
 */
using UnityEngine;

/// <summary>
/// Counts of finished videos for the four video-store tiers, kept in PlayerPrefs under
/// "watchVideo1" to "watchVideo4".
/// </summary>
public class Data1
{
	private static Data1 _instance;

	private Data1()
	{
	}

	public static Data1 Instance
	{
		get
		{
			if (_instance == null)
				_instance = new Data1();
			return _instance;
		}
	}

	/// <summary>
	/// Tier 3 reads key "watchVideo3"; a key never set gives 0.
	/// </summary>
	private int Get(int tier)
	{
		return PlayerPrefs.GetInt("watchVideo" + tier, 0);
	}

	private void Set(int tier, int count)
	{
		PlayerPrefs.SetInt("watchVideo" + tier, count);
		PlayerPrefs.Save();
	}

	public int GetWatchVideo1() { return Get(1); }
	public int GetWatchVideo2() { return Get(2); }
	public int GetWatchVideo3() { return Get(3); }
	public int GetWatchVideo4() { return Get(4); }

	public void SetWatchVideo1(int count) { Set(1, count); }
	public void SetWatchVideo2(int count) { Set(2, count); }
	public void SetWatchVideo3(int count) { Set(3, count); }
	public void SetWatchVideo4(int count) { Set(4, count); }
}
