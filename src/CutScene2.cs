// CUTSCENE 2
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the scene's dialogue lines in order, moving the label to whoever speaks; the last Space or
/// click loads the next scene.
/// </summary>
public class CutScene2 : MonoBehaviour {
	//Prefab
	GameObject bubbleM;
	GameObject bubbleB;
	
	int lafCounter;
	
	int bubbleCounter;
	
	float Lx;
	float Ly;
	
	/// <summary>
	/// Screen.width/4 and the other divisions are integer divisions, so 1024x768 gives 256 - 69 =
	/// 187.
	/// </summary>
	float Bx = Screen.width/4 - Screen.height/11;
	float By = (Screen.height/2+Screen.height/4);
	
	float Mx = Screen.width-Screen.width/3;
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
		speakers.Add("Baby");
		speakers.Add("Mike");
		speakers.Add("Baby");
		speakers.Add("Mike");
		speakers.Add("Baby");
		
		lines.Add("Divider!\nIt's you!!");
		lines.Add("I should've\nguessed!");
		lines.Add("Bwahahah\naawhaaaa\nbhaaaaaa!");
		lines.Add("You cannot\nstop me!\nIt's too late!");
		lines.Add("What is it\nwith you\nand milk?");
		lines.Add("What is\nyour problem,\nman?");
		lines.Add("Can't we just talk?");
		lines.Add("Bwahahahaa!!\nHaha!\nHa!");
		lines.Add("Afraid of me,\nMike...");
		lines.Add("The MILKMAN?!");
		lines.Add("You can't\nstop me!\nThey will never\ngrow up!!");
		lines.Add("And I\nwill always\ndiiviiiidddeeeee!!");
		lines.Add("Schmuck...");
		
		BalonAc();
		
		//EN BASLANGIC DEGERLERI
		babyKonusuyor = false;
		// Mike speaks first because speakers[0] is "Mike"; this position and flag must agree with
		// that entry or the label sits under the wrong bubble.
		Lx = Mx;
		Ly = My;
		lafGoster = true;
	}
	
	void BalonlariKapat(){ //Altalta
		bubbleM.renderer.enabled = false;
		bubbleB.renderer.enabled = false;
	}
	
	void BalonAc(){ //Hangi baloncugun acilacagini soyler
		// Builds the name "bubble_Mike" or "bubble_Baby" from speakers, so every entry must match a
		// scene object name exactly.
		GameObject.Find("bubble_"+speakers[bubbleCounter]).renderer.enabled = true;
	}
	
	void LafGec(){ //Her sahneden cikisin ardindan
		lafGoster = false;
		
		lafCounter = lafCounter + 1;
		
		//Her konusan degistiginde bunlar cagrilir!
		if (lafCounter == 2 || lafCounter == 4 || lafCounter == 7 || lafCounter == 12){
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
		// Only unpauses audio when muted is off, so returning from the menu keeps a muted game
		// silent.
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
		// Destroys the music object before the load so it does not keep playing or get duplicated
		// in the reloaded scene.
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
		// Runs every GUI pass, paused or not.
		GUI.Label (new Rect (Screen.width/2 - Screen.width/20  , Screen.height-13, 200, 20), "Press Space", skip);
		if (lafGoster){
			GUI.Label(new Rect(Lx, Ly, bubbleWidth, bubbleHeight), lines[lafCounter], style);
		}
		
		if (paused){
			// Empty box dims the whole screen behind the pause menu.
			GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty);
			GUI.backgroundColor = Color.clear;
			GUI.Box(new Rect((Screen.width/2 - pauseSkin.width/4), (Screen.height/2 - pauseSkin.height/4), (pauseSkin.width/2), (pauseSkin.height/2)), pauseSkin);
			
			// Empty-label buttons are invisible hit areas drawn over the pause texture; order is
			// resume, restart, level select.
			if (GUI.Button (new Rect ((Screen.width/2 - Screen.width/30), (Screen.height/2 + Screen.height/80), (pauseSkin.width/4), (pauseSkin.height/20)), string.Empty))
			{PauseKaldir();}
			if (GUI.Button (new Rect ((Screen.width/2 - Screen.width/15), (Screen.height/2 + Screen.height/10), (pauseSkin.width/4), (pauseSkin.height/20)), string.Empty))
			{Restart();}
			if (GUI.Button (new Rect ((Screen.width/2 - Screen.width/6), (Screen.height/2 + Screen.height/5), (pauseSkin.width/3), (pauseSkin.height/20)), string.Empty))
			{GoToLevelSelect();}
		}
	}
	
	void FixedUpdate(){
		// Re-derives paused from timeScale each physics step; while timeScale is 0 the paused flag
		// set in Update is what keeps Space from advancing.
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
				// lafCounter stops at Count-1 (12 here), so OnGUI never indexes past the end of
				// lines.
				if (lafCounter < lines.Count-1) LafGec();
				
				//Harbi son laf.
				else Application.LoadLevel("C1B2");
			}
		}
			
	}
	
}
