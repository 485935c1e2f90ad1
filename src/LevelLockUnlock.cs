/*
 * Locks level-select buttons 2 through 10 by showing each "Lock" object and disabling its
 * ButtonScript. Then it unlocks every button below the saved "playerLevel". The locking pass must
 * run first, so that only the earned buttons end up open.
 */
using UnityEngine;

public class LevelLockUnlock : MonoBehaviour {

    public int playerLevel;
    public int counter;
    public GameObject tempObject;
    public GameObject kongObject; 
    
    public int kongPlayerLevel;
    // Use this for initialization

    void Start() {
        playerLevel = PlayerPrefs.GetInt("playerLevel");
        // A missing or non-positive value becomes 2 and is saved. With 2, the unlocking loop (2 <
        // 2) opens nothing.
        if (playerLevel <= 0) {
            playerLevel = 2;
            PlayerPrefs.SetInt("playerLevel", playerLevel);
        }
        ButonlariKapat();
        ButonlariAc();
    }

    void ButonlariKapat() {
        counter = 2;
        while (counter < 11) {
		
            tempObject = GameObject.Find("Lock" + counter);
            tempObject.renderer.enabled = true;

            tempObject = GameObject.Find("Bolum Butonu " + counter);
            tempObject.GetComponent<ButtonScript>().enabled = false;
            counter++;
        }

    }

    void ButonlariAc() {
        counter = 2;
        // Example: with playerLevel 5, buttons 2, 3 and 4 unlock, and 5 through 10 stay locked.
        while (counter < playerLevel) {
            tempObject = GameObject.Find("Lock" + counter);
            tempObject.renderer.enabled = false;
            tempObject = GameObject.Find("Bolum Butonu " + counter);
            tempObject.GetComponent<ButtonScript>().enabled = true;
            counter++;

        }
      
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
