using UnityEngine;
using System.Collections;

/// <summary>
/// One zombie under the Smash holder (named by type and its child index, e.g. ZombiObican5). While
/// active it walks down the screen, a ZombiCikCak zigzagging as it goes; one that gets past the bottom
/// of the view unhit counts a miss, except the must-pass ZombiPropus. When hit it can no longer be hit
/// and shrinks away. A zombie that is done goes back to the end of the queue and comes again in turn.
/// </summary>
public class kretanjeZombija : MonoBehaviour {

	public float brzina = 2f;
	public float razmak = 0.8f;
	private bool pogodjen = false;
	private float vreme = 0f;
	private float traka;

	void Start(){
		traka = transform.position.x;
	}

	void Update(){
		if(pogodjen)
			return;
		// Time.deltaTime is 0 while the game is paused, so the zombie holds still.
		vreme += Time.deltaTime;
		float pomeraj = name.Contains("ZombiCikCak") ? Mathf.Cos(vreme * 4f) * 2f * Time.deltaTime : 0f;
		transform.Translate(pomeraj, -brzina * Time.deltaTime, 0f);
		if(Camera.main.WorldToScreenPoint(transform.position).y < 0){
			if(!name.Contains("ZombiPropus") && GameObject.Find("GlavnaKontrola") != null){
				GameObject.Find("GlavnaKontrola").GetComponent<glavnaKontrola>().PodesiBrojPromasaja();
			}
			NaKrajReda();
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
		NaKrajReda();
		transform.localScale = pocetnaVelicina;
		if(GetComponent<Collider>() != null){
			GetComponent<Collider>().enabled = true;
		}
		pogodjen = false;
	}

	/// <summary>Puts the zombie in its lane, one spacing above the last one queued above the view.</summary>
	void NaKrajReda(){
		float vrh = transform.position.y;
		for(int i = 0; i < transform.parent.childCount; i++){
			vrh = Mathf.Max(vrh, transform.parent.GetChild(i).position.y);
		}
		transform.position = new Vector3(traka, vrh + razmak, transform.position.z);
		vreme = 0f;
	}
}
