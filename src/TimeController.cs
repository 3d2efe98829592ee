using UnityEngine;

/// <summary>
/// Race timer; GameManager clears TimePassed before a reload.
/// </summary>
public class TimeController : MonoBehaviour
{
	public static float TimePassed;

	void Update ()
	{
		TimePassed += Time.deltaTime;
	}
}
