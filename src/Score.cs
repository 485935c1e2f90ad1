/*
 * Shows the score every frame. Whenever the value changes, it starts the player's Taunt coroutine,
 * which runs on the player object.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public int score;
    private PlayerControl playerControl;
    private int previousScore;

    private void Awake()
    {
        this.playerControl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
    }

    private void Update()
    {
        this.guiText.text = "Score: " + this.score;
        if (this.previousScore != this.score)
            this.playerControl.StartCoroutine(this.playerControl.Taunt());
        this.previousScore = this.score;
    }
}
