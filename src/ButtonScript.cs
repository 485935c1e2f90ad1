using UnityEngine;

/// <summary>
/// A level button "Bolum Butonu n" on the level select. Level n is scene n + 1. LevelLockUnlock
/// disables the script on locked levels, and a disabled button ignores clicks.
/// </summary>
public class ButtonScript : MonoBehaviour {

	void OnMouseUpAsButton() {
		if (enabled) {
			Application.LoadLevel(int.Parse(name.Substring("Bolum Butonu ".Length)) + 1);
		}
	}
}
