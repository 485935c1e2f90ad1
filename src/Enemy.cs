using UnityEngine;

/// <summary>
/// An enemy that a rocket hurts; it is destroyed when no hit points are left.
/// </summary>
public class Enemy : MonoBehaviour {

	public int HP = 2;

	public void Hurt() {
		HP--;
		if (HP <= 0) {
			Destroy(gameObject);
		}
	}
}
