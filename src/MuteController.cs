/*
 * A single persistent instance toggles all audio with the M key by pausing AudioListener. It
 * mirrors the state into the muted flag of the current scene's player or cutscene hero. The loaded
 * level's index decides which: 42 to 46 are cutscenes, and 2 to 41 use the object named hero. Any
 * other level only pauses the listener.
 */
using UnityEngine;

public class MuteController : MonoBehaviour 
{
//------------------------------------------------------------------
	// Mute variables
	public bool muted;
    public GameObject tempObject;
    public string tempScript;
    public GameObject tempComponent;
    public int levelNo;

    // Singleton
    private static MuteController instance = null;
	/// <summary>
	/// Null until an instance has run Awake.
	/// </summary>
	public static MuteController Instance
	{
		get{return instance;}
	}

	void Awake()
	{
	    // A copy arriving with a later scene destroys itself and returns before DontDestroyOnLoad.
	    // Only the first instance persists, carrying its muted state across scenes.
	    if (instance != null && instance != this)
	    {
	        Destroy(gameObject);
	        return;
	    }

	    else
	    {
	        instance = this;
	    }

        DontDestroyOnLoad(gameObject);
	}
//------------------------------------------------------------------

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// "M" key mutes/unmutes the game.
        if (Input.GetKeyDown(KeyCode.M))
        {
            // muted holds the toggle state, so each M press flips between the two branches.
            if (!muted)
            {
                AudioListener.pause = true;
                muted = true;

                // Find out if it is cut scene and mute as well.

                // "Mute" business
                if (Application.loadedLevel > 41 && Application.loadedLevel < 47)
                {
                    // Maps the level index to a cutscene number: index 43 gives levelNo 2, so the
                    // code looks for heroCutScene2 and its CutScene2 component.
                    levelNo = Application.loadedLevel - 41;
                    tempObject = GameObject.Find("heroCutScene" + levelNo);

                    // Each cutscene uses its own component type, so each number needs its own
                    // case.
                    switch (levelNo)
                    {
                        case 1:
                            tempObject.GetComponent<CutScene1>().muted = true;
                            break;

                        case 2:
                            tempObject.GetComponent<CutScene2>().muted = true;
                            break;

                        case 3:
                            tempObject.GetComponent<CutScene3>().muted = true;
                            break;

                        case 4:
                            tempObject.GetComponent<CutScene4>().muted = true;
                            break;

                        case 5:
                            tempObject.GetComponent<CutScene5>().muted = true;
                            break;
                    }

                }

                else if (Application.loadedLevel > 1 && Application.loadedLevel < 42)
                {
                    // Player have to be muted seperately.
                    tempObject = GameObject.Find("hero");
                    // Expects an object named hero with a PlayerControl component in every level
                    // from 2 to 41.
                    tempObject.GetComponent<PlayerControl>().muted = true;
                }
            }

            else
            {
                // Unmuting repeats the branch above with every flag set false.
                AudioListener.pause = false;
                muted = false;

                // Find out if it is cut scene and unmute as well.

                // "Unmute" business
                if (Application.loadedLevel > 41 && Application.loadedLevel < 47)
                {
                    // Same mapping as muting: index 42 plus n selects heroCutScene n.
                    levelNo = Application.loadedLevel - 41;
                    tempObject = GameObject.Find("heroCutScene" + levelNo);

                    switch (levelNo)
                    {
                        case 1:
                            tempObject.GetComponent<CutScene1>().muted = false;
                            break;

                        case 2:
                            tempObject.GetComponent<CutScene2>().muted = false;
                            break;

                        case 3:
                            tempObject.GetComponent<CutScene3>().muted = false;
                            break;

                        case 4:
                            tempObject.GetComponent<CutScene4>().muted = false;
                            break;

                        case 5:
                            tempObject.GetComponent<CutScene5>().muted = false;
                            break;
                    }
                }

                else if (Application.loadedLevel > 1 && Application.loadedLevel < 42)
                {
                    tempObject = GameObject.Find("hero");
                    tempObject.GetComponent<PlayerControl>().muted = false;
                }
            }
        }
	}
}
