/*
 * Controls a 2D platformer character. Update toggles pause with P, detects ground with three
 * linecasts against the "Ground" layer, and runs a jump that climbs higher while Space or Up is
 * held. FixedUpdate applies ramping horizontal force, clamps speed, feeds the Animator and flips
 * the sprite. Collision and trigger callbacks handle death, springboards, moving platforms,
 * picking up the milk and finishing the level. Flags such as grounded, zipliyorum, ziplatici,
 * finished, paused and oldum are shared between these callbacks, so most gates test several of
 * them at once. OnGUI draws the chapter label and a pause menu whose buttons resume, restart or
 * return to scene 1.
 */
using UnityEngine;
using System.Collections;

public class PlayerIdle : MonoBehaviour {
 public bool facingRight = true;

    /// <summary>
    /// moveForce climbs from moveForcemin toward moveForcemax while a horizontal button is held. It
    /// falls back to moveForcemin on the ground with no input, or after a flip in mid-air.
    /// </summary>
    public float moveForcemin = 60f;
    public float moveForce;
    public float moveForcemax = 365f;
    public float flipArtisi = 20f; 
    public float maxSpeed = 5f;
    public float tauntProbability = 50f;
    public float tauntDelay = 1f;
    public int health = 1;
    public AudioClip[] jumpClips;
    public AudioClip[] soundEffects;
    /// <summary>
    /// Upward speed a springboard sets: 42 while Jump is held, otherwise 42 / 1.5 = 28.
    /// </summary>
    private float ziplaticiGucu = 42f;
    /// <summary>
    /// Permits starting a jump. It is set whenever grounded, and cleared on key release, on
    /// springboards and on death.
    /// </summary>
    private bool jump = true;
    private float jumpIgnoreDuration = 0.1f;
    private float movingPlatKarakterHizi = 0.05f;
    public float jumpForce;
    /// <summary>
    /// Indices 0, 1, 3, 4, 5 and 6 are read, so this array needs at least seven clips.
    /// </summary>
    public AudioClip[] taunts;
    private int tauntIndex;
    /// <summary>
    /// Lets only the first death or finish take effect. Once false, spikes, killers, the exit and
    /// the baby trigger all stop reacting.
    /// </summary>
    private bool olebilir = true;
    private Transform groundCheck;
    private Transform groundCheck2;
    private Transform groundCheck3;
    public bool grounded;
    public bool walled;
    private Animator anim;


		public GameObject platform;
		

		
		public Vector2 velo;
        
		
        public float horizontal;
		
    	public bool buttonUp;
	
	public bool gotMilk;
	public bool finished;

    public bool isPlaying;

    /// <summary>
    /// True from a springboard hit until the next landing or until the body falls. While true it
    /// blocks normal jumps and the held-jump climb.
    /// </summary>
    bool ziplatici;

    private float jumpStartTime;

    bool hareketlideyim;
    bool oldum;

	/// <summary>
	/// Upward speed of a player-controlled jump, raised each frame the key is held; see the climb
	/// example in Update.
	/// </summary>
	float jumpValue;
	float increaseRate;
	float maxJumpValue;
	/// <summary>
	/// Divides horizontal force. A flip sets it to 2, and it returns to 1 once Update finds the
	/// body grounded, so a mid-air turn pushes at half force.
	/// </summary>
	float airHorizontalCoeff;



	/// <summary>
	/// True while a jump is under way, from a key press or a springboard. Cleared on key release or
	/// once the body falls.
	/// </summary>
	bool zipliyorum;
	/// <summary>
	/// Set when horizontal force is applied and cleared on the ground without input. Together with
	/// grounded it starts or stops the running sound.
	/// </summary>
	bool yatayguc;
	bool kosuyoruz;
public Texture2D pauseSkin;
string chapterName;
int levelNo;
    bool paused;

    public AudioClip[] ziplaticiClips;
	void Awake (){
        // Keeps the level music playing across scene loads. GoToLevelSelect, Restart and NextLevel
        // at chapter ends destroy it.
        DontDestroyOnLoad(GameObject.Find("LevelMusic1"));	
        groundCheck = transform.Find("groundCheck");
        groundCheck2 = transform.Find("groundCheck2");
        groundCheck3 = transform.Find("groundCheck3");
        anim = GetComponent<Animator>();
		StartCoroutine(Starting());

		

		olebilir = true;
		 Debug.Log("loadedLevel =" + Application.loadedLevel);

	paused = false;

	}
	
	

	
	void Start() {
		
		increaseRate = 2.2f;	
		
		maxJumpValue = 22f;
		
		// paused was cleared in Awake, so this branch sets timeScale to 1. A level therefore never
		// starts frozen, even though timeScale carries over between scenes.
		if(paused){
			Time.timeScale = 0;
		}else{
		Time.timeScale = 1;
		}
		
		airHorizontalCoeff = 1f;
	}
	
	
	void Update (){
		if(Input.GetKeyDown(KeyCode.P)){
			
			if(Time.timeScale == 1){
					
					
					Time.timeScale = 0;
					AudioListener.pause = true;
					paused = true;}
			else{
			
			
			
			Time.timeScale = 1;
			AudioListener.pause = false;
			paused = false;

			}
			
			}
		        // A mask with only the Ground layer's bit set; layer 8, for example, gives 1 << 8
		        // = 256.
		        int layerMask = 1 << LayerMask.NameToLayer("Ground");
        
				// A hit on any of the three lines, from the body to its child check points, counts
				// as standing on ground.
				if(Physics2D.Linecast(transform.position, groundCheck.position,layerMask) || 
				Physics2D.Linecast(transform.position, groundCheck2.position,layerMask)||
				Physics2D.Linecast(transform.position, groundCheck3.position,layerMask)){
				
				// On a fresh landing that isn't part of a rising jump, the horizontal speed is
				// zeroed so the character does not slide.
				if (!grounded && !zipliyorum) {
					rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * 0f, 
													   rigidbody2D.velocity.y);

					grounded = true;
				}
					// Touching ground ends the springboard state, which lets normal jumps work
					// again.
					if(ziplatici){
						jump = true;
						ziplatici = false;
						zipliyorum = false;

					}
				}
				else  if(hareketlideyim){
					hareketlideyim = false;
					grounded = false;
				}
				
				else{
				
				grounded = false;}

		if(grounded){
			jump = true;
			airHorizontalCoeff = 1f;
		}

            // A jump can only start from the ground while alive, not finished, not paused and not
            // already jumping.
            if (grounded&&jump == true && !finished && !zipliyorum && !ziplatici && !oldum && !paused) {
				
                if (Input.GetKeyDown(KeyCode.Space)||Input.GetKeyDown(KeyCode.UpArrow)) {
					zipliyorum = true;
					jumpValue = 5;
						grounded = false;
						
					AudioSource.PlayClipAtPoint(taunts[3], transform.position);
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpValue);

				}
				
				
			}
		
		if(zipliyorum && !ziplatici && !paused){
				
				
				
						if(Input.GetKey(KeyCode.Space)||Input.GetKey(KeyCode.UpArrow)){
							
							// Example climb: 5, 7.2, 9.3, 11.3, 13.2, 15.0, 16.7, 18.3, 19.8,
							// 21.2, 22.5. The step drops by 0.1 each frame, and the check comes
							// before the add, so the last value can pass 22.
							if(jumpValue < maxJumpValue){
								
								jumpValue +=increaseRate;
								increaseRate -= 0.1f;
								
											rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpValue);
				}
						Debug.Log(jumpValue);
                  
					
			}
					// Releasing the key ends the climb and restores the step to 2.2. Clearing jump
					// blocks another jump until the next grounded frame.
					if(Input.GetKeyUp(KeyCode.Space)||Input.GetKeyUp(KeyCode.UpArrow)){
                    jump = false;
					platform = null;
					increaseRate = 2.2f;
					zipliyorum = false;
				
				
				}
		// Inside a controlled jump, starting to fall (y speed below -0.1) ends it just as a key
		// release would.
		if(rigidbody2D.velocity.y < -0.1){
					platform = null;
					increaseRate = 2.2f;
					zipliyorum = false;
			ziplatici = false;
				}
	
		}
                
            
		
        
    }
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Called by the first pause-menu button; undoes everything the P key sets.
	/// </summary>
	void PauseKaldir(){
		
		Time.timeScale = 1;
					AudioListener.pause = false;
					paused = false;
				
		
		}
	
	/// <summary>
	/// Unpauses first, because timeScale and the listener pause would otherwise carry into scene 1.
	/// </summary>
	void GoToLevelSelect() {
		Time.timeScale = 1;
					AudioListener.pause = false;
					paused = false;
					
					Destroy(GameObject.Find("LevelMusic1"));
		
		Application.LoadLevel(1);
				
		
		}
	
	/// <summary>
	/// Reloads the current scene. The music object is destroyed so the reloaded scene does not play
	/// a second copy.
	/// </summary>
	void Restart() {
		Time.timeScale = 1;
					AudioListener.pause = false;
					paused = false;
					Destroy(GameObject.Find("LevelMusic1"));
		Application.LoadLevel(Application.loadedLevel);
				
		
		}
	
	
	
	void OnGUI() {
		// Maps scene index to chapter and level. Scenes 2–16 are Jungle 1–15, 17–31 are Cemetary
		// 1–15, and 32 onward are Caves 1 onward; scene 20, for example, shows "Cemetary 4".
		if(Application.loadedLevel < 17){
			chapterName = "Jungle";
			levelNo = Application.loadedLevel - 1;
		}
		else if(Application.loadedLevel < 32){
			chapterName = "Cemetary";
			levelNo = Application.loadedLevel - 16;
		}
		else { chapterName = "Caves";
			levelNo = Application.loadedLevel - 31;
		}
		
		GUI.Label(new Rect(5, 5, 150, 20), chapterName +" "+ levelNo);
		
		if(paused){
		
		
		
		
		// Dims the whole screen. The clear background then makes the following box and buttons
		// draw without their default panels.
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
      
		GUI.backgroundColor = Color.clear;
		// Draws the pause image at a quarter of its size, centred on screen.
		GUI.Box(new Rect((Screen.width/2) - (pauseSkin.width/8), (Screen.height/2) - (pauseSkin.height/8), pauseSkin.width/4 , pauseSkin.height/4), pauseSkin);
		
		// The three buttons have no text and sit over areas of the pause image; they resume,
		// restart and go to level select.
		if (GUI.Button(new Rect(Screen.width/2-Screen.width/30, (Screen.height/2) + Screen.height/80 , pauseSkin.width/8,pauseSkin.height/46 ), string.Empty)){
			PauseKaldir();}
		
		if (GUI.Button(new Rect(Screen.width/2-Screen.width/15, (Screen.height/2) + Screen.height/12 , pauseSkin.width/7,pauseSkin.height/46 ), string.Empty)){
			Restart();}
		
		if (GUI.Button(new Rect(Screen.width/2-Screen.width/6, (Screen.height/2) + Screen.height/6 , pauseSkin.width/5,pauseSkin.height/46 ), string.Empty))
			{
			 GoToLevelSelect();
			 
			 }
		
		}
		
		
	}
	
	
	
	
	
	
	
	
	
	
	
    void FixedUpdate() {
        

		// Starts the running sound only through a 0.1 s check; kosuyoruz stops this from starting
		// again on each step.
		if(yatayguc && grounded && !kosuyoruz){
			
			StartCoroutine(KosmayiOnayla());
			kosuyoruz = true;
			
			}
			
		// Stops the running sound as soon as there is no horizontal push or the body leaves the
		// ground.
		if(!yatayguc||!grounded){
			kosuyoruz = false;
			audio.clip = taunts[0];
			audio.Stop();
			}	
				
        if ((Input.GetButton("Jump")) && !paused) { horizontal = 1f; } else { horizontal = 0f; }

		
        velo = rigidbody2D.velocity;

        if (!zipliyorum && grounded) {
            anim.SetBool("Ground", true); // playerin yerde oldugunu anlama.
        } else {
            anim.SetBool("Ground", false); // yere degmiyorsak false gonderiyoruz.
        }

		anim.SetFloat("Jumping", velo.y);
		
		float move = Input.GetAxis("Horizontal"); // sag left key
        // Any horizontal input drops the platform reference.
        if (Input.GetAxis("Horizontal") < 0 || Input.GetAxis("Horizontal") > 0) {
            platform = null;
        }
		
		
		// With no horizontal input, any sideways speed above 3 in either direction is cut to zero
		// at once.
		if (velo.x > 3f && Input.GetAxis("Horizontal") == 0f) {
			rigidbody2D.velocity = new Vector2(0f, velo.y);
		}
		if (velo.x < -3f && Input.GetAxis("Horizontal") == 0f) {
			rigidbody2D.velocity = new Vector2(0f, velo.y);
		}
		
		// Raises gravity once the body stops rising.
		if(rigidbody2D.velocity.y <= 0f){
			rigidbody2D.gravityScale = 2.1f;
		}
		// Movement input is ignored after death, after finishing and while paused.
		if (health != 0 && !finished && !paused) {
		
		if (Input.GetButton("Horizontal")){
			
			if (!isPlaying){
				isPlaying = true;
                
			}
			anim.SetFloat("Speed", Mathf.Abs(move)); // when we press left or right we moving.
			
             if (zipliyorum) {
           
            anim.SetBool("Ground", false); // yere degmiyorsak false gonderiyoruz.
			} else if (!zipliyorum && !grounded) {

				anim.SetBool("Ground", false);
			}else {
				anim.SetBool("Ground", true);
			}
            // Push ramps by flipArtisi each physics step: 60, 80 … 360, then clamped to 365.
            if (moveForce <= moveForcemax) {
				moveForce = moveForce + flipArtisi;
			}
			if (moveForce > moveForcemax) {
				moveForce = moveForcemax;
			}
			// Force is divided by airHorizontalCoeff; after a flip, a full 365 becomes 182.5.
			if (move > 0) {
				rigidbody2D.AddForce(Vector2.right * moveForce / airHorizontalCoeff);
				yatayguc = true;
			} else if (move < 0) {
				rigidbody2D.AddForce(Vector2.right * -1f * moveForce / airHorizontalCoeff);
				yatayguc = true;
			} 
			
			} else {
                    
                    
                    if (isPlaying){isPlaying = false;
                    }
                                anim.SetFloat("Speed", 0f);
                    	
		}
			
		// Clearing yatayguc here also makes the next step stop the running sound.
		if (!Input.GetButton("Horizontal") && grounded) {                                                                              // delete sliding
			rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * 0f, 		
                                               rigidbody2D.velocity.y);
			yatayguc = false; 
            moveForce = moveForcemin; 											// stop moving if we press nothing
		}

        }
        // A dead or finished character shows the idle grounded animation.
        if (health == 0 || finished) {
            anim.SetFloat("Speed", 0f);
            anim.SetBool("Ground", true);
        }
		

		 // Caps sideways speed at maxSpeed (5), keeping its direction.
		 if (Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed) {
			rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, 
                                               rigidbody2D.velocity.y);
		}
		
		
		
		
		if (health != 0 && !finished && !paused)  {
		if (move > 0 && !facingRight) {
			Flip();
		} else if (move < 0 && facingRight) {
			Flip();
		}
        }

    }
    /// <summary>
    /// Mirrors the sprite by negating the x scale and halves horizontal force until landing. In the
    /// air it also restarts the force ramp from the minimum.
    /// </summary>
    void Flip() {
		
		facingRight =!facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
		airHorizontalCoeff = 2;
		
		
		if(!grounded){
			moveForce = moveForcemin;
			
		}
		

    }
    public IEnumerator Taunt() {

        float tauntChance = UnityEngine.Random.Range(0f, 100f);
        if (tauntChance > tauntProbability) {
            yield return new WaitForSeconds(tauntDelay);


        }

    }
    /// <summary>
    /// Picks a random index into taunts, drawing again whenever it equals tauntIndex.
    /// </summary>
    int TauntRandom() {
        int i = UnityEngine.Random.Range(0, taunts.Length);
        if (i == tauntIndex) {
            return TauntRandom();
        } else {
            return i;
        }
    }

	
	 IEnumerator Starting() {
		
		
		yield return new WaitForSeconds(1f);
		}
	
	

	 /// <summary>
	 /// Started by Die: reloads the current scene after two seconds.
	 /// </summary>
	 IEnumerator Wait() {
        yield return new WaitForSeconds(2);
        Application.LoadLevel(Application.loadedLevel);

    }
	
	/// <summary>
	/// Plays clip 5 or 6, since the upper bound of the integer Range is excluded, and freezes input
	/// through finished. It then loads the next scene after two seconds. Scenes 16 and 31 end a
	/// chapter, so the music is destroyed there; scene 41 returns to scene 0.
	/// </summary>
	IEnumerator NextLevel() {
        int taunter = Random.Range(5, 7);
        AudioSource.PlayClipAtPoint(taunts[taunter], transform.position);
        finished = true;
        kosuyoruz = false;
        yatayguc = false;

        yield return new WaitForSeconds(2);
        

        if (Application.loadedLevel == 16 || Application.loadedLevel == 31) {
			
			Destroy(GameObject.Find("LevelMusic1"));
			

		}    
        if (Application.loadedLevel == 41) {
		
			Destroy(GameObject.Find("LevelMusic1"));
			
			Application.LoadLevel(0);
		} else {
			Application.LoadLevel(Application.loadedLevel + 1);
			}

    }
	
	 /// <summary>
	 /// Hides the milk 0.7 s after pickup, after its "alindi" animation has started.
	 /// </summary>
	 IEnumerator SutuBekle() {
        yield return new WaitForSeconds(0.7f);
        GameObject.Find("Sut").renderer.enabled = false;
    }
	
	/// <summary>
	/// Plays the looping run sound only if the character is still running after 0.1 s, so short
	/// taps stay silent.
	/// </summary>
	IEnumerator KosmayiOnayla(){
				
			yield return new WaitForSeconds(0.1f);
					if(kosuyoruz){
						
						audio.clip = taunts[0];
						audio.loop = true;
						audio.Play();
					}
			}

    void OnTriggerEnter2D(Collider2D col) {
		
        // Touching the baby while holding the milk completes the level once.
        if (col.gameObject.tag == "bebek" &&  gotMilk && olebilir) {

			
            finished = true;
			rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * 0f,  rigidbody2D.velocity.y);

            olebilir = false;
            GameObject.Find("Baby").GetComponent<Animator>().SetBool("grow", true);
            StartCoroutine(NextLevel());

        }

         // The exit completes the level with milk and kills the character without it.
         if (col.gameObject.tag == "BolumGec") {
			 if(gotMilk && olebilir){
				  
            finished = true;
			rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * 0f,  rigidbody2D.velocity.y);

            olebilir = false;
            GameObject.Find("Baby").GetComponent<Animator>().SetBool("grow", true);
            StartCoroutine(NextLevel());

	
			 }else if(olebilir){
				 
				 olebilir = false;
				 oldum = true;
				 Die();

			}


        }

        // Parenting to the moving platform carries the character with it; OnTriggerExit2D undoes
        // this.
        if (col.gameObject.tag == "movingPlat") {
            
			rigidbody2D.transform.parent = col.gameObject.transform;
            grounded = true;
			
			Debug.Log("kayar zemindeyim");
						
			
        }
		
		
		// Picking up the milk disables its collider so this runs only once per level.
		if (col.gameObject.name == "Sut") {
            AudioSource.PlayClipAtPoint(taunts[4], transform.position);
           
            gotMilk = true;
            GameObject.Find("Sut").GetComponent<Animator>().SetBool("alindi", true);
			Debug.Log("sutu aldim");
            GameObject.Find("Sut").collider2D.enabled = false;
            GameObject.Find("Baby").GetComponent<Animator>().SetBool("sutlu", true);
            StartCoroutine(SutuBekle());
        }


    }

     /// <summary>
     /// Callers set olebilir and oldum first. Die stops motion, starts the reload and disables the
     /// collider so the body falls through the level. It moves 2 units along negative z and pops
     /// upward with a 1400 force.
     /// </summary>
     void Die() {
		
		jump = false;
		
		rigidbody2D.velocity = new Vector2(0f,0f);
		
		
		health = 0;
		
		anim.SetInteger("Health", 0);

		AudioSource.PlayClipAtPoint(taunts[1], transform.position);
		StartCoroutine(Wait());
		gameObject.collider2D.enabled = false;
		gameObject.transform.Translate(new Vector3(0f, 0f, -2f));
		
		
		
		rigidbody2D.AddForce(Vector2.up * 1400f);
		kosuyoruz = false;
		yatayguc = false;
    }
	
	void OnCollisionEnter2D(Collision2D col) {


        // Spikes and killers kill only while olebilir is still true.
        if ((col.gameObject.tag == "spike") || (col.gameObject.tag == "Oldurucu")) {

		
            if (olebilir) {
                olebilir = false;
                oldum = true;
				
				Die();

            }

        }


        // A springboard launches straight up (x speed 0) and marks the jump as under way, so
        // Update treats it like one.
        if (col.gameObject.tag == "ziplatici") {
            Debug.Log("ziplaticiya bastim");
            
            jump = false;
            ziplatici = true;
            anim.SetTrigger("Jump");
			AudioSource.PlayClipAtPoint(jumpClips[1],transform.position);

		Debug.Log("Ziplatici Gucu =" + ziplaticiGucu);	
		    
		    Debug.Log("Ziplatici Gucu =" + ziplaticiGucu);	
            
            if(Input.GetButton("Jump")){
            rigidbody2D.velocity = new Vector2(0, ziplaticiGucu);
            
            }else{

            	rigidbody2D.velocity = new Vector2(0, ziplaticiGucu/1.5f);


            }


            grounded = false;

            zipliyorum = true;
			
			
        }
		else if(  (col.gameObject.tag == "ground") || (col.gameObject.tag == "movingPlat") ){
               grounded = true;
			  
                        if (!Input.GetButton("Horizontal")) {
                       
                       
                       rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * 0f, rigidbody2D.velocity.y);

						
                        }
						

			}

							




    }

	
	
	
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "movingPlat") {
                   
            rigidbody2D.transform.parent = null;
            grounded = false;
                }
		
	}
	
	
	
}
