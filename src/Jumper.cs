/*
 * Drives an Animator float named "trigger": while jumped is false, Update pushes the current value
 * and lowers it by 0.03 each frame. A collision with a "Player"-tagged object resets it to 1, so
 * the decay starts over.
 */
using UnityEngine;

public class Jumper : MonoBehaviour {

    public GameObject hero;
    Animator anim;
    public bool jumped;
    public int jumpForce;
    public AudioSource audio;
    public float trigger;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
            if(!jumped){
		 anim.SetFloat("trigger", trigger);
         // The decay is per frame, not per second, so its speed follows the frame rate; after 10
         // frames the value has dropped from 1 to 0.7.
         trigger -= 0.03f;
            }

	}

    void OnCollisionEnter2D(Collision2D col) {
        if (col.gameObject.tag == "Player") {



            if (jumped == false) {
                jumped = true;

                if(jumped){
                    anim.SetFloat("trigger", 1f);
                    trigger = 1f;
                    jumped = false;
                }
            }
        }

    }
}
