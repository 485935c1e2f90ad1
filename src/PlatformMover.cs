/*
 * Moves a platform back and forth along its local y axis, or along local x when horizontal is set,
 * by movingPlatHiz each physics step after an initial delay. min counts the distance covered on
 * the current leg, and reachedMax/reachedMin give the direction.
 */
using UnityEngine;

public class PlatformMover : MonoBehaviour {

	public float max = 5.0f;
	/// <summary>
	/// Starting value of the travel counter; a nonzero value changes the length of the first leg.
	/// </summary>
	public float min;
	
	public bool reachedMax;
	public bool reachedMin = true;
	
	public bool horizontal;
	
	public float movingPlatHiz = 0.05f;
	public float delayTime;
	
	/// <summary>
	/// FixedUpdate does nothing before this Time.time; Start sets it once.
	/// </summary>
	private float waitUntilTime = -1f;
	
	void Start() {
		waitUntilTime = Time.time + delayTime;
	}
	
	void FixedUpdate () {
		
		if (Time.time < waitUntilTime) {
			return;
		}
		
		
		if (!(horizontal)){
		
			// With the defaults, 0.05 per step and max 5, min passes 5 after about 100 steps,
			// roughly 5 units. The flags then flip and the reverse block runs in the same step, so
			// the turning step moves up and straight back down.
			if (!(reachedMax) && reachedMin){
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + movingPlatHiz, transform.localPosition.z);
			min = min + movingPlatHiz;
			}
			if (min > max && !(reachedMax)){
				reachedMax = true;
				reachedMin = false;
				min = 0;
			}
			
			if (reachedMax && !(reachedMin)){
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - movingPlatHiz, transform.localPosition.z);
			min = min + movingPlatHiz;
			}
			if (min > max && !(reachedMin)){
				reachedMin = true;
				reachedMax = false;
				min = 0;
			}
		}
		
		if (horizontal){
		
			// The same cycle along x, where the first leg moves right.
			if (!(reachedMax) && reachedMin){
			transform.localPosition = new Vector3(transform.localPosition.x + movingPlatHiz, transform.localPosition.y, transform.localPosition.z);
			min = min + movingPlatHiz;
			}
			if (min > max && !(reachedMax)){
				reachedMax = true;
				reachedMin = false;
				min = 0;
			}
			
			if (reachedMax && !(reachedMin)){
			transform.localPosition = new Vector3(transform.localPosition.x- movingPlatHiz, transform.localPosition.y, transform.localPosition.z);
			min = min + movingPlatHiz;
			}
			if (min > max && !(reachedMin)){
				reachedMin = true;
				reachedMax = false;
				min = 0;
			}
		}
	}
}
