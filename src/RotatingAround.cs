using UnityEngine;

public class RotatingAround : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Orbits the world origin about z at 40 degrees per second, independent of frame rate.
		transform.RotateAround(Vector3.zero, new Vector3(0, 0, 1), -40 * Time.deltaTime);
		
	}
}
