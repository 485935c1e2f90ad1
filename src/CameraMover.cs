/*
 * Drives a four-camera split screen. Each trigger object carrying this script reacts when the
 * object named heroTrigger enters it: it picks a change by its own name, sets changeDirection and
 * moving, and disables its collider. Update then slides the cameras' viewport rects a step each
 * frame until they trade quadrants and snaps them to exact rects, or it turns one camera 90
 * degrees about z. Static flags shared by all instances record which swaps happened and gate later
 * ones, so the order in which triggers are hit decides which swaps stay possible.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour 
{
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject camera4;
	/// <summary>
	/// Static and shared by every trigger. Nearly every trigger sets it, so doubleVer or doubleHor
	/// fire only if no other trigger fired first.
	/// </summary>
	private static bool doubled = false;
	
	public float speed;
	public bool moving;
	
	public string changeDirection;
	
	/// <summary>
	/// var1 and var3 ramp up from 0, and var2 and var4 ramp down from 0.5, by varhizi per frame.
	/// They become the viewport x or y of the moving cameras, so each camera slides exactly one
	/// quadrant.
	/// </summary>
	public float var1;
	public float var2 = 0.5f;
	public float var3;
	public float var4 = 0.5f;
	/// <summary>
	/// Step per rendered frame; at 0.01 a slide takes about 50 frames.
	/// </summary>
	public float varhizi = 0.01f;
	public bool rotating;
	public int rotartis = 3;
	public int rotateVar;
	public float rotceyrek = 10;
	
	/// <summary>
	/// Static, so these flags outlive scene loads; Start clears them.
	/// </summary>
	private static bool crossswapped, verticalswapped, horizontalswapped, upperswapped,lowerswapped,leftswapped,rightswapped,onefourswapped,twothreeswapped;
	
	void Start() 
	{
		camera1 = GameObject.Find("Camera");
		camera2 = GameObject.Find("Camera2");
		camera3 = GameObject.Find("Camera3");
		camera4 = GameObject.Find("Camera4");
		doubled = false;
		
		crossswapped = false;
		verticalswapped = false;
		horizontalswapped = false;
		upperswapped = false;
		lowerswapped = false;
		leftswapped = false;
		rightswapped = false;
		onefourswapped = false;
		twothreeswapped = false;
	}
	
	void Update ()
    {
		// Animations advance only while timeScale is exactly 1 and freeze at any other value.
		if (Time.timeScale == 1)
		{
		// Normal reset
		if (var1 >= 0.5f &&  var2 <= 0f)
		{
			moving = false;
			var1 = 0f;
			var2 = 0.5f;
			var3 = 0f;
			var4 = 0.5f;
			
			if (changeDirection == "upperswap"){
				camera1.camera.rect = new Rect(0.5f, 0.5f,0.5f,0.5f);
				camera2.camera.rect = new Rect(0, 0.5f,0.5f,0.5f);
			}
			
			if (changeDirection == "lowerswap"){
				camera3.camera.rect = new Rect(0.5f, 0,0.5f,0.5f);
				camera4.camera.rect = new Rect(0, 0,0.5f,0.5f);
			}
			
			if (changeDirection == "leftswap"){
				camera3.camera.rect = new Rect(0, 0.5f,0.5f,0.5f);
				camera1.camera.rect = new Rect(0, 0,0.5f,0.5f);
			}

			if (changeDirection == "rightswap"){
				camera4.camera.rect = new Rect(0.5f, 0.5f,0.5f,0.5f);
				camera2.camera.rect = new Rect(0.5f, 0,0.5f,0.5f);
			}

			// camera1 ends at bottom right and camera4 at top left.
			if (changeDirection == "14swap")
			{
				camera1.camera.rect = new Rect(0.5f, 0,0.5f,0.5f);
				camera4.camera.rect = new Rect(0, 0.5f,0.5f,0.5f);
			}
			
			if (changeDirection == "23swap")
			{
				camera2.camera.rect = new Rect(0, 0,0.5f,0.5f);
				camera3.camera.rect = new Rect(0.5f, 0.5f,0.5f,0.5f);
			}

			if (changeDirection == "doubleHor"){
				camera1.camera.rect = new Rect(0.5f, 0.5f,0.5f,0.5f);
				camera2.camera.rect = new Rect(0, 0.5f,0.5f,0.5f);
				camera3.camera.rect = new Rect(0.5f, 0,0.5f,0.5f);
				camera4.camera.rect = new Rect(0, 0,0.5f,0.5f);
			}

			if (changeDirection == "doubleVer"){
				camera4.camera.rect = new Rect(0.5f, 0.5f,0.5f,0.5f);
				camera2.camera.rect = new Rect(0.5f, 0,0.5f,0.5f);
				camera1.camera.rect = new Rect(0, 0,0.5f,0.5f);
				camera3.camera.rect = new Rect(0, 0.5f,0.5f,0.5f);
			}
		}
			
		// Rect takes x, y, width and height in viewport units. Here camera1 moves right from x 0
		// to 0.5 while camera2 moves left along the upper row.
		if (moving && changeDirection == "upperswap"){
			camera1.camera.rect = new Rect(var1, 0.5f,0.5f,0.5f);
			camera2.camera.rect = new Rect(var2, 0.5f,0.5f,0.5f);
			var1 = var1 + varhizi;
			var2 = var2 - varhizi;
		}
		if (moving && changeDirection == "lowerswap"){
			camera3.camera.rect = new Rect(var1, 0,0.5f,0.5f);
			camera4.camera.rect = new Rect(var2, 0,0.5f,0.5f);
			var1 = var1 + varhizi;
			var2 = var2 - varhizi;
		}
		if (moving && changeDirection == "leftswap"){
			// Column slide: camera3 rises from y 0 to 0.5 while camera1 drops from 0.5 to 0.
			camera3.camera.rect = new Rect(0, var1,0.5f,0.5f);
			camera1.camera.rect = new Rect(0, var2,0.5f,0.5f);
			var1 = var1 + varhizi;
			var2 = var2 - varhizi;
		}
		if (moving && changeDirection == "rightswap"){
			camera4.camera.rect = new Rect(0.5f, var1,0.5f,0.5f);
			camera2.camera.rect = new Rect(0.5f, var2,0.5f,0.5f);
			var1 = var1 + varhizi;
			var2 = var2 - varhizi;
		}
		if (moving && changeDirection == "14swap")
		{
			// Diagonal: camera1 goes from (0, 0.5) to (0.5, 0), and camera4 goes the other way on
			// var4 and var3. var1 and var2 still drive the end check.
			camera1.camera.rect = new Rect(var1, var2,0.5f,0.5f);
			camera4.camera.rect = new Rect(var4, var3,0.5f,0.5f);
			var1 = var1 + varhizi;
			var2 = var2 - varhizi;
			var3 = var3 + varhizi;
			var4 = var4 - varhizi;
		}
		
		if (moving && changeDirection == "23swap")
		{
			camera2.camera.rect = new Rect(var4, var2,0.5f,0.5f);
			camera3.camera.rect = new Rect(var1, var3,0.5f,0.5f);
			var1 = var1 + varhizi;
			var2 = var2 - varhizi;
			var3 = var3 + varhizi;
			var4 = var4 - varhizi;
		}
		
		if (moving && changeDirection == "doubleHor")
		{
			// Both rows slide at once.
			camera1.camera.rect = new Rect(var1, 0.5f,0.5f,0.5f);
			camera2.camera.rect = new Rect(var2, 0.5f,0.5f,0.5f);
			camera3.camera.rect = new Rect(var1, 0,0.5f,0.5f);
			camera4.camera.rect = new Rect(var2, 0,0.5f,0.5f);
			var1 = var1 + varhizi;
			var2 = var2 - varhizi;
		}
		
		if (moving && changeDirection == "doubleVer")
		{
			// Both columns at once: cameras 3 and 4 rise while 1 and 2 drop.
			camera4.camera.rect = new Rect(0.5f, var1,0.5f,0.5f);
			camera2.camera.rect = new Rect(0.5f, var2,0.5f,0.5f);
			camera1.camera.rect = new Rect(0, var2,0.5f,0.5f);
			camera3.camera.rect = new Rect(0, var1,0.5f,0.5f);
			var1 = var1 + varhizi;
			var2 = var2 - varhizi;
		}
		
		// With rotartis 3, thirty frames add 90 degrees. The 31st frame makes rotateVar 93 and
		// skips the turn, and from then on the guard keeps this block idle although moving stays
		// true.
		if (moving && changeDirection == "2cw" && rotateVar <= 90)
		{
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				camera2.transform.Rotate(new Vector3(0, 0, 1), rotartis);
				}
		}
		
		if (moving && changeDirection == "1cw" && rotateVar <= 90)
		{
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				camera1.transform.Rotate(new Vector3(0, 0, 1), rotartis);
				}
		}
		
		if (moving && changeDirection == "3cw" && rotateVar <= 90)
		{
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				camera3.transform.Rotate(new Vector3(0, 0, 1), rotartis);
				}
		}
		
		if (moving && changeDirection == "4cw" && rotateVar <= 90)
		{
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				camera4.transform.Rotate(new Vector3(0, 0, 1), rotartis);
				}
		}
		
		if (moving && changeDirection == "2ccw" && rotateVar <= 90)
		{
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				// Same count as the cw cases, with the angle negated.
				camera2.transform.Rotate(new Vector3(0, 0, 1), -rotartis);
				}
		}
		
		if (moving && changeDirection == "1ccw" && rotateVar <= 90)
		{
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				camera1.transform.Rotate(new Vector3(0, 0, 1), -rotartis);
				}
		}
		
		if (moving && changeDirection == "3ccw" && rotateVar <= 90)
		{
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				camera3.transform.Rotate(new Vector3(0, 0, 1), -rotartis);
				}
		}
		
		if (moving && changeDirection == "4ccw" && rotateVar <= 90)
		{
			rotateVar = rotateVar + rotartis;
			
			if (rotateVar <= 90){
				camera4.transform.Rotate(new Vector3(0, 0, 1), -rotartis);
				}
		}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
	Debug.Log(other.name);
		// Other colliders are only logged and leave this trigger armed.
		if (other.name == "heroTrigger")
		{
			// Camera Blocking Business Line
			if (!doubled)
			{
				if (transform.name == "Trigger_doubleVer")
				{ 
					changeDirection = "doubleVer";
					moving = true;
					doubled = true;
					crossswapped = true;
				}
				else if (transform.name == "Trigger_doubleHor")
				{ 
					changeDirection = "doubleHor";
					moving = true;
					doubled = true;
					crossswapped = true;
				}
			}
			
			if (!crossswapped)
			{
				// Diagonal swaps are refused after any row or column swap. They set neither of
				// those flags, so row and column swaps remain possible afterwards.
				if (!onefourswapped && !horizontalswapped && !verticalswapped && transform.name == "Trigger_14swap")
				{
					changeDirection = "14swap";
					moving = true;
					onefourswapped = true;
					doubled = true;
				}
				
				if (!twothreeswapped && !horizontalswapped && !verticalswapped && transform.name == "Trigger_23swap")
				{
					changeDirection = "23swap";
					moving = true;
					twothreeswapped = true;
					doubled = true;
				}
			}
			
			if (!horizontalswapped)
			{
				// Column swaps set verticalswapped, which later blocks the row and diagonal swaps.
				if (transform.name == "Trigger_leftswap" && !leftswapped && !crossswapped)
				{
					changeDirection = "leftswap";
					moving = true;
					leftswapped = true;
					verticalswapped = true;
					doubled = true;
				}
	
				if (transform.name == "Trigger_rightswap" && !rightswapped && !crossswapped)
				{
					changeDirection = "rightswap";
					moving = true;
					rightswapped = true;
					verticalswapped = true;
					doubled = true;
				}
			}
			
			if (!verticalswapped)
			{
				// Row swaps set horizontalswapped, which later blocks the column and diagonal
				// swaps.
				if (transform.name == "Trigger_upperswap" && !upperswapped && !crossswapped)
				{
					changeDirection = "upperswap";
					moving = true;
					upperswapped = true;
					horizontalswapped = true;
					doubled = true;
				}
	
				if (transform.name == "Trigger_lowerswap" && !lowerswapped && !crossswapped)
				{
					changeDirection = "lowerswap";
					moving = true;
					lowerswapped = true;
					horizontalswapped = true;
					doubled = true;
				}
			}
			
			// Rotatin' Around Business Line
			if (transform.name == "Trigger_1cw")
			{
				rotateVar = 0;
				changeDirection = "1cw";
				moving = true;
				doubled = true;
			}
			
			if (transform.name == "Trigger_2cw")
			{
				rotateVar = 0;
				changeDirection = "2cw";
				moving = true;
				doubled = true;
			}
			
			if (transform.name == "Trigger_3cw")
			{
				rotateVar = 0;
				changeDirection = "3cw";
				moving = true;
				doubled = true;
			}
			
			if (transform.name == "Trigger_4cw")
			{
				rotateVar = 0;
				changeDirection = "4cw";
				moving = true;
				doubled = true;
			}
			
			if (transform.name == "Trigger_1ccw")
			{
				rotateVar = 0;
				changeDirection = "1ccw";
				moving = true;
				doubled = true;
			}
			
			if (transform.name == "Trigger_2ccw")
			{
				rotateVar = 0;
				changeDirection = "2ccw";
				moving = true;
				doubled = true;
			}
			
			if (transform.name == "Trigger_3ccw")
			{
				rotateVar = 0;
				changeDirection = "3ccw";
				moving = true;
				doubled = true;
			}
			
			if (transform.name == "Trigger_4ccw")
			{
				rotateVar = 0;
				changeDirection = "4ccw";
				moving = true;
				doubled = true;
			}
			
			// After the hero's first entry the trigger is spent, even when its name matched
			// nothing or the flags refused its swap.
			transform.gameObject.collider2D.enabled = false;
		}
	}
}
