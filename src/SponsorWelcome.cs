/*
 * Draws a fixed message and a centred button on every GUI pass until the button is clicked, then
 * hides the renderer of the object named "sponsor info" and stops drawing.
 */
using UnityEngine;

public class SponsorWelcome : MonoBehaviour {
	string welcomeMessage = "Dear Sponsors...\n\nThis version of the game is prepared for your consideration. We are almost done with the game but please keep in mind that this version lacks a few things: Our simple yet fun cutscenes, pause menu graphics and several sound effects.\n\nBut most importantly, all the leves are unlocked for you to see the different chapters and levels we prepared.\n\nMike is fighting against the evil Divider and tries to bring milk to babies... Enjoy!";
	bool showGUI = true;
	
	// Use this for initialization
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI()
	{
		if(showGUI)
		{
			GUI.Label(new Rect(30,50,360,500), welcomeMessage);
			
			// The button is a third of the screen wide and centred, with its top three quarters
			// down: at 1200 wide, x is 600-200=400 and width 400.
			if(GUI.Button(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height - Screen.height / 4, Screen.width / 3, Screen.height / 12), "Ok, got it!"))
			{	
				GameObject.Find("sponsor info").renderer.enabled = false;
				showGUI = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
