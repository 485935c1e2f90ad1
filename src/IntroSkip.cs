using UnityEngine;
using System.Collections;

public class IntroSkip : MonoBehaviour {
    bool flag;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // flag starts the timer only once; the next scene loads after 2 s.
        if (flag == false) {
            StartCoroutine(NextLevel());
            flag = true;
        }
	}

    IEnumerator NextLevel() {
        yield return new WaitForSeconds(2);
        Application.LoadLevel(Application.loadedLevel + 1);
        
    }
}
