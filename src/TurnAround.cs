using UnityEngine;

public class TurnAround : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Orbits the fixed point (3,19,0) around the z axis at 20 degrees per second.
		transform.RotateAround(new Vector3(3,19,0), new Vector3(0,0,1), 20 * Time.deltaTime);
	}
}
