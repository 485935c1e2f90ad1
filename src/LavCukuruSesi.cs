/*
 * Plays the first clip of bubbleList on a loop from Start.
 */
using UnityEngine;

public class LavCukuruSesi : MonoBehaviour {

    public AudioClip[] bubbleList;




    void Awake() {
    }

    void Start() {

        audio.clip = bubbleList[0];
        audio.volume = 1.4f;
        audio.loop= true;
		audio.Play();

    }

    void Update() {

    }
}
