/*
 * After delayTime seconds from Start, turns this object rotartis degrees per physics step about
 * the z axis, using the negative axis when CW is set.
 */
using UnityEngine;

public class BladeRevolver : MonoBehaviour 
{
	public int rotartis = 3;
	private int rotateVar;
	
	private float waitUntilTime = -1;
	
	public float delayTime;
	
	public bool CW;
	
	void Start()
	{
		waitUntilTime = Time.time + delayTime;
		
	}
	
	void FixedUpdate ()
	{
		if(!CW)
		{	
			if (Time.time < waitUntilTime) return;
			
			rotateVar = rotateVar + rotartis;
			
			// With rotartis 3, thirty steps turn 90 degrees; the next step makes 93, resets
			// rotateVar to 0 and skips one turn.
			if (rotateVar <= 90){
				transform.Rotate(new Vector3(0, 0, 1), rotartis);
			}
			else
				rotateVar = 0;
		}
		else 
		{
			if (Time.time < waitUntilTime) return;
			
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				transform.Rotate(new Vector3(0, 0, -1), rotartis);
			}
			else
				rotateVar = 0;
		}
	}
}
