using UnityEngine;
using System.Collections;

/// <summary>
/// One zombie under the Smash holder (named by type and its child index, e.g. ZombiObican5). When
/// hit it can no longer be hit, shrinks away and is switched off, ready to be sent out again.
/// </summary>
public class kretanjeZombija : MonoBehaviour {

	private bool pogodjen = false;

	public void KlikNaZombija(string ime){
		if(pogodjen)
			return;
		pogodjen = true;
		Debug.Log("Pogodjen " + ime);
		if(GetComponent<Collider>() != null){
			GetComponent<Collider>().enabled = false;
		}
		StartCoroutine(Nestani());
	}

	IEnumerator Nestani(){
		Vector3 pocetnaVelicina = transform.localScale;
		float trajanje = 0.3f;
		for(float t = 0; t < trajanje; t += Time.deltaTime){
			transform.localScale = pocetnaVelicina * (1f - t / trajanje);
			yield return null;
		}
		gameObject.SetActive(false);
		transform.localScale = pocetnaVelicina;
		if(GetComponent<Collider>() != null){
			GetComponent<Collider>().enabled = true;
		}
		pogodjen = false;
	}
}
