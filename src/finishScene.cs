/*
 * Once the hero's PlayerControl reports finished, widens one camera's viewport each physics step
 * from a quarter of the screen toward full screen. var1 is the offset, shrinking by speed, while
 * var2 and var3, width and height, grow by it; growth stops when var1 reaches zero and var2
 * reaches one.
 */
using UnityEngine;

public class finishScene : MonoBehaviour {
	public GameObject camera1;
	public GameObject camera2;
    public GameObject camera3;
    public GameObject camera4;
    public bool zooming;
	public float speed;
	public float var1;
	public float var2;
    public float var3;
    public float var4;
    public bool finished;
    public int finishingcam;
    public int hangiCamera;
	
	// Use this for initialization
	void Start () {
		camera1 = GameObject.Find("Camera");
		camera2 = GameObject.Find("Camera2");
        camera3 = GameObject.Find("Camera3");
        camera4 = GameObject.Find("Camera4");
		speed = 0.02f;
		var1 = 0.5f;
		var2 = 0.5f;
        var3 = 0.5f;
		zooming = true;
	}
	
	void FixedUpdate () {
        finished = GameObject.Find("hero").GetComponent<PlayerControl>().finished;
        // Re-armed every step, so zooming is false only on steps where the end test below holds.
        zooming = true; 
		if(var1<=0 && var2>=1)
		{
			zooming = false;
		}
		if(zooming && finished)
		{
            // The rect is set before stepping, so each step shows last step's values; a
            // hangiCamera outside 1 to 3 changes nothing.
            switch (hangiCamera)
            {
                case 1:
                    camera1.camera.rect = new Rect(0f, var1, var2, var3);
                    var1 = var1 - speed;
                    var2 = var2 + speed;
                    var3 = var3 + speed;
                    break;
                case 2:
                    camera2.camera.rect = new Rect(var1, 0f, var2, var3);
                    var1 = var1 - speed;
                    var2 = var2 + speed;
                    var3 = var3 + speed;
                    break;
                case 3:
                    camera3.camera.rect = new Rect(var1, 0f, var2, var3);
                    var1 = var1 - speed;
                    var2 = var2 + speed;
                    var3 = var3 + speed;
                    break;
            }
		}
	}
}
