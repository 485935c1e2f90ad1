// CUTSCENE 4
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Steps through five dialogue entries between Mike and Baby. Each Space or left click calls
/// LafGec, which advances lafCounter and, at entries 1, 2 and 4, switches the visible bubble and
/// the label position to the other speaker. After the last entry, the next press loads "C3B1". P
/// toggles a pause state in which OnGUI draws a menu of three buttons.
/// </summary>
public class CutScene4 : MonoBehaviour {
	//Prefab
	GameObject bubbleM;
	GameObject bubbleB;
	
	int lafCounter;
	
	int bubbleCounter;
	
	float Lx;
	float Ly;
	
	/// <summary>
	/// Baby's label sits at the top right and Mike's at the bottom left. On a 960x600 screen this
	/// gives Bx 640, By 75, Mx 240-54=186 and My 450.
	/// </summary>
	float Bx = Screen.width - Screen.width/3;
	float By = Screen.height/8;
	
	float Mx = Screen.width/4 - Screen.height/11;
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
		speakers.Add("Mike"); //konusan, hangi baloncugun acilacagi
		// One name per speaker turn, in order. There are four turns here, so the three switches in
		// LafGec take bubbleCounter from 0 to 3.
		speakers.Add("Baby");
		speakers.Add("Mike");
		speakers.Add("Baby");
		
		// Entry 0 is Mike, entry 1 is Baby, entries 2 and 3 are Mike and entry 4 is Baby. The
		// first entry of each turn (1, 2 and 4) must appear in LafGec's switch list.
		lines.Add("I'LL GET YOU\nDIVIDER!!\nI'LL GET YOU!!");
		lines.Add("Ooooo,\nyou are\nsoooooooo\nscary...");
		lines.Add("Hey!\nWatch it!");
		lines.Add("You are just\na baby in a cave!");
		lines.Add("Shut up\nand bring me\nmy milk.");		
		
		BalonAc();
		
		//EN BASLANGIC DEGERLERI
		babyKonusuyor = false;
		// Mike opens, matching speakers[0], so babyKonusuyor is false here.
		Lx = Mx;
		Ly = My;
		lafGoster = true;
	}
	
	void BalonlariKapat(){ //Altalta
		bubbleM.renderer.enabled = false;
		bubbleB.renderer.enabled = false;
	}
	
	void BalonAc(){ //Hangi baloncugun acilacagini soyler
		// Uses speakers[bubbleCounter]; three switches reach index 3, so speakers needs four names.
		GameObject.Find("bubble_"+speakers[bubbleCounter]).renderer.enabled = true;
	}
	
	void LafGec(){ //Her sahneden cikisin ardindan
		lafGoster = false;
		
		lafCounter = lafCounter + 1;
		
		//Her konusan degistiginde bunlar cagrilir!
		if (lafCounter == 1 || lafCounter == 2 || lafCounter == 4){
			// Trace: pressing on entry 1 makes lafCounter 2 and bubbleCounter 2, and speakers[2]
			// turns on bubble_Mike. Since babyKonusuyor was true, the toggle below moves the label
			// to Mx, My.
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
			// Update only advances while lafCounter is below lines.Count-1, so this index stays
			// between 0 and 4.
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
		// P flips Time.timeScale between 1 and 0 and pauses audio. Unpausing resumes audio only
		// when the muted flag read in Start is false.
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
				// lafCounter 4 equals Count-1, so the press made while the last entry shows loads
				// "C3B1".
				if (lafCounter < lines.Count-1) LafGec();
				
				//Harbi son laf.
				else Application.LoadLevel("C3B1");
			}
		}
			
	}
	
}
