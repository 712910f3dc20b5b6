/*
 * Runs one round of catching: krpelji is a pool of Transforms, and each one carries a Krpelj
 * component, a BoxCollider and a first child whose animations play. When the round is enabled it
 * resets every entry and activates one at random, or four once the first run is over. Each catch
 * reported by Krpelj.KlikNaKrpelja passes through BrojUhvacenihKrpelja, which counts it and
 * activates one or more replacements. From 15 catches on it adds none, and once no entry is active
 * it resets everything and calls KrpeljiEkran.KrajIgreKrpelji.
 */
using UnityEngine;
using System.Collections;

public class KontrolaKrpelja : MonoBehaviour {
	public TextMesh brojUnistenihText;
	public KrpeljiEkran krpeljGlavni;
	public Transform[] krpelji;
	public Transform rukaTut;
	private int brojUhvacenih = 0;
	/// <summary>
	/// Set at catch 5 and cleared at catch 9, so those two steps take turns; OnEnable leaves it as
	/// it was.
	/// </summary>
	private bool podesio = false;

	void OnEnable() {
		brojUhvacenih=0;
		PodesiKrpelje();
		// The tutorial hand is attached to the first active entry in array order and stays until
		// ZavrsenTutorijal stores the key.
		if (!PlayerPrefs.HasKey("tutoijalKrpelji")) {
			for (int i=0; i<krpelji.Length; i++) {
				if (krpelji[i].gameObject.activeSelf) {
					rukaTut.parent=krpelji[i].transform;
					rukaTut.localPosition=Vector3.zero;
					rukaTut.gameObject.SetActive(true);
					break;
				}
			}
		}
	}
	
	public void ZavrsenTutorijal() {
		PlayerPrefs.SetString("tutoijalKrpelji","sss");
		rukaTut.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Only hides the entries; their flags and colliders are reset by PodesiKrpelje on the next
	/// enable.
	/// </summary>
	void OnDisable() {
		for (int i=0;i<krpelji.Length;i++) {
			krpelji[i].gameObject.SetActive(false);
		}
	}
	
	public int VratiBrojUhvacenihKrpelja() {
		return brojUhvacenih;
	}
	
	public void BrojUhvacenihKrpelja() {
		brojUhvacenih++;
		// The first catch ever also activates three extra entries, on top of the branch below.
		if (!PlayerPrefs.HasKey("krpeljiPrviPut")) {
			PlayerPrefs.SetString("krpeljiPrviPut","sss");
			UpaliKrpelje();
			UpaliKrpelje();
			UpaliKrpelje();
		}
		// From 15 catches on no replacements come, and the check restarts by name, so only the one
		// 0.5 s after the latest catch runs.
		if (brojUhvacenih>=15) {
			StopCoroutine("ProveriKraj");
			StartCoroutine("ProveriKraj");
		} else if (brojUhvacenih==5 && !podesio) {
			podesio=true;
			UpaliKrpelje();
		} else if (brojUhvacenih==9 && podesio) {
			podesio=false;
			UpaliKrpelje();
			UpaliKrpelje();
		} else if (brojUhvacenih==12 && podesio) {
			podesio=false;
			UpaliKrpelje();
			UpaliKrpelje();
		} else
			UpaliKrpelje();
		
	}
	
	public void PodesiKrpelje() {
		for (int i=0;i<krpelji.Length;i++) {
			// Puts the animated child back at its origin and marks the entry inactive with clicks
			// off, so UpaliKrpelje may choose it.
			krpelji[i].GetChild(0).localPosition=new Vector3(0,0,0);
			krpelji[i].GetComponent<Krpelj>().aktivanKrpelj=false;
			krpelji[i].GetComponent<BoxCollider>().enabled=false;
		}
		if (!PlayerPrefs.HasKey("krpeljiPrviPut"))  {
			UpaliKrpelje();
		} else {
			UpaliKrpelje();
			UpaliKrpelje();
			UpaliKrpelje();
			UpaliKrpelje();
		}
		
	}
	
	/// <summary>
	/// Collects the entries whose flag is clear, then activates one of them at random by playing
	/// its rise and idle animations and enabling its collider.
	/// </summary>
	public void UpaliKrpelje() {
		int brojDostupnih=0;
		for (int i=0;i<krpelji.Length;i++) {
			if (!krpelji[i].GetComponent<Krpelj>().VratiDaLiJeAktivan()) {
				brojDostupnih++;
		}}
		Transform[] DostupniKrpelji=new Transform[brojDostupnih];
		brojDostupnih=0;
		for (int i=0;i<krpelji.Length;i++) {
			if (!krpelji[i].GetComponent<Krpelj>().VratiDaLiJeAktivan()) {
				DostupniKrpelji[brojDostupnih]=krpelji[i];
				brojDostupnih++;
			}
		}
		// The int overload leaves out the maximum, so with 20 free entries Random.Range(0,20)
		// returns 0 to 19.
		int random=Random.Range(0,DostupniKrpelji.Length);
		DostupniKrpelji[random].gameObject.SetActive(true);
		DostupniKrpelji[random].GetChild(0).localScale=new Vector3(0.3956001f,0.3956001f,0.3956001f);
		DostupniKrpelji[random].GetChild(0).GetComponent<Animation>().Play("KrpeljNaGore");
		DostupniKrpelji[random].GetChild(0).GetChild(0).GetComponent<Animation>().Play("IdleKrpelj");
		DostupniKrpelji[random].GetComponent<BoxCollider>().enabled=true;
		// Marking the entry active keeps the next call from choosing it again.
		DostupniKrpelji[random].GetComponent<Krpelj>().PodesiDaJeKrpeljAktivan();
		}
	
	IEnumerator ProveriKraj() {
		yield return new WaitForSeconds(0.5f);
		ProveriKrajSad();
		}
	
	void ProveriKrajSad() {
		int bkrpelja=0;
		for (int i=0;i<krpelji.Length;i++) {
			if (krpelji[i].GetComponent<Krpelj>().VratiDaLiJeAktivan()) {
				bkrpelja++;
		}}
		Debug.Log("Broj OStalih Krpelja: "+bkrpelja);
		// The round ends only once no entry is active, so the ones still left must be caught
		// first.
		if (bkrpelja==0) {
				UgasiSveKrpelje();
		}
	}
	
	void UgasiSveKrpelje() {
		brojUhvacenih=0;
		for (int i=0;i<krpelji.Length;i++) {
			krpelji[i].gameObject.SetActive(false);
			krpelji[i].GetChild(0).GetComponent<Animation>().Play("KrpeljNaDole");
			krpelji[i].GetComponent<BoxCollider>().enabled=false;
		}
		krpeljGlavni.KrajIgreKrpelji();
	}
}
