/*
 * Drop shadow for another GUIText. It is placed once slightly below it and one unit nearer in z,
 * then copies its text every frame.
 */
using UnityEngine;

public class ScoreShadow : MonoBehaviour
{
    public GameObject guiCopy;

    private void Awake()
    {
        this.transform.position = new Vector3(this.guiCopy.transform.position.x, this.guiCopy.transform.position.y - 0.005f, this.guiCopy.transform.position.z - 1f);
    }

    private void Update()
    {
        this.guiText.text = this.guiCopy.guiText.text;
    }
}
