using UnityEngine;

// Keeps the game out of fullscreen mode
public class OverLoad : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update()
	{
		// This is checked every frame, so fullscreen switched on at any time is undone on the next
		// frame.
		if (Screen.fullScreen)
		{
			Screen.fullScreen = false;
		}
	}
}
