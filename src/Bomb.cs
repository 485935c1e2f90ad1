using UnityEngine;

/// <summary>
/// A bomb pickup. Explode leaves the explosion where the bomb is; Rocket removes the pickup.
/// </summary>
public class Bomb : MonoBehaviour {

	public GameObject explosion;

	public void Explode() {
		Instantiate(explosion, transform.position, Quaternion.identity);
	}
}
