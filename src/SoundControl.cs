using UnityEngine;

public class SoundControl : MonoBehaviour {
	public GameObject hero;
	public AudioSource audio;
	public float distanceToTarget;
	
	// Use this for initialization
	void Start () {
		hero = GameObject.Find("hero");
		audio = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		distanceToTarget = Vector3.Distance(transform.position, hero.transform.position);
		// Volume is the inverse distance, so at 2 units it is 0.5; AudioSource clamps values above
		// 1.
		audio.volume = 1 / distanceToTarget;
	}
}
