/*
 * Stores the chosen game mode, 1 or 2, in shared preferences.
 */
using UnityEngine;


public class GameType : MonoBehaviour
{
	public void FreeMode()
	{
		Preferences.Instance.GameMode = 1;
	}

	public void ChallangeMode()
	{
		Preferences.Instance.GameMode = 2;
	}
}
