// CUTSCENE 3
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Steps through a fixed dialogue between Baby and Mike one entry at a time. lafCounter picks the
/// entry in lines and bubbleCounter picks the speaker in speakers. LafGec moves the bubble and
/// label to the other speaker, but only at the entries it lists. Update advances the dialogue on
/// Space or a left click when not paused, and loads scene "C2B1" once the last entry is showing.
/// OnGUI draws the current entry and, while paused, the pause menu.
/// </summary>
public class CutScene3 : MonoBehaviour {
	//Prefab
	GameObject bubbleM;
	GameObject bubbleB;
	
	int lafCounter;
	
	/// <summary>
	/// Index into speakers. It goes up by one at each speaker change, so after the changes at
	/// entries 1, 7 and 8 it reaches 3, the last valid index.
	/// </summary>
	int bubbleCounter;
	
	float Lx;
	float Ly;
	
	/// <summary>
	/// Both speakers share one x and differ only in y. Integer division runs before the float
	/// conversion, so a 960x600 screen gives Baby (640, 75) and Mike (640, 450).
	/// </summary>
	float Bx = Screen.width - Screen.width/3;
	float By = Screen.height/8;
	
	float Mx = Screen.width - Screen.width/3;
	float My = (Screen.height/2+Screen.height/4);
	
	List<string> speakers = new List<string>();
	
	//ARRAY'ler dolduruluyor
	List<string> lines = new List<string>();
	
	public GUIStyle style;
	
	float bubbleWidth = 100f;
	float bubbleHeight = 20f;
	
	bool babyKonusuyor = true;
	bool lafGoster = false;
	
	//Space bar kullanilmasin diye
	bool paused = false;
	public Texture2D pauseSkin;
	public GUIStyle skip;
	public bool muted;
	public GameObject tempObject;
	
	void Start(){
		//Unmute check
		tempObject = GameObject.Find("MuteController");
		if (tempObject.GetComponent<MuteController>().muted)  muted = true;
		else muted = false;
		
		bubbleM = GameObject.Find("bubble_Mike");
		bubbleB = GameObject.Find("bubble_Baby");
		
		BalonlariKapat();
		
		lafCounter = 0;
		bubbleCounter = 0;
		
		//speakers, hangi baloncuktan lafin ciktigin soyluyor okunabilmesi için
		speakers.Add("Baby"); //konusan, hangi baloncugun acilacagi
		speakers.Add("Mike");
		speakers.Add("Baby");
		speakers.Add("Mike");
		
		// Entry 0 is Baby, entries 1 to 6 are Mike, entry 7 is Baby and entry 8 is Mike. That is
		// why LafGec switches speaker exactly at 1, 7 and 8.
		lines.Add("Heeeelp!\nHeeeelp!");
		lines.Add("I'll help you...");
		lines.Add("...you...");
		lines.Add("*gulp*");
		lines.Add("...you poor...");
		lines.Add("...cemetary baby?!");
		lines.Add("What the...?!");
		lines.Add("Heeeeeeeeeeelp!");
		lines.Add("Okay! Okay!");
		
		BalonAc();
		
		//EN BASLANGIC DEGERLERI
		babyKonusuyor = true;
		// Baby opens, matching speakers[0]. babyKonusuyor must agree with that entry, because
		// LafGec only toggles it and every later label would otherwise land under the wrong
		// bubble.
		Lx = Bx;
		Ly = By;
		lafGoster = true;
	}
	
	void BalonlariKapat(){ //Altalta
		bubbleM.renderer.enabled = false;
		bubbleB.renderer.enabled = false;
	}
	
	void BalonAc(){ //Hangi baloncugun acilacagini soyler
		// speakers entries must equal the suffix of an existing "bubble_" object name or Find
		// returns nothing.
		GameObject.Find("bubble_"+speakers[bubbleCounter]).renderer.enabled = true;
	}
	
	void LafGec(){ //Her sahneden cikisin ardindan
		lafGoster = false;
		
		lafCounter = lafCounter + 1;
		
		//Her konusan degistiginde bunlar cagrilir!
		if (lafCounter == 1 || lafCounter == 7 || lafCounter == 8){
			// Trace: pressing on entry 0 makes lafCounter 1 and bubbleCounter 1. Both bubbles are
			// hidden, bubble_Mike is shown, and because babyKonusuyor was true the label moves to
			// Mx, My.
			bubbleCounter = bubbleCounter + 1;
			BalonlariKapat();
			BalonAc();
			
			if (babyKonusuyor){
				babyKonusuyor = false;
				Lx = Mx;
				Ly = My;
			}
			else{
				babyKonusuyor = true;
				Lx = Bx;
				Ly = By;
			}
		}
		
		lafGoster = true;
	}
	
	void SesiAc(){
		if (!muted) AudioListener.pause = false;
	}
	
	void PauseKaldir(){
		Time.timeScale = 1;
		SesiAc();
		paused = false;
	}
	
	void GoToLevelSelect(){
		Time.timeScale = 1;
		SesiAc();
		paused = false;
		Destroy(GameObject.Find("LevelMusic1"));
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Time.timeScale and AudioListener.pause keep their values across scene loads, so both are
	/// restored before this scene is reloaded by its own build index.
	/// </summary>
	void Restart(){
		Time.timeScale = 1;
		SesiAc();
		paused = false;
		Destroy(GameObject.Find("LevelMusic1"));
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void OnGUI(){
		GUI.Label (new Rect (Screen.width/2 - Screen.width/20  , Screen.height-13, 200, 20), "Press Space", skip);
		if (lafGoster){
			GUI.Label(new Rect(Lx, Ly, bubbleWidth, bubbleHeight), lines[lafCounter], style);
		}
		
		if (paused){
			GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty);
			GUI.backgroundColor = Color.clear;
			GUI.Box(new Rect((Screen.width/2 - pauseSkin.width/4), (Screen.height/2 - pauseSkin.height/4), (pauseSkin.width/2), (pauseSkin.height/2)), pauseSkin);
			
			if (GUI.Button (new Rect ((Screen.width/2 - Screen.width/30), (Screen.height/2 + Screen.height/80), (pauseSkin.width/4), (pauseSkin.height/20)), string.Empty))
			{PauseKaldir();}
			if (GUI.Button (new Rect ((Screen.width/2 - Screen.width/15), (Screen.height/2 + Screen.height/10), (pauseSkin.width/4), (pauseSkin.height/20)), string.Empty))
			{Restart();}
			if (GUI.Button (new Rect ((Screen.width/2 - Screen.width/6), (Screen.height/2 + Screen.height/5), (pauseSkin.width/3), (pauseSkin.height/20)), string.Empty))
			{GoToLevelSelect();}
		}
	}
	
	void FixedUpdate(){
		if (Time.timeScale == 1) paused = false;
		else paused = true;
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.P)){
			if (Time.timeScale == 1) {
				Time.timeScale = 0;
				AudioListener.pause = true;
				paused = true;
			}
			else {
				Time.timeScale = 1;
				if (!muted) AudioListener.pause = false;
				paused = false;
			}
		}
		
		if (!paused){
			if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0)){
				// The last index is 8 here, so the press made while entry 8 shows loads the next
				// scene instead of advancing.
				if (lafCounter < lines.Count-1) LafGec();
				
				//Harbi son laf.
				else Application.LoadLevel("C2B1");
			}
		}
	}
}
