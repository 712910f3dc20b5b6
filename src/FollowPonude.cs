/*
 * Shows a dialog of reward offers. A tapped, unclaimed offer with Konstante.ImaNet set sends a
 * command to the Komunikacija object, stores its ponuda key in PlayerPrefs and credits coins or
 * diamonds as Konstante.KoinPonuda chooses. OnEnable writes the values, picks a target height from
 * the open-offer count and starts an animation that FixedUpdate advances, width first and then
 * height. PodesiPonude packs the open offers into holders or, with none left, closes the dialogs
 * and opens the matching shop; returning to the app reruns it.
 */
using UnityEngine;
using System.Collections;
using Malee;
using UnityEngine.UI;

public class FollowPonude : MonoBehaviour {

	/// <summary>
	/// One offer row. RedniBroj links it to sveponude[RedniBroj] and to the PlayerPrefs key ponuda
	/// plus that number, so it must match the key the click branch for ime_Elementa writes; for
	/// example, the LikeCompanyDugme row needs RedniBroj 0.
	/// </summary>
	[System.Serializable]
	public class Sorter {
		
		public string ime_Elementa;
		
		public int RedniBroj;
		public int vrednostNovcici;
		public int vrednostDijmanti;
		public UnityEngine.UI.Text vrednostTXT;
		public UnityEngine.UI.Text vrednostIzaTXT;
		public GameObject icoCoin;
		public GameObject icoDijamant;
		/// <summary>
		/// Whether this key exists in PlayerPrefs, checked by ProveriInstaliraneApp, sets
		/// imaAppInstaliranu; a row counts as open only if that flag is true and its ponuda key is
		/// absent.
		/// </summary>
		public string kljucZaApp;
		public bool imaAppInstaliranu;
		
	}
	
	[System.Serializable]
	public class SorterFinal : ReorderableArray<Sorter>
	{
		
	}



	
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public CoinsKontroler kontrolaNovcica;
	public ShopZaCoinsEkran shopCoins;
	public ShopZaDijmanteEkran shopDijam;


	public GameObject podesavanjeEkran;


	public Animator animator;
	public AnimationClip[] clips;

	/// <summary>
	/// Set once the close coroutine starts, so repeated Escape or x taps cannot start a second
	/// close, and the opening animation stops setting openDijalog.
	/// </summary>
	private bool blokirajKlik;

	public ScrollRect rectScroll;

	/// <summary>
	/// Animation phases: the width phase runs first and hands over to the height phase; both false
	/// means the dialog is at rest.
	/// </summary>
	private bool animirajSirinu;
	private bool animirajVisinu;

	private float timerSirina;
	private float timerVisina;

	private float minSirina;
	private float minVisina;
	
	private float sirina;
	private float visina;

	/// <summary>
	/// Set when an offer link is launched, and cleared one at a time in OnApplicationPause.
	/// </summary>
	private bool poceoFBCompanyLike;
	private bool poceoFKPageLike;
	private bool poceoFollowTwitter;
	private bool poceoFollowVK;
	private bool poceoFollowViber;
	private bool poceoFollowYouTube;
	private bool pauza;




	public Transform root;
	/// <summary>
	/// sveponude is indexed by RedniBroj; holderiZaPonude needs at least sorter.Length slots, which
	/// PodesiPonude positions as rows.
	/// </summary>
	public Transform[] sveponude;
	public Transform[] holderiZaPonude;



	[Reorderable]
	public SorterFinal sorter;




	/// <summary>
	/// Animation speed is 2 while opening and 4 while closing, so a width phase takes 0.5 s or 0.25
	/// s.
	/// </summary>
	private float brzina = 2f;
	private float maxSirina = 4.05f;
	private float maxVisina = 2.75f;



	private int[] novici = new int[]{ 100 , 100 , 100 , 100 , 100 , 100 , 100 };
	private int[] dijamanti = new int[]{ 10 , 20 , 30 , 40 , 50 , 60 , 70  };







	private string pom = string.Empty;





	void Start () {
	
		pauza = true;
	}



	/// <summary>
	/// Every enable restarts the opening animation from zero size. PodesiMaxVisinu must set
	/// maxVisina before the height phase reads it.
	/// </summary>
	void OnEnable() {


		kojiZvuk.PustiZvuk(14);

		minSirina = 0f;
		minVisina = 0f;
		maxSirina = 4.05f;

		timerSirina = 0f;
		timerVisina = 0f;

		sirina = 0f;
		visina = 0f;

		brzina = 2f;



		PodesiKoineIliDijamantPonudu();



		blokirajKlik = false;



		//PODESI pocetni ekran
		podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(0f,0f);





		PodesiMaxVisinu();






		animirajSirinu = true;

		Konstante.dialogActive = true;


		// With no open offers, this closes all dialogs and opens a shop at once, so the dialog may
		// not stay up.
		PodesiPonude();


	}





	void ResetujStanja() {
		
		animator.SetBool("openDijalog",false);
		animator.SetBool("closeDijalog",false);


	}

	/// <summary>
	/// Does nothing further if blokirajKlik is already set. brzina is raised before that check, so
	/// even a repeated call speeds up a running animation.
	/// </summary>
	IEnumerator zatvoriDijalog() {

		brzina = 4f;
		if (!blokirajKlik) {
			blokirajKlik = true;
			ResetujStanja();
			animator.SetBool("closeDijalog",true);
			kojiZvuk.PustiZvuk(15);
			yield return new WaitForSeconds(clips[0].length/2f);

			// After a completed opening, minSirina is 4.05 and maxSirina is 0, so the restarted
			// width phase shrinks the width. The height then falls from the value vratiVisinu1
			// reports down to 0.
			minVisina = podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().vratiVisinu1();
			visina = minVisina;
			maxVisina = 0;

			animirajSirinu = true;

			yield return new WaitForSeconds(0.5f);

			shopCoins.PodesiCeneInnAppsDijamnti();
			shopDijam.PodesiCeneInnAppsDijamnti();

			kontrolaProtoka.UgasiSveDijaloge();
		}
	}


	

	/// <summary>
	/// The width phase lerps minSirina to maxSirina, then swaps them so the next width phase runs
	/// back toward 0; the height phase lerps minVisina to maxVisina. Each step pushes the size to
	/// PodesavanjeDijaloga2.
	/// </summary>
	void AnimacijaDijaloga() {
		
		if (animirajSirinu) {
			
			sirina = Mathf.Lerp(minSirina,maxSirina,timerSirina);
			timerSirina += brzina*Time.deltaTime;
			
			
			if (timerSirina > 1f) {
				timerSirina = 0f;
				minSirina = maxSirina;
				maxSirina = 0;
				animirajSirinu = false;
				animirajVisinu = true;
				podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina,visina);
			}
			podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina,visina);
			
		}
		else if (animirajVisinu) {
			
			visina = Mathf.Lerp(minVisina,maxVisina,timerVisina);

			int total = PrebrojAktivnePonude();
			if (total <= 0)  total = 1;
			// Height speed scales with sveponude.Length over the open count, so short lists finish
			// sooner. With 7 entries and 2 open, korekcija is 3.5 and at brzina 2 the phase lasts
			// about 1/7 s. A count of 0 is treated as 1 to avoid dividing by zero.
			float korekcija = (float)sveponude.Length/(float)total;

			timerVisina += brzina*korekcija*Time.deltaTime;
			
			
			if (timerVisina > 1f) {
				timerVisina = 0f;

				animirajSirinu = false;
				animirajVisinu = false;
				if (!blokirajKlik) animator.SetBool("openDijalog",true);
				podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina,visina);

			}
			podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina,visina);
			
		}
		
	}


	void OnDisable() {
		
		Konstante.dialogActive = false;
		
	}





	void Update() {
		

		
		//android back button
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Escape sends SkloniChartboost to the Komunikacija object when Konstante.Chartboost
			// is set, and closes the dialog only otherwise.
			if (Konstante.Chartboost) {
				if (GameObject.Find("Komunikacija")!=null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
				StartCoroutine("zatvoriDijalog");
			
		}		
		
		
		
		
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == temp) {
				
				KlikNa2DObjekat (temp);
				
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	







	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so the animation advances at
	/// the same rate regardless of frame rate.
	/// </summary>
	void FixedUpdate() {


		AnimacijaDijaloga();
	}






	//Event kad se klikne na bilo koji GUI element koji je u Hud Cameri
	void KlikNa2DObjekat(string imeObjekta) {
		
		//PustiZvuk KlikDugmeta(0)
		kojiZvuk.PustiZvuk(0);
		
		
		if (imeObjekta == "xDugmeFollowPonude") {
			
			StartCoroutine("zatvoriDijalog");
		}
		else if (imeObjekta == "LikeCompanyDugme" && !PlayerPrefs.HasKey("ponuda0")) {

			if (Konstante.ImaNet) {
				poceoFBCompanyLike = true;
				
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"CallFBLikeCompany");
				}
				
				// The key is written and the reward credited as soon as the link is launched, not
				// after the user returns. The amount comes from the row whose ime_Elementa equals
				// the button name.
				PlayerPrefs.SetString("ponuda0","sss");
				
				
				if (Konstante.KoinPonuda) kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else  kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta)); 
			}
			else {
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					// An offline tap only requests a toast; nothing is stored or credited, so the
					// offer stays claimable.
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"NemaNetToast");
				}
				
				
			}
		}
		else if (imeObjekta == "LikePageDugme" && !PlayerPrefs.HasKey("ponuda1")) {
			if (Konstante.ImaNet) {
				
				
				poceoFKPageLike = true;
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"CallFBLikePage");
				}
				
				PlayerPrefs.SetString("ponuda1","sss");
				
				
				if (Konstante.KoinPonuda) kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else  kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta)); 
			}
			else {
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"NemaNetToast");
				}
				
				
			} 
		}
		else if (imeObjekta == "FollowTwitterDugme" && !PlayerPrefs.HasKey("ponuda2")) {
			if (Konstante.ImaNet) {
			
				poceoFollowTwitter = true;
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"CallFollowOnTwitter");
				}
				
				PlayerPrefs.SetString("ponuda2","sss");
				
				
				if (Konstante.KoinPonuda) kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else  kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta)); 
			}
			else {
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"NemaNetToast");
				}
				
				
			} 
		}
		else if (imeObjekta == "FollowVKDugme" && !PlayerPrefs.HasKey("ponuda3")) {
			if (Konstante.ImaNet) {
				poceoFollowVK = true;
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"CallFollowVK");
				}
				
				PlayerPrefs.SetString("ponuda3","sss");
				
				
				if (Konstante.KoinPonuda) kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else  kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta)); 
			}
			else {
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"NemaNetToast");
				}
				
				
			} 
		}
		else if (imeObjekta == "FollowViberDugme" && !PlayerPrefs.HasKey("ponuda4")) {
			if (Konstante.ImaNet) {
				poceoFollowViber = true;
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"CallViberSubscribe");
				}
				
				PlayerPrefs.SetString("ponuda4","sss");
				
				
				if (Konstante.KoinPonuda) kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else  kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta)); 
			}
			else {
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"NemaNetToast");
				}
				
				
			} 
		}
		else if (imeObjekta == "FollowYouTubeDugme" && !PlayerPrefs.HasKey("ponuda5")) {
			if (Konstante.ImaNet) {
				poceoFollowYouTube = true;
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"CallSubscribeYoutube");
				}
				
				PlayerPrefs.SetString("ponuda5","sss");
				
				
				if (Konstante.KoinPonuda) kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else  kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta)); 
			}
			else {
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"NemaNetToast");
				}
				
				
			} 
		}
		else if (imeObjekta == "SubscribeDugme") {
			
			if (Konstante.ImaNet) {
			// Unlike the other offers, this one opens no link and sets no started flag; it pays
			// and refreshes the list at once.
			PlayerPrefs.SetString("ponuda6","sss");
			// The list is rebuilt right away at the new height. If no offers remain, PodesiPonude
			// closes the dialog and opens a shop before the reward below is credited.
			PodesiMaxVisinu();
			podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina,maxVisina);
			PodesiPonude();
			
			
			if (Konstante.KoinPonuda) kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
			else  kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta)); 
			
			}
			else {
				
				if (GameObject.Find("Komunikacija")!=null) {
					
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije",(object)"NemaNetToast");
				}
				
				
			}	
			
		}
		
		
		
		
	}









	/// <summary>
	/// On resume, clears only the first set started flag in chain order. It then recomputes the
	/// height, jumps the dialog straight to it and repacks the list, which may close the dialog
	/// when nothing is left.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (pauza) {
			if(!paused)
			{
				
				if (poceoFBCompanyLike) {
					
					poceoFBCompanyLike = false;
					
				}
				else if (poceoFKPageLike) {
					
					poceoFKPageLike = false;
					
				}
				else if (poceoFollowTwitter) {
					poceoFollowTwitter = false;
					
					
				}
				else if (poceoFollowVK) {
					poceoFollowVK = false;
					
					
				}
				else if (poceoFollowViber) {
					poceoFollowViber = false;
					
					
				}
				else if (poceoFollowYouTube) {
					poceoFollowYouTube = false;
					
					
				}
				PodesiMaxVisinu();
				podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina,maxVisina);

				PodesiPonude();
				
			}
		}
	}








	void OdParentujSve() {
		
		for (int i = 0; i < sveponude.Length; i++) {
			
			sveponude[i].parent = root.transform;
			sveponude[i].gameObject.SetActive(false);
		}
		
	}


	/// <summary>
	/// Counts the sorter rows that have no ponuda key and whose imaAppInstaliranu is true.
	/// </summary>
	int PrebrojAktivnePonude() {
		
		int br = 0;
		
		for (int i = 0; i < sorter.Length; i++) {
			
			int red = sorter[i].RedniBroj;
			if (!PlayerPrefs.HasKey("ponuda"+red)) if (sorter[i].imaAppInstaliranu) br++;
			
		}
		
		return br;
		
	}


	/// <summary>
	/// Maps the open count to a target height: 6 or more gives 2.75, 5 gives 2, 4 gives 1.37, and
	/// so on down to 1, which gives 0. With 0 open, maxVisina keeps its previous value.
	/// </summary>
	void PodesiMaxVisinu() {
		
		if (PrebrojAktivnePonude() >= 6) {
			
			maxVisina = 2.75f;
			
		}
		else if (PrebrojAktivnePonude() == 5) {
			
			maxVisina = 2f;
			
		}
		else if (PrebrojAktivnePonude() == 4) {
			
			maxVisina = 1.37f;
			
		}
		else if (PrebrojAktivnePonude() == 3) {
			
			maxVisina = 0.77f;
			
		}
		else if (PrebrojAktivnePonude() == 2) {
			
			maxVisina = 0.11f;
			
		}
		else if (PrebrojAktivnePonude() == 1) {
			
			maxVisina = 0f;
			
		}
		
		
	}










	void PodesiPonude() {
		float posDol = 0;
		int aktivnePonude = PrebrojAktivnePonude();
		Debug.Log("Broj aktivnih ponuda FOLLOW : "+aktivnePonude);
		// With nothing open, the dialog is dropped and the shop for the active currency opens; no
		// row layout is done.
		if (aktivnePonude==0) {

			
			shopCoins.PodesiCeneInnAppsDijamnti();
			shopDijam.PodesiCeneInnAppsDijamnti();
			
			kontrolaProtoka.UgasiSveDijaloge();
			
			
			
			//vrati u prodavnicu gde smo bili za pare
			if (Konstante.KoinPonuda) kontrolaProtoka.UpaliShopZaCoins(); //ako je pokazano za coins
			else kontrolaProtoka.UpaliShopZaDijamante();
			
			return;
		}
		else
		if (aktivnePonude > 6) posDol = (sveponude.Length-aktivnePonude)*0.65f;
		else posDol = (sveponude.Length-1-aktivnePonude)*0.65f;
		
		OdParentujSve();
		
		
		
		int br = 0;
		
		float start = 2.75f; //y - pozicija na ektanu
		
		for (int i = 0; i < sorter.Length; i++) {
			// Rows are spaced 1.25 apart from y 2.75 and shifted down by posDol. posDol is
			// (sveponude.Length - 1 - open) * 0.65 for up to 6 open offers, and (sveponude.Length
			// - open) * 0.65 above that. With 7 entries and 3 open, posDol is 1.95, so row 0 sits
			// at 0.8 and row 1 at -0.45.
			holderiZaPonude[i].localPosition = new Vector3(0,start-(i*1.25f)-posDol,0);
			
			int red = sorter[i].RedniBroj;

			//ako ga nema u playerprefs-u, to jest njega nije kliknuo
			if (!PlayerPrefs.HasKey("ponuda"+red)) if (sorter[i].imaAppInstaliranu) {


				//STOVI FOLLOW TRANSFROM U ODREDJENI HOLDER
				sveponude[red].localScale = Vector3.one;
				
				// Parenting into holder br rather than i packs the open offers into the first rows
				// in sorter order, leaving no gaps for claimed ones.
				sveponude[red].parent = holderiZaPonude[br].transform;
				sveponude[red].localPosition = Vector3.zero;
				
				//PUSTI GA
				sveponude[red].gameObject.SetActive(true);
				br++;
			}
		}
		
		
		
		// Scrolling is enabled only with more than 6 open offers, and the content returns to its
		// local origin on each rebuild.
		if (aktivnePonude > 6) rectScroll.enabled = true;
		else rectScroll.enabled = false;
		
		rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		
		
	}


	/// <summary>
	/// Writes each row's coin or diamond value into both of its text fields and shows only the
	/// matching icon, following Konstante.KoinPonuda at enable time.
	/// </summary>
	void PodesiKoineIliDijamantPonudu() {
		
		for (int i = 0; i < sorter.Length; i++) {
			
			if (Konstante.KoinPonuda) {
			
				sorter[i].vrednostTXT.text = sorter[i].vrednostNovcici.ToString();
				sorter[i].vrednostIzaTXT.text = sorter[i].vrednostNovcici.ToString();
				
				sorter[i].icoDijamant.SetActive(false);
				sorter[i].icoCoin.SetActive(true);
				
			}
			else {
			
				sorter[i].vrednostTXT.text = sorter[i].vrednostDijmanti.ToString();
				sorter[i].vrednostIzaTXT.text = sorter[i].vrednostDijmanti.ToString();
				
				sorter[i].icoCoin.SetActive(false);
				sorter[i].icoDijamant.SetActive(true);
				
				
			}
			
		}
		
		
		
		
	}




	/// <summary>
	/// Refreshes imaAppInstaliranu for every row from whether its kljucZaApp key exists; until this
	/// is called, rows keep their serialized values.
	/// </summary>
	public void ProveriInstaliraneApp() {
		
		// Created before the loop, so a row whose kljucZaApp is DefaultShare always counts as
		// installed.
		if (!PlayerPrefs.HasKey("DefaultShare")) {
			
			PlayerPrefs.SetString("DefaultShare","sss");
		
			
		}

		for (int i = 0; i < sorter.Length; i++) {
			
			
			if (!PlayerPrefs.HasKey(sorter[i].kljucZaApp)) {
				
				sorter[i].imaAppInstaliranu = false;
				
			}
			else {
				//JE APK TIPA LIKE INSTALIRANA
				sorter[i].imaAppInstaliranu = true;
				
				
				
			}
			
		}
		
		
		
	}






	/// <summary>
	/// Linear search by ime_Elementa; if no row matches, i stays 0 and row 0's value is returned.
	/// For example, with KoinPonuda true and a match at row 2, it returns
	/// sorter[2].vrednostNovcici.
	/// </summary>
	int NadjiIndkesDugmetaIVratiVrednost(string ime) {
		
		int i = 0;
		for (int j = 0; j < sorter.Length; j++) {
			if (sorter[j].ime_Elementa == ime) {
				i = j;
				break;
			}
		}
		
		if (Konstante.KoinPonuda) {
			
			int re = sorter[i].vrednostNovcici;
			return re;
			
		}
		else {
			int re = sorter[i].vrednostDijmanti;
			return re;
			
		}
		
	}



	/// <summary>
	/// Sums the value of every open row, in coins when koini is true and in diamonds otherwise,
	/// independent of Konstante.KoinPonuda; the result is 0 when nothing is open.
	/// </summary>
	public int VratiVrednostSvihDostupnihPonuda(bool koini) {
		
		int vrednost = 0;
		
		if (koini) {
			
			for (int i = 0; i < sorter.Length; i++) {
				
				int red = sorter[i].RedniBroj;
				
				if (!PlayerPrefs.HasKey("ponuda"+red)) {
					if (sorter[i].imaAppInstaliranu)
						vrednost +=  sorter[i].vrednostNovcici;
					
				}
				
				
			}
			
			return vrednost;
			
			
		}
		else {
			
			for (int i = 0; i < sorter.Length; i++) {
				
				int red = sorter[i].RedniBroj;
				
				//ako ga nema u playerprefs-u, to jest njega nije kliknuo
				if (!PlayerPrefs.HasKey("ponuda"+red)) {
					if (sorter[i].imaAppInstaliranu)
						vrednost +=  sorter[i].vrednostDijmanti;
					
				}
				
				
			} 
			return vrednost;
		}
		
		
	}

	//Animacija dugeta
	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find(pom) != null) {
				if (GameObject.Find(pom).GetComponent<Animator>() != null) {
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
			
		} else {
			if (GameObject.Find(pom) != null) {
				if (GameObject.Find(pom).GetComponent<Animator>() != null) {
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
		
	}

	//VRACA IME 2D OBJEKTA KOJI JE TRAKNOT RAYCAST-om POGODJEN
	string RaycastFunct2DCamera(Vector3 tach) {
		
		
		RaycastHit hit;
		// Only 3D colliders within 30 units along the ray are hit; a miss returns an empty name.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray,out hit, 30f)) {
			
			
			return hit.transform.name;
		}
		return string.Empty;
		
	}

}
