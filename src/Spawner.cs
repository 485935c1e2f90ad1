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
        // The integer overload excludes the maximum: a whole 3 to 8 seconds.
        this.spawnTime = Random.Range(3, 9);
        yield return (object) new WaitForSeconds(this.spawnTime);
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
        // Spawns at x from -15 to 9, high above the level. The spawner is destroyed afterwards, so
        // each spawner drops one rock.
        Vector3 position = new Vector3((float) Random.Range(-15, 10), 24f, 3f);
        Rigidbody rigidbody = Instantiate((UnityEngine.Object) this.dusentas, position, Quaternion.identity) as Rigidbody;
        Destroy((UnityEngine.Object) this.gameObject);
    }

    private void Update()
    {
        if (!this.tasvar)
            return;
        this.timer += Time.deltaTime;
        // The sound plays once, 1.3 s after start, which is always before the rock appears at 3 s
        // or later.
        if ((double) this.timer < 1.29999995231628)
            return;
        this.SesCikar();
        this.tasvar = false;
        this.timer = 0.0f;
    }
}
