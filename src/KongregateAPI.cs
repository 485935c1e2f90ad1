using UnityEngine;

/// <summary>
/// On the "KongAPI" object: hands statistics to the hosting page's Kongregate API.
/// </summary>
public class KongregateAPI : MonoBehaviour {

	public void Submit(string statName, int value) {
		Application.ExternalCall("kongregate.stats.submit", statName, value);
	}
}
