/*
 * When a collider whose name contains "Veliki" enters this trigger, turns on Efekat, sends Poginuo
 * to Kontrola and PustiEff with this position to PustiEfekat, then deactivates itself.
 */
using UnityEngine;

public class TriggerMali : MonoBehaviour {

	public GameObject Efekat;

	void OnTriggerEnter(Collider other)		// Slanje poruke da je objekat pogodjen/ubijen
	{
		if (other.name.Contains("Veliki")) {
			Efekat.SetActive(true);
			GameObject.Find("Kontrola").SendMessage("Poginuo");
			GameObject.Find("PustiEfekat").SendMessage("PustiEff",this.transform.position);
			this.gameObject.SetActive(false);
		}
	}
}
