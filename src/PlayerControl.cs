/*
 * Controls a 2D platformer character. It reads keys and axes, drives its Rigidbody2D through
 * forces and direct velocity changes, sets Animator parameters, plays sounds, shows a pause menu
 * in OnGUI, and changes scene on death or level completion. Update detects ground and runs a jump
 * whose height depends on how long the key is held. FixedUpdate handles horizontal force, the
 * speed cap, facing direction and the running sound. The collision and trigger callbacks branch on
 * tags for hazards, springs, moving platforms, the milk pickup and the level end. Shared flags
 * such as grounded, zipliyorum, ziplatici, jump, finished, paused and olebilir connect these
 * paths, so changing how one path sets a flag affects the others.
 */
using System.Collections;
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    /// <summary>
    /// Tracks which way the sprite faces; only Flip toggles it, together with the sign of
    /// localScale.x.
    /// </summary>
    public bool facingRight = true;
    /// <summary>
    /// Current horizontal force. It ramps toward moveForcemax while Horizontal is held and drops
    /// back to moveForcemin when stopping on the ground or flipping in the air.
    /// </summary>
    public float moveForce;
    public float moveForcemin = 60f;
    public float moveForcemax = 365f;
    public float flipArtisi = 20f;
    public float maxSpeed = 5f;
    public AudioClip[] jumpClips;
    public AudioClip[] soundEffects;
    public float jumpForce;
    public float tauntProbability = 50f;
    public float tauntDelay = 1f;
    /// <summary>
    /// TauntRandom keeps drawing while its result equals this index.
    /// </summary>
    private int tauntIndex;
    /// <summary>
    /// Indices used: 0 running loop, 1 death, 2 baby reached, 3 jump, 4 milk pickup, and 5 or 6
    /// picked at random, so at least seven clips are needed.
    /// </summary>
    public AudioClip[] taunts;
    public int health = 1;
    /// <summary>
    /// The ground test linecasts from the body's centre to each of the three checks; a hit on any
    /// one counts as grounded.
    /// </summary>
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
    /// Set by a spring hit and cleared on the next landing. While it is set, Update's hold-to-rise
    /// block is skipped.
    /// </summary>
    private bool ziplatici;
    /// <summary>
    /// Spring launch speed: 42 with Jump held, otherwise 42 / 1.5 = 28.
    /// </summary>
    private float ziplaticiGucu = 42f;
    private float jumpStartTime;
    /// <summary>
    /// Permission to start a jump. It is restored whenever grounded and cleared on key release, on
    /// a spring hit and on death.
    /// </summary>
    private bool jump = true;
    private bool hareketlideyim;
    private bool oldum;
    /// <summary>
    /// Upward speed for the current jump; it starts at 5 and grows each frame the key is held.
    /// </summary>
    private float jumpValue;
    private float increaseRate;
    private float maxJumpValue;
    /// <summary>
    /// Divisor on horizontal force. It is 1 when grounded and 2 after a Flip until the next
    /// landing, so turning in the air halves the push.
    /// </summary>
    private float airHorizontalCoeff;
    /// <summary>
    /// True while a jump is rising, whether the player started it or a spring did.
    /// </summary>
    private bool zipliyorum;
    /// <summary>
    /// Set once horizontal force has been applied; together with grounded it starts the running
    /// sound.
    /// </summary>
    private bool yatayguc;
    private float jumpIgnoreDuration = 0.1f;
    private bool kosuyoruz;
    private bool paused;
    private string chapterName;
    private int levelNo;
    public AudioClip[] ziplaticiClips;
    public Texture2D pauseSkin;
    public GUIStyle levelNoStyle;
    private float movingPlatKarakterHizi = 0.05f;
    /// <summary>
    /// Marks that the player is parented to a moving platform, so the parenting is done only once
    /// per visit.
    /// </summary>
    private bool kayarzemindeyim;
    public int playerLevel;
    public bool muted;
    public GameObject tempObject;
    public GameObject kongObject;
    public Animator animObject;
    public AnimatorStateInfo animHash;
    /// <summary>
    /// Full-path hash of the Baby animator state that ends the level when FixedUpdate sees it.
    /// </summary>
    private static int animState = Animator.StringToHash("Base Layer.babyUp");
    /// <summary>
    /// Allows death or completion to be handled only once; each handler clears it.
    /// </summary>
    private bool olebilir = true;

    private void Awake()
    {
        // GameObject.Find returns null when the object is missing, so the scene must contain
        // MuteController.
        tempObject = GameObject.Find("MuteController");
        if (tempObject.GetComponent<MuteController>().muted)
            muted = true;
        else
            muted = false;
        // Keeps the music alive across scene loads. GoToLevelSelect, Restart and some branches of
        // NextLevel destroy it explicitly.
        DontDestroyOnLoad(GameObject.Find("LevelMusic1"));
        groundCheck = transform.Find("groundCheck");
        groundCheck2 = transform.Find("groundCheck2");
        groundCheck3 = transform.Find("groundCheck3");
        anim = GetComponent<Animator>();
        StartCoroutine(Starting());
        olebilir = true;
        paused = false;
    }

    private void Start()
    {
        animObject = GameObject.Find("Baby").GetComponent<Animator>();
        // Scene index 3 starts facing left. Flip also sets airHorizontalCoeff to 2, which the
        // assignment below resets to 1.
        if (Application.loadedLevel == 3)
            this.Flip();
        increaseRate = 2.2f;
        maxJumpValue = 22f;
        // paused is false after Awake, so this sets timeScale to 1.
        if (paused)
            Time.timeScale = 0.0f;
        else
            Time.timeScale = 1f;
        airHorizontalCoeff = 1f;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Only an exact 1 counts as running. Any other scale is treated as paused and resumes
            // to 1.
            if (Time.timeScale == 1.0)
            {
                Time.timeScale = 0.0f;
                if (!muted)
                    AudioListener.pause = true;
                paused = true;
            }
            else
            {
                Time.timeScale = 1f;
                if (!muted)
                    AudioListener.pause = false;
                paused = false;
            }
        }
        // Bit mask for the "Ground" layer. For example, layer 8 gives 1 << 8 = 256.
        int mask = 1 << LayerMask.NameToLayer("Ground");
        if (Physics2D.Linecast(this.transform.position, groundCheck.position, mask) || Physics2D.Linecast(this.transform.position, groundCheck2.position, mask) || Physics2D.Linecast(this.transform.position, groundCheck3.position, mask))
        {
            // On landing outside a jump, horizontal speed is zeroed. Sign(x) * 0 is always 0.
            if (!grounded && !this.zipliyorum)
            {
                this.rigidbody2D.velocity = new Vector2(Mathf.Sign(this.rigidbody2D.velocity.x) * 0f, this.rigidbody2D.velocity.y);
                grounded = true;
            }
            // A landing after a spring restores jump permission and clears both spring flags.
            if (this.ziplatici)
            {
                jump = true;
                this.ziplatici = false;
                this.zipliyorum = false;
            }
        }
        else if (hareketlideyim)
        {
            this.hareketlideyim = false;
            grounded = false;
        }
        else
            grounded = false;
        // Standing on ground restores the jump and full air force every frame.
        if (grounded)
        {
            jump = true;
            this.airHorizontalCoeff = 1f;
        }
        // A jump needs a key press in this exact frame while grounded, alive, unpaused, not
        // finished and not already rising.
        if (grounded && jump && (!this.finished && !this.zipliyorum) && (!this.ziplatici && !this.oldum && !this.paused) && (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow)))
        {
            this.zipliyorum = true;
            this.jumpValue = 5f;
            this.grounded = false;
            AudioSource.PlayClipAtPoint(this.taunts[3], this.transform.position);
            this.rigidbody2D.velocity = new Vector2(this.rigidbody2D.velocity.x, this.jumpValue);
        }
        if (this.zipliyorum && !this.ziplatici && !this.paused)
        {
            // Hold to rise. The cap is checked before adding, so the value can pass 22. Trace: 5,
            // 7.2, 9.3, 11.3, 13.2, 15.0, 16.7, 18.3, 19.8, 21.2, 22.5, then it stops after ten
            // held frames.
            if ((Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow)) && this.jumpValue < this.maxJumpValue)
            {
                this.jumpValue += this.increaseRate;
                this.increaseRate -= 0.1f;
                this.rigidbody2D.velocity = new Vector2(this.rigidbody2D.velocity.x, this.jumpValue);
            }
            // Releasing ends the rise and withholds jump until the next grounded frame. The rate
            // is reset for the next jump.
            if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.UpArrow))
            {
                this.jump = false;
                this.platform = null;
                this.increaseRate = 2.2f;
                this.zipliyorum = false;
            }
            // Once falling, the rise ends even if the key is still held.
            if (this.rigidbody2D.velocity.y < -0.1)
            {
                this.platform = null;
                this.increaseRate = 2.2f;
                this.zipliyorum = false;
                this.ziplatici = false;
            }
        }
    }

    private void SesiAc()
    {
        // The listener is resumed only when not muted.
        if (!this.muted)
            AudioListener.pause = false;
    }

    private void PauseKaldir()
    {
        Time.timeScale = 1f;
        this.SesiAc();
        this.paused = false;
    }

    private void GoToLevelSelect()
    {
        Time.timeScale = 1f;
        this.SesiAc();
        this.paused = false;
        // The persistent music is removed before the scene change. Scene index 1 is loaded here.
        Destroy(GameObject.Find("LevelMusic1"));
        Application.LoadLevel(1);
    }

    private void Restart()
    {
        Time.timeScale = 1f;
        this.SesiAc();
        this.paused = false;
        Destroy(GameObject.Find("LevelMusic1"));
        // Reloads the current scene by index.
        Application.LoadLevel(Application.loadedLevel);
    }

    private void OnGUI()
    {
        // The displayed level is the scene index minus 1; for example, scene 3 shows "LEVEL 2".
        this.levelNo = Application.loadedLevel - 1;
        if (!this.paused)
            return;
        GUI.Box(new Rect(0.0f, 0.0f, Screen.width, Screen.height), string.Empty);
        // With a clear background, the label-less buttons below become invisible hotspots over the
        // pauseSkin image.
        GUI.backgroundColor = Color.clear;
        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 17, Screen.height / 8, 600f, 600f), "LEVEL " + this.levelNo, this.levelNoStyle);
        GUI.Box(new Rect(Screen.width / 2 - this.pauseSkin.width / 4, Screen.height / 2 - this.pauseSkin.height / 4, this.pauseSkin.width / 2, this.pauseSkin.height / 2), this.pauseSkin);
        // The three hotspots are placed from screen and image size and run, in order, resume,
        // restart and level select.
        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 30, Screen.height / 2 + Screen.height / 80, this.pauseSkin.width / 4, this.pauseSkin.height / 20), string.Empty))
            this.PauseKaldir();
        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15, Screen.height / 2 + Screen.height / 10, this.pauseSkin.width / 4, this.pauseSkin.height / 20), string.Empty))
            this.Restart();
        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 + Screen.height / 5, this.pauseSkin.width / 3, this.pauseSkin.height / 20), string.Empty))
            this.GoToLevelSelect();
    }

    private void FixedUpdate()
    {
        // Starts the running sound only once per run. KosmayiOnayla confirms it after a short
        // delay.
        if (yatayguc && grounded && (!kosuyoruz && !this.finished))
        {
            StartCoroutine(KosmayiOnayla());
            kosuyoruz = true;
        }
        // Leaving the ground or stopping the push silences the running loop at once.
        if ((!yatayguc || !grounded) && !this.finished)
        {
            kosuyoruz = false;
            this.audio.clip = this.taunts[0];
            this.audio.Stop();
        }
        // Stores the Jump button as 1 or 0; nothing in this class reads it back.
        if (Input.GetButton("Jump") && !paused)
            horizontal = 1f;
        else
            horizontal = 0.0f;
        velo = this.rigidbody2D.velocity;
        if (!zipliyorum && grounded)
            this.anim.SetBool("Ground", true);
        else
            this.anim.SetBool("Ground", false);
        this.anim.SetFloat("Jumping", velo.y);
        float axis = Input.GetAxis("Horizontal");
        // Any horizontal input drops the stored platform reference.
        if (Input.GetAxis("Horizontal") < 0.0 || Input.GetAxis("Horizontal") > 0.0)
            platform = null;
        // With no input and more than 3 units/s of horizontal speed, horizontal motion is cut to
        // 0.
        if (velo.x > 3.0 && Input.GetAxis("Horizontal") == 0.0)
            this.rigidbody2D.velocity = new Vector2(0.0f, velo.y);
        if (velo.x < -3.0 && Input.GetAxis("Horizontal") == 0.0)
            this.rigidbody2D.velocity = new Vector2(0.0f, velo.y);
        // Gravity is raised whenever the body is not rising.
        if (this.rigidbody2D.velocity.y <= 0.0)
            this.rigidbody2D.gravityScale = 2.1f;
        if (this.health != 0 && !this.finished && !this.paused)
        {
            if (Input.GetButton("Horizontal"))
            {
                if (!this.isPlaying)
                    this.isPlaying = true;
                this.anim.SetFloat("Speed", Mathf.Abs(axis));
                if (this.zipliyorum)
                    this.anim.SetBool("Ground", false);
                else if (!this.zipliyorum && !grounded)
                    this.anim.SetBool("Ground", false);
                else
                    this.anim.SetBool("Ground", true);
                // Ramp: from moveForcemin, each step adds flipArtisi. With 60, 20 and 365 it goes
                // 60, 80 … 360, then it is clamped to 365.
                if (moveForce <= moveForcemax)
                    moveForce += flipArtisi;
                if (moveForce > moveForcemax)
                    moveForce = moveForcemax;
                // After an air flip the force is halved; for example, 365 / 2 = 182.5.
                if (axis > 0.0)
                {
                    this.rigidbody2D.AddForce(Vector2.right * this.moveForce / this.airHorizontalCoeff);
                    this.yatayguc = true;
                }
                else if (axis < 0.0)
                {
                    this.rigidbody2D.AddForce(Vector2.right * -1f * this.moveForce / this.airHorizontalCoeff);
                    this.yatayguc = true;
                }
            }
            else
            {
                if (this.isPlaying)
                    this.isPlaying = false;
                this.anim.SetFloat("Speed", 0.0f);
            }
            // Releasing Horizontal on the ground stops the body and restarts the force ramp at
            // moveForcemin.
            if (!Input.GetButton("Horizontal") && grounded)
            {
                this.rigidbody2D.velocity = new Vector2(Mathf.Sign(this.rigidbody2D.velocity.x) * 0.0f, this.rigidbody2D.velocity.y);
                this.yatayguc = false;
                this.moveForce = moveForcemin;
            }
        }
        // When dead or finished, the animator shows idle on ground.
        if (this.health == 0 || this.finished)
        {
            this.anim.SetFloat("Speed", 0.0f);
            this.anim.SetBool("Ground", true);
        }
        // Horizontal speed is capped at maxSpeed with its sign kept; for example, -7 becomes -5.
        if (Mathf.Abs(this.rigidbody2D.velocity.x) > this.maxSpeed)
            this.rigidbody2D.velocity = new Vector2(Mathf.Sign(this.rigidbody2D.velocity.x) * this.maxSpeed, this.rigidbody2D.velocity.y);
        if (this.health != 0 && !this.finished && !this.paused)
        {
            if (axis > 0.0 && !this.facingRight)
                this.Flip();
            else if (axis < 0.0 && this.facingRight)
                this.Flip();
        }
        // Ends the level once the Baby animator's layer 0 is in babyUp. Because NextLevel loads a
        // scene, this fires once per scene in practice.
        this.animHash = this.animObject.GetCurrentAnimatorStateInfo(0);
        if (this.animHash.nameHash != animState)
            return;
        Debug.Log("I'm standing");
        this.NextLevel();
    }

    private void Flip()
    {
        this.facingRight = !this.facingRight;
        Vector3 localScale = this.transform.localScale;
        // Negating the x scale mirrors the sprite and its children.
        localScale.x *= -1f;
        this.transform.localScale = localScale;
        this.airHorizontalCoeff = 2f;
        // In the air a flip also restarts the force ramp.
        if (!grounded)
            this.moveForce = moveForcemin;
    }

    public IEnumerator Taunt()
    {
        // Waits tauntDelay seconds only when the 0 to 100 draw exceeds tauntProbability; nothing
        // runs after the wait.
        float tauntChance = Random.Range(0.0f, 100f);
        if (tauntChance > this.tauntProbability)
            yield return new WaitForSeconds(this.tauntDelay);
    }

    private int TauntRandom()
    {
        // Redraws recursively until the index differs from tauntIndex.
        int num = Random.Range(0, this.taunts.Length);
        if (num == this.tauntIndex)
            return this.TauntRandom();
        else
            return num;
    }

    private IEnumerator Starting()
    {
        yield return new WaitForSeconds(1f);
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(1f);
        // Started by Die, so the current scene reloads one second after death.
        Application.LoadLevel(Application.loadedLevel);
    }

    private IEnumerator SutuBekle()
    {
        yield return new WaitForSeconds(0.7f);
        // Hides the milk 0.7 s after pickup, giving its "alindi" animation time to play.
        GameObject.Find("Sut").renderer.enabled = false;
    }

    private IEnumerator KosmayiOnayla()
    {
        yield return new WaitForSeconds(0.05f);
        // Rechecks after 0.05 s, so a run that ended in between starts no sound.
        if (this.kosuyoruz && !this.finished)
        {
            this.audio.clip = this.taunts[0];
            this.audio.loop = true;
            this.audio.Play();
        }
    }

    private void AyakSesiniKaldir()
    {
        this.audio.clip = this.taunts[0];
        this.audio.Stop();
    }

    private void NextLevel()
    {
        // Stored progress is only raised, and only while it is below 11. For example, stored 3 in
        // scene 4 writes 5 and reports it through the KongAPI object. The log shows the value read
        // before writing.
        this.playerLevel = PlayerPrefs.GetInt("playerLevel");
        if (this.playerLevel < 11 && this.playerLevel < Application.loadedLevel + 1)
        {
            PlayerPrefs.SetInt("playerLevel", Application.loadedLevel + 1);
            GameObject.Find("KongAPI").gameObject.GetComponent<KongregateAPI>().Submit("playerLevel", Application.loadedLevel + 1);
        }
        Debug.Log("yeni playerLevel = " + this.playerLevel);
        this.finished = true;
        kosuyoruz = false;
        yatayguc = false;
        // After scenes 4 and 8 the persistent music is dropped.
        if (Application.loadedLevel == 4 || Application.loadedLevel == 8)
            Destroy(GameObject.Find("LevelMusic1"));
        // Scene 11 is the last; it returns to scene index 1 instead of loading index 12.
        if (Application.loadedLevel == 11)
        {
            Destroy(GameObject.Find("LevelMusic1"));
            Application.LoadLevel(1);
        }
        else
            Application.LoadLevel(Application.loadedLevel + 1);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Reaching the baby with milk finishes the level and plays clip 5 or 6 plus taunts[2]. The
        // scene change waits for FixedUpdate to see babyUp.
        if (col.gameObject.tag == "bebek" && this.gotMilk && olebilir)
        {
            this.finished = true;
            AyakSesiniKaldir();
            olebilir = false;
            this.rigidbody2D.velocity = new Vector2(Mathf.Sign(this.rigidbody2D.velocity.x) * 0.0f, this.rigidbody2D.velocity.y);
            animObject.SetBool("grow", true);
            int index = Random.Range(5, 7);
            AudioSource.PlayClipAtPoint(taunts[index], transform.position);
            this.audio.clip = this.taunts[2];
            this.audio.loop = false;
            this.audio.Play();
        }
        // The exit trigger finishes the level with milk and kills the player without it.
        if (col.gameObject.tag == "BolumGec")
        {
            if (this.gotMilk)
            {
                this.finished = true;
                this.rigidbody2D.velocity = new Vector2(Mathf.Sign(this.rigidbody2D.velocity.x) * 0.0f, this.rigidbody2D.velocity.y);
                olebilir = false;
                GameObject.Find("Baby").GetComponent<Animator>().SetBool("grow", true);
            }
            else if (this.olebilir)
            {
                this.olebilir = false;
                this.oldum = true;
                Die();
            }
        }
        if (col.gameObject.tag == "movingPlat" && !this.kayarzemindeyim)
        {
            // Parenting to the platform carries the player along with it until OnTriggerExit2D
            // unparents.
            this.rigidbody2D.transform.parent = col.gameObject.transform;
            this.grounded = true;
            this.kayarzemindeyim = true;
        }
        // Only the object named "Sut" counts as milk.
        if (col.gameObject.name != "Sut")
            return;
        AudioSource.PlayClipAtPoint(taunts[4], transform.position);
        gotMilk = true;
        GameObject.Find("Sut").GetComponent<Animator>().SetBool("alindi", true);
        // Disabling its collider makes the pickup happen only once.
        GameObject.Find("Sut").collider2D.enabled = false;
        GameObject.Find("Baby").GetComponent<Animator>().SetBool("sutlu", true);
        StartCoroutine(SutuBekle());
    }

    private void Die()
    {
        this.jump = false;
        // Death stops the body and reloads the scene one second later. It disables the collider so
        // the body drops through, moves it 2 units toward negative z and kicks it upward.
        this.rigidbody2D.velocity = new Vector2(0.0f, 0.0f);
        this.health = 0;
        this.anim.SetInteger("Health", 0);
        AudioSource.PlayClipAtPoint(this.taunts[1], this.transform.position);
        StartCoroutine(this.Wait());
        this.gameObject.collider2D.enabled = false;
        this.gameObject.transform.Translate(new Vector3(0.0f, 0.0f, -2f));
        this.rigidbody2D.AddForce(Vector2.up * 1400f);
        this.kosuyoruz = false;
        this.yatayguc = false;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // Spikes and "Oldurucu" objects kill; olebilir prevents a second death.
        if ((col.gameObject.tag == "spike" || col.gameObject.tag == "Oldurucu") && olebilir)
        {
            this.olebilir = false;
            this.oldum = true;
            this.Die();
        }
        // A spring sets both ziplatici and zipliyorum, so the hold-to-rise block does not add
        // height, and clears jump until landing.
        if (col.gameObject.tag == "ziplatici")
        {
            this.jump = false;
            this.ziplatici = true;
            this.anim.SetTrigger("Jump");
            AudioSource.PlayClipAtPoint(jumpClips[1], transform.position);
            if (Input.GetButton("Jump"))
                this.rigidbody2D.velocity = new Vector2(0.0f, this.ziplaticiGucu);
            else
                this.rigidbody2D.velocity = new Vector2(0.0f, this.ziplaticiGucu / 1.5f);
            this.grounded = false;
            this.zipliyorum = true;
        }
        // Only ground and platforms set grounded. Without Horizontal held, horizontal speed is
        // also zeroed.
        if (col.gameObject.tag != "ground" && col.gameObject.tag != "movingPlat")
            return;
        grounded = true;
        if (Input.GetButton("Horizontal"))
            return;
        this.rigidbody2D.velocity = new Vector2(Mathf.Sign(this.rigidbody2D.velocity.x) * 0.0f, this.rigidbody2D.velocity.y);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Only a platform the player is parented to is undone on exit.
        if (!this.kayarzemindeyim || other.gameObject.tag != "movingPlat")
            return;
        this.rigidbody2D.transform.parent = null;
        this.grounded = false;
        this.kayarzemindeyim = false;
    }
}
