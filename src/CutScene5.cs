// CUTSCENE 5
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Steps through eleven dialogue entries among three speakers, Divider, Mike and Baby, each with
/// its own bubble and label position. LafGec changes speaker at the entries it lists. The flags
/// mikeKonusuyor and dividerKonusuyor alternate the turns between Divider and Mike, and entry 10 is
/// handed to Baby by number. When the last entry is showing, the next press destroys the object
/// named LevelMusic1 and loads "AnaMenu". P toggles a pause menu drawn in OnGUI.
/// </summary>
public class CutScene5 : MonoBehaviour {
	//Prefab
	GameObject bubbleM;
	GameObject bubbleB;
	GameObject bubbleD;
	
	int lafCounter;
	
	int bubbleCounter;
	
	float Lx;
	float Ly;
	
	/// <summary>
	/// On a 960x600 screen the labels sit at Baby (60, 330), Mike (400, 200) and Divider (640,
	/// 134). Integer division is applied before each value becomes a float.
	/// </summary>
	float Bx = Screen.width/16;
	float By = (Screen.height/2+Screen.height/20);
	
	float Mx = Screen.width/2 - Screen.width/12;
	float My = (Screen.height/3);
	
	float Dx = Screen.width/2 + Screen.width/6;
	float Dy = (Screen.height/3 - Screen.height/9);
	
	List<string> speakers = new List<string>();
	
	//ARRAY'ler dolduruluyor
	List<string> lines = new List<string>();
	
	public GUIStyle style;
	
	float bubbleWidth = 100f;
	float bubbleHeight = 20f;
	
	bool babyKonusuyor = true;
	/// <summary>
	/// After Start only dividerKonusuyor is true, and each switch in LafGec sets exactly one flag.
	/// LafGec reads mikeKonusuyor and dividerKonusuyor to choose the next speaker.
	/// </summary>
	bool mikeKonusuyor = true;
	bool dividerKonusuyor = true;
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
		bubbleD = GameObject.Find("bubble_Divider");
		
		BalonlariKapat();
		
		lafCounter = 0;
		bubbleCounter = 0;
		
		//speakers, hangi baloncuktan lafin ciktigin soyluyor okunabilmesi için
		speakers.Add("Divider"); //konusan, hangi baloncugun acilacagi
		// There are seven turns, one per name, so the six switches in LafGec take bubbleCounter
		// from 0 to 6.
		speakers.Add("Mike");
		speakers.Add("Divider");
		speakers.Add("Mike");
		speakers.Add("Divider");
		speakers.Add("Mike");
		speakers.Add("Baby");
		
		// Entries 0-1 are Divider, 2 is Mike, 3-4 are Divider, 5 is Mike, 6-7 are Divider, 8-9 are
		// Mike and 10 is Baby. These turn starts give LafGec's switch list 2, 3, 5, 6, 8, 10.
		lines.Add("You'll see!\nI'll find a way!");
		lines.Add("I'll beat you\none day, Mike\nTHE MILKMAN!");
		lines.Add("My...");
		lines.Add("You'll be sorry,\nMike,\nTHE CREAMBOY!");
		lines.Add("You'll be sorry\nto know me\nat all!!");
		lines.Add("My name...");
		lines.Add("This is not\nthe end, Mike\nTHE COWGIRL!");
		lines.Add("You'll\nsee me again!!");
		lines.Add("My name is\nMILKY MIKE!!");
		lines.Add("AND YOU'D\nBETTER\nREMEMBER\nTHAT!!");
		lines.Add("Can we\ngo home now?");
		
		BalonAc();
		
		//EN BASLANGIC DEGERLERI
		babyKonusuyor = false;
		mikeKonusuyor = false;
		dividerKonusuyor = true;
		//Divider en onde basliyor
		Lx = Dx;
		Ly = Dy;
		lafGoster = true;
	}
	
	void BalonlariKapat(){ //Altalta
		bubbleM.renderer.enabled = false;
		bubbleB.renderer.enabled = false;
		bubbleD.renderer.enabled = false;
	}
	
	void BalonAc(){ //Hangi baloncugun acilacagini soyler
		// speakers names must match the bubble_Mike, bubble_Baby and bubble_Divider objects looked
		// up in Start.
		GameObject.Find("bubble_"+speakers[bubbleCounter]).renderer.enabled = true;
	}
	
	void LafGec(){ //Her sahneden cikisin ardindan
		lafGoster = false;
		
		lafCounter = lafCounter + 1;
		
		//Her konusan degistiginde bunlar cagrilir!
		if (lafCounter == 2 || lafCounter == 3 || lafCounter == 5 || lafCounter == 6 || lafCounter == 8 || lafCounter == 10){
			bubbleCounter = bubbleCounter + 1;
			BalonlariKapat();
			BalonAc();
			
			// This case is tested first because the two flags alone only alternate between Mike
			// and Divider. Baby's single turn has to be chosen by entry number, before either flag
			// is checked.
			if (lafCounter == 10){
				mikeKonusuyor = false;
				dividerKonusuyor = false;
				babyKonusuyor = true;
				Lx = Bx;
				Ly = By;
			}
			else if (mikeKonusuyor) {
				mikeKonusuyor = false;
				dividerKonusuyor = true;
				Lx = Dx;
				Ly = Dy;
			}
			else if (dividerKonusuyor){
				dividerKonusuyor = false;
				mikeKonusuyor = true;
				Lx = Mx;
				Ly = My;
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
			// Update stops advancing at lines.Count-1, which is 10 here, so this index never
			// passes the last entry.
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
				// The press made while entry 10 shows takes the else branch, which removes the
				// music object and loads the menu scene.
				if (lafCounter < lines.Count-1) LafGec();
				
				//Harbi son laf.
				else{
					Destroy(GameObject.Find("LevelMusic1"));
					Application.LoadLevel("AnaMenu");
				}
			}
		}
			
	}
	
}
