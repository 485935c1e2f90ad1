/*
 * Every frame, turns this object to face Target whenever one is assigned.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour
{
    public Transform Target;

    void Start ()
    {
        
    }
	
    void Update ()
    {
        if (null != Target)
        {
            transform.LookAt(Target);
        }
    }
}
