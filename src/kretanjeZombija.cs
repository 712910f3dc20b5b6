using UnityEngine;
using System.Collections;

/// <summary>
/// One zombie under the Smash holder (named by type and its child index, e.g. ZombiObican5). While
/// active it walks down the screen, a ZombiCikCak zigzagging as it goes; one that gets past the bottom
/// of the view unhit is switched off and counts a miss, except the must-pass ZombiPropus. When hit it
/// can no longer be hit, shrinks away and is switched off, ready to be sent out again.
/// </summary>
public class kretanjeZombija : MonoBehaviour {

	public float brzina = 2f;
	private bool pogodjen = false;
	private float vreme = 0f;

	void Update(){
		if(pogodjen)
			return;
		// Time.deltaTime is 0 while the game is paused, so the zombie holds still.
		vreme += Time.deltaTime;
		float pomeraj = name.Contains("ZombiCikCak") ? Mathf.Cos(vreme * 4f) * 2f * Time.deltaTime : 0f;
		transform.Translate(pomeraj, -brzina * Time.deltaTime, 0f);
		if(Camera.main.WorldToScreenPoint(transform.position).y < 0){
			gameObject.SetActive(false);
			if(!name.Contains("ZombiPropus") && GameObject.Find("GlavnaKontrola") != null){
				GameObject.Find("GlavnaKontrola").GetComponent<glavnaKontrola>().PodesiBrojPromasaja();
			}
		}
	}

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
