using UnityEngine;

/// <summary>
/// Remembers the last car that touched the ball, so Goal can credit it.
/// </summary>
public class Ball : MonoBehaviour
{
	public string HiterName;

	void OnCollisionEnter (Collision collision)
	{
		HiterName = collision.gameObject.name;
	}
}
