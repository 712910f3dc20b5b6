/*
 * Shows a dialog of one-time share and invite offers that each pay coins or diamonds, and opens
 * and closes it with a two-phase size animation. OnEnable fills in the values, counts the offers
 * that are still unclaimed and marked installed, sets the target height from that count and places
 * the offers into holders. FixedUpdate then grows the width and afterwards the height, passing
 * each size to the PodesavanjeDijaloga2 component. A tap is matched by raycast name from press to
 * release and sent on as a message to the "Komunikacija" object. A claimed offer is stored in
 * PlayerPrefs as "ponudaShare" plus the entry's RedniBroj, and every count and layout pass reads
 * these keys again.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Malee;

public class SharePonude : MonoBehaviour {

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
	/// Set once closing starts, so a second close request does nothing and the height phase no
	/// longer triggers the open animation.
	/// </summary>
	private bool blokirajKlik;
	
	public ScrollRect rectScroll;
	
	
	#region ANIMACIJA
	/// <summary>
	/// While animirajSirinu is set, width runs from minSirina to maxSirina, and then animirajVisinu
	/// takes over for height. Closing reuses the same fields in reverse.
	/// </summary>
	private bool animirajSirinu;
	private bool animirajVisinu;
	
	private float timerSirina;
	private float timerVisina;
	
	private float minSirina;
	private float minVisina;
	private float maxSirina = 4.05f;
	private float maxVisina = 2.75f;
	
	private float sirina;
	private float visina;
	
	/// <summary>
	/// Timer units per second. At 2 each opening phase takes about half a second, and closing
	/// raises it to 4.
	/// </summary>
	private float brzina = 2f;
	#endregion
	
	
	//PREUZIMA KLIK IZ ANDROID
	private bool poceoFBShare;
	/// <summary>
	/// Each flag is set when its share starts and cleared on the next resume in OnApplicationPause.
	/// Nothing else here reads them.
	/// </summary>
	private bool poceoInstaShare;
	private bool poceoTwitterShare;
	private bool poceoDefaultShare;
	private bool pauza;
	
	
	/// <summary>
	/// RedniBroj both indexes sveponude and forms the suffix of the entry's "ponudaShare" key.
	/// ime_Elementa must equal the button name for the reward lookup. The presence of kljucZaApp in
	/// PlayerPrefs marks the app as installed.
	/// </summary>
	[Serializable]
	public class Sorter
	{
		
		public string ime_Elementa;
		public int RedniBroj;
		 
		public int vrednostNovcici;
		public int vrednostDijmanti;
		
		public Text vrednostTXT;
		public Text vrednostIzaTXT;

		public GameObject icoCoin;
		public GameObject icoDijamant;
		public string kljucZaApp;

		public bool imaAppInstaliranu;
	}
	
	[Serializable]
	public class SorterFinal : ReorderableArray<Sorter>
	{
	}
	
	public Transform root;
	/// <summary>
	/// PodesiPonude walks these arrays with one index, so holderiZaPonude and sorter need at least
	/// as many entries as sveponude.
	/// </summary>
	public Transform[] sveponude;
	public Transform[] holderiZaPonude;
	
	[Reorderable]
	public SorterFinal sorter;

	private string pom = string.Empty;

	void Start()
	{
		pauza = true;
	}
	
	void OnEnable()
	{
		kojiZvuk.PustiZvuk(14);
		// Resets every animation field so each opening starts from a zero-size dialog, however the
		// previous close left them.
		maxSirina = 4.05f;
		minVisina = 0f;
		minSirina = 0f;
		timerSirina = 0f;
		timerVisina = 0f;
		sirina = 0f;
		visina = 0f;
		brzina = 2f;
		
		PodesiKoineIliDijamantPonudu();
		
		blokirajKlik = false;
        podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(0f,0f);
		
		// The target height has to be known before the height phase, which follows the width
		// phase.
		PodesiMaxVisinu();
		
		animirajSirinu = true;

		Konstante.dialogActive = true;
		
		// If no offers remain, this can close the dialog at once and open a shop.
		PodesiPonude();
	}

	void ResetujStanja()
	{
		animator.SetBool("openDijalog",false);
		animator.SetBool("closeDijalog",false);
	}

	/// <summary>
	/// Plays the close animation and sound, waits half the clip, reverses the size animation, then
	/// refreshes shop prices and closes all dialogs.
	/// </summary>
	IEnumerator zatvoriDijalog()
	{
		brzina = 4f;
		
		if(blokirajKlik == false)
		{
			blokirajKlik = true;
			ResetujStanja();
			
			animator.SetBool("closeDijalog",true);
			
			kojiZvuk.PustiZvuk(15);
			yield return new WaitForSeconds(clips[0].length/2);
			
			// The open run left minSirina at 4.05 and maxSirina at 0, so entering the width phase
			// again shrinks the width first. The height then falls from its current value to 0.
			minVisina = podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().vratiVisinu1();
			visina = minVisina;
			
			maxVisina = 0f;
			
			animirajSirinu = true;
			
			yield return new WaitForSeconds(0.5f);

			shopCoins.PodesiCeneInnAppsDijamnti();
            shopDijam.PodesiCeneInnAppsDijamnti();
			
			kontrolaProtoka.UgasiSveDijaloge();
		}
	}
	
	/// <summary>
	/// Runs from FixedUpdate, so Time.deltaTime is the fixed step. When a timer passes 1 its phase
	/// ends: the width phase hands over to height, and the height phase stops both.
	/// </summary>
	void AnimacijaDijaloga()
	{
		if(animirajSirinu)
		{
			sirina = Mathf.Lerp(minSirina,maxSirina,timerSirina);
			timerSirina += brzina * Time.deltaTime;
			
			if(timerSirina > 1f)
			{
				timerSirina = 0f;
				
				// Swaps the endpoints so the next width phase, used when closing, runs from full
				// width back to 0.
				minSirina = maxSirina;
				maxSirina = 0f;
				
				animirajSirinu = false;
				animirajVisinu = true;
			}
			
			podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina,visina);
		}
		else if(animirajVisinu)
		{
			visina = Mathf.Lerp(minVisina,maxVisina,timerVisina);
			
			// Fewer active offers make the height phase faster. With 7 offers and 2 active the
			// timer moves 3.5 times faster. Zero active counts as one to avoid dividing by zero.
			float aktivneponude = PrebrojAktivnePonude();
			
			if(aktivneponude <= 0)
				aktivneponude = 1;
			
			float kolikoBiliNizePenalty = sveponude.Length / aktivneponude;
			
			timerVisina += (brzina * kolikoBiliNizePenalty) * Time.deltaTime;
			
			if(timerVisina > 1f)
			{
				timerVisina = 0f;
				
				animirajSirinu = false;
				animirajVisinu = false;
				
				// Only the opening run starts the open animation, because closing has set
				// blokirajKlik.
				if(blokirajKlik == false)
					animator.SetBool("openDijalog",true);
			}
			
			podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina,visina);
		}
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost"); 
			}
			else
				StartCoroutine("zatvoriDijalog"); 
		}
		
		// A tap counts only when press and release hit the same name. The press animation is
		// released either way, on the name stored at press time.
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);	
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string temp = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera == temp)
			{	
				KlikNa2DObjekat(temp);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	void FixedUpdate()
	{
		AnimacijaDijaloga();
	}

	/// <summary>
	/// A share button acts only while its "ponudaShare" key is absent. With a connection, the key
	/// is written and the reward granted at once, before the share result is known. Without one, a
	/// no-network toast is requested. The invite button only asks for the invite, and its reward
	/// comes through UspesanGoogleInvite.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		
		if(imeObjekta == "xDugmeSharePonude")
		{
			StartCoroutine("zatvoriDijalog"); 
		}
		else if(imeObjekta == "FaceBookShareDugme" && !PlayerPrefs.HasKey("ponudaShare0"))
		{
			if(Konstante.ImaNet == true)
			{
				poceoFBShare = true;
				
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeFB");
				
				PlayerPrefs.SetString("ponudaShare0","sss");
				
				if(Konstante.KoinPonuda == true)
					kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else
					kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
			}
		}
		else if(imeObjekta == "InstagramShareDugme" && !PlayerPrefs.HasKey("ponudaShare1"))
		{
			if(Konstante.ImaNet == true)
			{
				poceoInstaShare = true;
				
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeIN");
				
				PlayerPrefs.SetString("ponudaShare1","sss");
				
				if(Konstante.KoinPonuda == true)
					kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else
					kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
			}
		}
		else if(imeObjekta == "ShareTwitterDugme" && !PlayerPrefs.HasKey("ponudaShare2"))
		{
			if(Konstante.ImaNet == true)
			{
				poceoTwitterShare = true;
				
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ShareSlikeTW");
				
				PlayerPrefs.SetString("ponudaShare2","sss");
				
				if(Konstante.KoinPonuda == true)
					kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else
					kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
			}
		}
		else if(imeObjekta == "DefaultShareDugme" && !PlayerPrefs.HasKey("ponudaShare3"))
		{
			if(Konstante.ImaNet == true)
			{
				poceoDefaultShare = true;
				
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","DefaultShareSlike");
				
				PlayerPrefs.SetString("ponudaShare3","sss");
				
				if(Konstante.KoinPonuda == true)
					kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
				else
					kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost(imeObjekta));
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
			}
		}
		else if(imeObjekta == "InviteDugme")
		{
			if(Konstante.ImaNet == true)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("PozoviGoogleInvite");
			}
			else
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","NemaNetToast");
			}
		}
	}

	/// <summary>
	/// Marks offer 4 as claimed, grants its reward, then jumps straight to the new target height
	/// and lays the offers out again.
	/// </summary>
	public void UspesanGoogleInvite()
	{
		PlayerPrefs.SetString("ponudaShare4","sss");
		
		if(Konstante.KoinPonuda == true)
			kontrolaNovcica.PovecajBrojKoina(NadjiIndkesDugmetaIVratiVrednost("InviteDugme"));
		else
			kontrolaNovcica.PovecajBrojDijamanata(NadjiIndkesDugmetaIVratiVrednost("InviteDugme"));
		
		PodesiMaxVisinu();
		podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina, maxVisina);
		PodesiPonude();
	}

	/// <summary>
	/// On resume, clears the first pending share flag in order, then rebuilds the height and
	/// layout, because claimed keys may have changed.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(pauza == true && paused == false)
		{
			if(poceoFBShare == true)
			{
				poceoFBShare = false;
			}
			else if(poceoInstaShare == true)
			{
				poceoInstaShare = false;
			}
			else if(poceoTwitterShare == true)
			{
				poceoTwitterShare = false;
			}
			else if(poceoDefaultShare == true)
			{
				poceoDefaultShare = false;
			}
			
			
			PodesiMaxVisinu();
			podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(sirina, maxVisina);
			PodesiPonude();
		}
	}

	/// <summary>
	/// Puts every offer back under root and hides it, so only the active ones get reparented
	/// afterwards.
	/// </summary>
	void OdParentujSve()
	{
		for(int i = 0; i < sveponude.Length; i++)
		{
			sveponude[i].parent = root.transform;
			sveponude[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Counts entries that are unclaimed and marked installed. This count drives the height, the
	/// layout, scrolling and the animation speed.
	/// </summary>
	int PrebrojAktivnePonude()
	{
		int br = 0;
		
		for(int i = 0; i < sorter.Length; i++)
		{
			int j = sorter[i].RedniBroj;
			
			if(!PlayerPrefs.HasKey("ponudaShare"+j) && sorter[i].imaAppInstaliranu == true)
			{
				br++;
			}
		}
		
		return br;
	}

	/// <summary>
	/// Maps the active count to the target height. With zero active, maxVisina keeps its previous
	/// value.
	/// </summary>
	void PodesiMaxVisinu()
	{
		if(PrebrojAktivnePonude() >= 6)
		{
			maxVisina = 2.75f;
		}
		else if(PrebrojAktivnePonude() == 5)
		{
			maxVisina = 2.0f;
		}
		else if(PrebrojAktivnePonude() == 4)
		{
			maxVisina = 1.37f;
		}
		else if(PrebrojAktivnePonude() == 3)
		{
			maxVisina = 0.77f;
		}
		else if(PrebrojAktivnePonude() == 2)
		{
			maxVisina = 0.11f;
		}
		else if(PrebrojAktivnePonude() == 1)
		{
			maxVisina = 0f;
		}
	}

	/// <summary>
	/// With no active offers, refreshes shop prices, closes the dialogs and opens the coin or
	/// diamond shop. Otherwise holders sit 1.25 units apart going down from 2.75, shifted by 0.65
	/// per missing offer. With 7 offers and 4 active the shift is (6-4)*0.65 = 1.3, so holder 0
	/// sits at 1.45 and holder 1 at 0.2. Active offers fill the holders in sorter order.
	/// </summary>
	void PodesiPonude()
	{
		
		float penalty = 0;
		
		int aktivnePonude = PrebrojAktivnePonude();
		
		if(aktivnePonude == 0)
		{
			shopCoins.PodesiCeneInnAppsDijamnti();
			shopDijam.PodesiCeneInnAppsDijamnti();
			
			kontrolaProtoka.UgasiSveDijaloge();
			
			if(Konstante.KoinPonuda == true)
				kontrolaProtoka.UpaliShopZaCoins();
			else
				kontrolaProtoka.UpaliShopZaDijamante();
			
			return;
		}
		else if(aktivnePonude > 6)
		{
			penalty = (sveponude.Length - aktivnePonude) * 0.65f;
		}
		else
		{
			penalty = ((sveponude.Length-1) - aktivnePonude) * 0.65f;
		}
		
		OdParentujSve();
		
		int kolikoJePonudaPrikazano = 0;
		
		float poz = 2.75f;
		
		for(int i = 0; i < sveponude.Length; i++)
		{
			holderiZaPonude[i].localPosition = new Vector3(0,poz - (i * 1.25f) - penalty,0);
			
			int j = sorter[i].RedniBroj;
			
			if(!PlayerPrefs.HasKey("ponudaShare"+j) && sorter[i].imaAppInstaliranu == true)
			{
				sveponude[j].localScale = Vector3.one;
				sveponude[j].parent = holderiZaPonude[kolikoJePonudaPrikazano].transform;
				sveponude[j].localPosition = Vector3.zero;
				sveponude[j].gameObject.SetActive(true);
				
				kolikoJePonudaPrikazano++;
			}
		}
		
		
		// Scrolling is turned on only past six offers, the count at which PodesiMaxVisinu stops
		// raising the height.
		if(aktivnePonude > 6)
		{
			rectScroll.enabled = true;
		}
		else
		{
			rectScroll.enabled = false;
		}
	}

	void PodesiKoineIliDijamantPonudu()
	{
		for(int i = 0; i < sorter.Length; i++)
		{
			if(Konstante.KoinPonuda == true)
			{
				sorter[i].vrednostTXT.text = sorter[i].vrednostNovcici.ToString();
				sorter[i].vrednostIzaTXT.text = sorter[i].vrednostNovcici.ToString();
				
				sorter[i].icoDijamant.SetActive(false);
				sorter[i].icoCoin.SetActive(true);
			}
			else
			{
				sorter[i].vrednostTXT.text = sorter[i].vrednostDijmanti.ToString();
				sorter[i].vrednostIzaTXT.text = sorter[i].vrednostDijmanti.ToString();
				
				sorter[i].icoCoin.SetActive(false);
				sorter[i].icoDijamant.SetActive(true);
			}
		}
		
	}

	/// <summary>
	/// Both keys are always marked present, so entries keyed by them always count as installed.
	/// Each entry's flag then follows whether its own key exists.
	/// </summary>
	public void ProveriInstaliraneApp()
	{
		if(!PlayerPrefs.HasKey("DefaultShare"))
		{
			PlayerPrefs.SetString("DefaultShare","sss");
		}
		
		
		if(!PlayerPrefs.HasKey("GoogleInvite"))
		{
			PlayerPrefs.SetString("GoogleInvite","sss");
		}
		
		for(int i = 0; i < sorter.Length; i++)
		{
			if(!PlayerPrefs.HasKey (sorter[i].kljucZaApp))
			{
				sorter[i].imaAppInstaliranu = false;
			}
			else
			{
				sorter[i].imaAppInstaliranu = true;
			}
		}
	}

	/// <summary>
	/// Returns the reward of the entry whose ime_Elementa matches the name. If none matches, the
	/// first entry's value is used.
	/// </summary>
	int NadjiIndkesDugmetaIVratiVrednost(string ime)
	{
		int indeksApp = 0;
		
		for(int i = 0; i < sorter.Length; i++)
		{
			if(sorter[i].ime_Elementa == ime)
			{
				indeksApp = i;
				break;
			}
		}
		
		if(Konstante.KoinPonuda == true)
		{
			int vrednostNovcica = sorter[indeksApp].vrednostNovcici;
			return vrednostNovcica;
		}
		else
		{
			int vrednostDijmanti = sorter[indeksApp].vrednostDijmanti;
			return vrednostDijmanti;
		}
	}
	
	/// <summary>
	/// Adds up the rewards of all active offers in the requested currency.
	/// </summary>
	public int VratiVrednostSvihDostupnihPonuda(bool koini)
	{
		int vrednost = 0;
		
		if(koini == true)
		{
			for(int i = 0; i < sorter.Length; i++)
			{
				int j = sorter[i].RedniBroj;
				
				if(!PlayerPrefs.HasKey("ponudaShare"+j) && sorter[i].imaAppInstaliranu == true)
				{
					vrednost += sorter[i].vrednostNovcici;
				}
			}
			
			return vrednost;
		}
		else
		{
			for(int i = 0; i < sorter.Length; i++)
			{
				int j = sorter[i].RedniBroj;
				
				if(!PlayerPrefs.HasKey("ponudaShare"+j) && sorter[i].imaAppInstaliranu == true)
				{
					vrednost += sorter[i].vrednostDijmanti;
				}
			}
			
			return vrednost;
		}
	}
	
	/// <summary>
	/// On press (on == 0), stores the hit name and sets its Animator's "dugmePritisnuto". On
	/// release, clears it on the stored object. Names with no object or no Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null)
			{
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null)
			{
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Casts a ray from the HUD camera through the pointer, up to 30 units. Returns the hit
	/// transform's name, or an empty string if nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray raydd = HudCamera.ScreenPointToRay(tach + (Vector3.forward*4.71f));
		
		if(Physics.Raycast(raydd,out hit, 30f)) 
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
