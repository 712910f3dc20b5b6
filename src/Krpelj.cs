/*
 * Controls one entry: it hides itself after a random 2–6 s, or 0.4 s after it is clicked. When it
 * hides by timeout it asks the KontrolaKrpelja on its grandparent for a replacement.
 */
using UnityEngine;
using System.Collections;

public class Krpelj : MonoBehaviour {
	public bool aktivanKrpelj;

	public void KlikNaKrpelja() {
		gameObject.transform.GetComponent<BoxCollider>().enabled=false;
		// Stops the timeout and idle animations so the click animation can play clean.
		gameObject.transform.GetChild(0).GetComponent<Animation>().Stop("KrpeljNaDole");
		gameObject.transform.GetChild(0).GetChild(0).GetComponent<Animation>().Stop("IdleKrpelj");
		gameObject.transform.GetChild(0).GetComponent<Animation>().Play("KlikNaKrpelja");
		gameObject.transform.parent.parent.GetComponent<KontrolaKrpelja>().BrojUhvacenihKrpelja();
		// The timeout coroutines were started by name, so they have to be stopped by name, or the
		// entry would also hide itself and ask for a replacement.
		StopCoroutine("UgasiKrpljeAuto");
		StopCoroutine("UgasiKrpelja");
		StartCoroutine("UgasiKrpljeaKlik");
	}
	
	public void PodesiDaJeKrpeljAktivan() {
		aktivanKrpelj=true;
		}
	
	public bool VratiDaLiJeAktivan() {
		return aktivanKrpelj;
		}
	
	void OnEnable() {
		// The first activation ever sets no timer, so that entry stays until it is clicked.
		if (!PlayerPrefs.HasKey("prviPutKrpelj")) {
			PlayerPrefs.SetString("prviPutKrpelj","sss");
			return;
		}
		float vreme=Random.Range(2f,6f);
		int brojucKrpelj=gameObject.transform.parent.parent.GetComponent<KontrolaKrpelja>().VratiBrojUhvacenihKrpelja();
		// From 15 catches on, entries get no timer and stay until they are caught.
		if (brojucKrpelj<15) {
		StartCoroutine("UgasiKrpelja",vreme);
		}

	}
	
	IEnumerator UgasiKrpelja(float time) {
		yield return new WaitForSeconds(time);
		gameObject.transform.GetChild(0).GetComponent<Animation>().Play("KrpeljNaDole");
		StartCoroutine("UgasiKrpljeAuto");
		}
	
	IEnumerator UgasiKrpljeaKlik() {
		yield return new WaitForSeconds(0.4f);
		aktivanKrpelj=false;
		gameObject.SetActive(false);	
	}
		
	
	/// <summary>
	/// The flag is cleared after UpaliKrpelje, so the replacement is always taken from the other
	/// entries.
	/// </summary>
	IEnumerator UgasiKrpljeAuto() {
		yield return new WaitForSeconds(0.6f);
		gameObject.transform.GetComponent<BoxCollider>().enabled=false;
		gameObject.SetActive(false);
		gameObject.transform.parent.parent.GetComponent<KontrolaKrpelja>().UpaliKrpelje();
		aktivanKrpelj=false;
		}
}
