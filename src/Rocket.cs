/*
 * A projectile that removes itself after two seconds or on first trigger contact with anything but
 * the Player. It hurts an Enemy, detonates a BombPickup, and spawns a randomly rotated explosion
 * for enemies and other hits.
 */
using UnityEngine;

public class Rocket : MonoBehaviour
{
    public GameObject explosion;

    private void Start()
    {
        Destroy(this.gameObject, 2f);
    }

    private void OnExplode()
    {
        Quaternion rot = Quaternion.Euler(0.0f, 0.0f, Random.Range(0.0f, 360f));
        Instantiate(this.explosion, this.transform.position, rot);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Enemy")
        {
            col.gameObject.GetComponent<Enemy>().Hurt();
            this.OnExplode();
            Destroy(this.gameObject);
        }
        else if (col.tag == "BombPickup")
        {
            col.gameObject.GetComponent<Bomb>().Explode();
            // Destroying the root removes the pickup together with its parent objects.
            Destroy(col.transform.root.gameObject);
            Destroy(this.gameObject);
        }
        else
        {
            if (col.gameObject.tag == "Player")
                return;
            this.OnExplode();
            Destroy(this.gameObject);
        }
    }
}
