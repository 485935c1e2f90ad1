using UnityEngine;

/// <summary>
/// Keeps the main camera over the player. Remover disables it when the player falls in.
/// </summary>
public class CameraFollow : MonoBehaviour {

	Transform player;

	void Awake() {
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void LateUpdate() {
		transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
	}
}
