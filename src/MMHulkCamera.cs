/*
 * Orbits this object around PlayerOBJ about world up, speed degrees per second.
 */
using UnityEngine;

public class MMHulkCamera : MonoBehaviour 
{
	public float speed;
	public GameObject PlayerOBJ;
	void Start () 
	{
		
	}
	
	
	void Update () 
	{
		transform.RotateAround(PlayerOBJ.transform.position, Vector3.up, speed*Time.deltaTime);
	}
}
