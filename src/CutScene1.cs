/*
 * Runs a two-speaker dialogue. Each Space press or left click shows the next entry of lines in a
 * GUI label beside the baby's or Mike's bubble, and after the last entry it loads the scene C1B1.
 * lafCounter indexes lines and bubbleCounter indexes speakers, and LafGec moves both so that the
 * visible bubble and the label position match the current speaker. P toggles a pause that freezes
 * Time.timeScale and draws a menu whose buttons resume, restart the scene or go to level select.
 */
using UnityEngine;

public class CutScene1 : MonoBehaviour {
	
	GameObject bubbleM;
	GameObject bubbleB;
	/// <summary>
	/// speakers holds the speaker of each bubble, lines the text of each line; a speaker change
	/// moves to the next speaker.
	/// </summary>
	private System.Collections.Generic.List<string> speakers = new System.Collections.Generic.List<string>();
	private System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
	/// <summary>
	/// Index of the line shown now, from 0 to lines.Count - 1.
	/// </summary>
	int lafCounter;
	/// <summary>
	/// Index into speakers of the visible bubble; it only grows when LafGec reaches a speaker
	/// change.
	/// </summary>
	int bubbleCounter;
	
	/// <summary>
	/// Top-left corner of the text label, copied from Bx/By or Mx/My whenever the speaker changes.
	/// </summary>
	float Lx;
	float Ly;
	
	/// <summary>
	/// These are integer divisions done when the component is created; on an 800x600 screen Bx =
	/// 400 + 72 = 472 and By = 35.
	/// </summary>
	float Bx = Screen.width / 2 + Screen.width / 11;
	float By = Screen.height / 17;
	
	/// <summary>
	/// On an 800x600 screen Mx = 200 - 54 = 146 and My = 300 + 150 = 450.
	/// </summary>
	float Mx = Screen.width / 4 - Screen.height/ 11;
	float My = (Screen.height / 2) + Screen.height / 4;
	
	float bubbleWidth = 100;
	float bubbleHeight = 20;
	
	public GUIStyle style;
	
	bool lafGoster;
	/// <summary>
	/// True while the baby speaks; LafGec flips it to pick which stored position the label moves
	/// to.
	/// </summary>
	bool babyKonusuyor = true;
	
	public GameObject tempObject;
	
	void Start(){
		
		tempObject = GameObject.Find("MuteController");
		// GameObject.Find returns null when no MuteController object exists, so this line then
		// throws; muted is read only here.
		if (tempObject.GetComponent<MuteController>().muted == true){
			muted = true;
		}else{
			muted = false;
		}
		
		
		bubbleM = GameObject.Find("bubble_Mike");
		bubbleB = GameObject.Find("bubble_Baby");
		// Both bubbles start hidden so that BalonAc shows only the first speaker's bubble.
		BalonlariKapat();
		lafCounter = 0;
		bubbleCounter = 0;
		
		
		speakers.Add("Baby");
		speakers.Add("Mike");
		speakers.Add("Baby");
		speakers.Add("Mike");

		lines.Add("Help! Help!");
		lines.Add("Heeeeeelp!");
		lines.Add("What happened\nlittle one?");
		lines.Add("A horrible man\ntook my milk away");
		lines.Add("and told me\nI will never ever\ngrow up\nand be strong.");
		lines.Add("Don't worry...");
		lines.Add("weird jungle baby...");
		lines.Add("I'm here for you!\nI'll get your milk!");
		
		BalonAc();
		
		babyKonusuyor = true;
		
		Lx = Bx;
		Ly = By;
		
		lafGoster = true;
		

		
	}
	
	void BalonlariKapat(){
		bubbleM.renderer.enabled = false;
		bubbleB.renderer.enabled = false;
	}
	
	void BalonAc(){

		// The bubble object is found by name, so the bubble_Baby and bubble_Mike names must match
		// the entries in speakers.
		GameObject.Find("bubble_" + speakers[bubbleCounter]).renderer.enabled = true;
	}
	
	void LafGec(){
		lafGoster = false;
		lafCounter++;
		
		if (lafCounter == 2 || lafCounter == 3 || lafCounter == 5){
			
			bubbleCounter++;
			BalonlariKapat();
			BalonAc();
			
			if (babyKonusuyor){
				babyKonusuyor = false;
				Lx = Mx;
				Ly = My;
			}else{
				babyKonusuyor = true;
				Lx = Bx;
				Ly = By;
			}
		}
		
		lafGoster = true;
	}
	
	public GUIStyle skip;
	
	/// <summary>
	/// Audio is resumed only when not muted, so a muted listener is left alone.
	/// </summary>
	void SesiAc(){
		if (!(muted)){
			AudioListener.pause = false;
		}
	}
	
	public bool muted;
	
	public Texture2D pauseSkin;
	
	void PauseKaldir(){
		Time.timeScale = 1;
		SesiAc();
		paused = false;
	}
	
	void GoToLevelSelect(){
		// Time.timeScale goes back to 1 before loading so the next scene does not start frozen.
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
	
	bool paused;
	
	void OnGUI(){
		
		GUI.Label(new Rect(Screen.width / 2 - Screen.width /20, Screen.height - 13 , 200, 20),"Press Space", skip);
		
		if (lafGoster){
		GUI.Label(new Rect(Lx,Ly,bubbleWidth,bubbleHeight), lines[lafCounter], style);
		}
		
		if (paused){
			
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
			GUI.backgroundColor = Color.clear;
			// After backgroundColor is set to clear, the skin box and the three buttons draw
			// without a visible background, so the buttons act as invisible hotspots over the
			// pauseSkin image.
			GUI.Box(new Rect(Screen.width /2 - pauseSkin.width/4, Screen.height / 2 - pauseSkin.height / 4 , pauseSkin.width/2,pauseSkin.height/2),pauseSkin);
			
			// Top to bottom the hotspots resume, restart the current scene and go to level select.
			if (GUI.Button(new Rect(Screen.width /2 - Screen.width/30,Screen.height /2 + Screen.height / 80,pauseSkin.width / 4, pauseSkin.height / 20),string.Empty)){
				PauseKaldir();
			}
			if (GUI.Button(new Rect(Screen.width /2 - Screen.width/15,Screen.height /2 + Screen.height / 10,pauseSkin.width / 4, pauseSkin.height / 20),string.Empty)){
				Restart();
			}
			if (GUI.Button(new Rect(Screen.width /2 - Screen.width/6,Screen.height /2 + Screen.height / 5,pauseSkin.width / 3, pauseSkin.height / 20),string.Empty)){
				GoToLevelSelect();
			}
			
		}
	}
	
	void FixedUpdate () {
		// Any timeScale other than 1 counts as paused.
		if (Time.timeScale == 1){
			paused = false;
		}else{
			paused = true;
		}
	}
	
	void Update () {
		
		// P toggles between timeScale 0 and 1; the audio listener is paused or resumed only when
		// not muted.
		if (Input.GetKeyDown(KeyCode.P)){
			if (Time.timeScale == 1){
				Time.timeScale = 0;
				if (!(muted)){
				AudioListener.pause = true;
				}
				paused = true;
				
			}else{
				Time.timeScale = 1;
				if (!(muted)){
					AudioListener.pause = false;
				}
				paused = false;
			}
		}
			if (!paused){
				if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0)){
					
					if (lafCounter < lines.Count - 1){
						LafGec();
					}
					else{
						 Application.LoadLevel("C1B1");
					}
				}
			}
	}
}
