using UnityEngine;

public class GlobalConstant : MonoBehaviour
{
	// Use this for initialization

	//For Gun Store
	public static bool isGunStor = false;
	/// <summary>
	/// Tier of the last requested video, 0 to 4, set by BtnClick.
	/// </summary>
	public static int watchVideo;

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	}

}
