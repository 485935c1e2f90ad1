/*
 * Announces and then drops a falling object. About 1.3 seconds after start it plays one random
 * clip. After a random 3 to 8 whole seconds it spawns dusentas and destroys itself.
 */
using System.Collections;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public float spawnTime;
    public AudioClip[] dusentasClips;
    public GameObject dusentas;
    private float timer;
    private bool tasvar = true;

    private IEnumerator Start()
    {
        // Integer Random.Range excludes the upper bound, so the wait is 3 to 8 seconds, which
        // always comes after the 1.3 s sound.
        this.spawnTime = Random.Range(3, 9);
        yield return new WaitForSeconds(this.spawnTime);
        this.KillSelf();
    }

    private void SesCikar()
    {
        int index = Random.Range(0, this.dusentasClips.Length);
        AudioSource.PlayClipAtPoint(this.dusentasClips[index], this.transform.position);
    }

    private void KillSelf()
    {
        this.timer = 0.0f;
        this.tasvar = false;
        // The spawn x is an integer from -15 to 9, at a fixed height of 24.
        Vector3 position = new Vector3(Random.Range(-15, 10), 24f, 3f);
        Instantiate(this.dusentas, position, Quaternion.identity);
        Destroy(this.gameObject);
    }

    private void Update()
    {
        // tasvar lets the sound play only once; after that the timer stops counting.
        if (!this.tasvar)
            return;
        this.timer += Time.deltaTime;
        if (this.timer < 1.3f)
            return;
        this.SesCikar();
        this.tasvar = false;
        this.timer = 0.0f;
    }
}
