/*
 * Shows saved photos from MyVirtualPet under persistent data. Each file is named Photo0 plus its
 * index, so index 12 is Photo012.png, and the highest index comes from the "brojka" PlayerPrefs
 * key. Two quads, each with its own material and animator, take turns: a newly loaded photo goes
 * on the quad not marked as shown, both animators get a slide trigger, and prikazanPrimarni flips.
 * The arrows browse down or up through indices whose files exist, wrapping around and skipping
 * gaps; delete removes the shown file and then browses left. Share buttons check one outfit task,
 * then send the shown file's path to Komunikacija after half a second.
 */
using UnityEngine;
using System.Collections;

public class ShareSlikeEkran : MonoBehaviour 
{
	public Camera HudCamera;
	
	private string rez2dKamera;
	
	/// <summary>
	/// Highest photo index, read in OnEnable. Browsing searches only 0..brojka.
	/// </summary>
	private int brojka;
	
	public Material matGlavni;
	public Material matGlavni2;
	public Animator anim1Slika;
	public Animator anim2Slika;
	public GameObject slika;
	public GameObject slika2;
	/// <summary>
	/// Index of the photo now shown. Delete and the share coroutines build their path from it.
	/// </summary>
	private int trenutnoPrikazan;
	/// <summary>
	/// True while the primary quad holds the shown photo. PromeniMaterijal receives its negation,
	/// so the next photo loads on the other quad.
	/// </summary>
	private bool prikazanPrimarni = true;
	/// <summary>
	/// Kept so the previous texture on the same quad can be destroyed when a new one replaces it.
	/// </summary>
	private Texture2D teksturaPrimarni;
	private Texture2D teksturaSekundarni;
	
	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;
	
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	/// <summary>
	/// Path passed to the share call, set just before the 0.5 s wait.
	/// </summary>
	private string putanjaZaSerovanje = string.Empty;
	
	
	
	/// <summary>
	/// Looked up in OnEnable and used only there, for logging. The share coroutines find
	/// Komunikacija by name each time.
	/// </summary>
	private Komunikacija kom;
	
	
	public DressCharacter logicDressUp;
	
	private string pom = string.Empty;
	
	void Start () 
	{
		
	}
	
	
	
	
	/// <summary>
	/// Runs on every enable. The frame and arrows are set up again each time, and prikazanPrimarni
	/// goes back to the primary quad.
	/// </summary>
	void OnEnable()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
		
		if(kom != null)
		{
			kom.LogujFlurryDogadjaj("ScreenShotEkran");
		}
		
		
		
		PodesiOkvirSlika();
		
		prikazanPrimarni = true;
		
		
		// The newest photo, index brojka, is already on the primary quad: ScreenShotKontroler
		// puts it there before it opens this screen. The search from brojka-1 downward looks
		// for another photo to browse to.
		brojka = PlayerPrefs.GetInt("brojka");
		
		trenutnoPrikazan = brojka;
		
		int preskocena = brojka;
		
		string preskocenaPutanja = string.Empty;
		
		int j = brojka-1;
		
		bool pronasao = false;
		
		// Loads the first existing photo below brojka onto the secondary quad. Example: with
		// brojka 5 and only files 5 and 2, it checks 4 and 3, then finds 2. If nothing is found,
		// both arrows are hidden because there is nothing to browse to.
		while(!pronasao && j > -1)
		{
			string pom = Application.persistentDataPath + "/MyVirtualPet/Photo0" + j.ToString() + ".png";
			
			if(System.IO.File.Exists(pom))
			{
				pronasao = true;
				
				preskocena = j;
				preskocenaPutanja = pom;
			}
			
			j--;
		}
		
		if(pronasao)
		{
			PromeniMaterijal(preskocenaPutanja,false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		}
		else
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
	
	}
	
	
	public Transform levo;
	public Transform desno;
	public Transform dole;
	public Transform gore;
	
	public Transform levo2;
	public Transform desno2;
	public Transform dole2;
	public Transform gore2;
	/// <summary>
	/// Fits the frame to the aspect ratio r = width/height. levo and desno move to x =
	/// ±(-3.1350439·r - 0.08538861), and dole and gore are stretched to 320.88907·r - 6.0694766.
	/// For 1920×1080, r ≈ 1.778, giving x ≈ ∓5.66 and a scale of about 564.4. The second frame gets
	/// the same values.
	/// </summary>
	private void PodesiOkvirSlika()
	{
		float odnosDim = ((float)Screen.width/(float)Screen.height);
		
		float novaPozicijaPrimarni = (-3.1350439f*odnosDim - 0.08538861f) ;
		
		
		levo.localPosition = new Vector3(novaPozicijaPrimarni,0,0);
		desno.localPosition = new Vector3(-novaPozicijaPrimarni,0,0);
		
		levo2.localPosition = new Vector3(novaPozicijaPrimarni,0,0);
		desno2.localPosition = new Vector3(-novaPozicijaPrimarni,0,0);
		
		float novaSkala = (320.88907f*odnosDim - 6.0694766f);
		
		dole.localScale= new Vector3(novaSkala,1,1);
		gore.localScale = new Vector3(novaSkala,1,1);
		
		dole2.localScale= new Vector3(novaSkala,1,1);
		gore2.localScale = new Vector3(novaSkala,1,1);
		
	}
	
	
	/// <summary>
	/// Counts existing files from the stored "brojka" down to 0. Fewer than two hides both arrows,
	/// and none leaves the screen through kontrolaProtoka. Arrows hidden here or in the move
	/// methods return only when OnEnable finds a second photo.
	/// </summary>
	private void ProveriKolikoSlikaIma()
	{
		int brojka = PlayerPrefs.GetInt("brojka");
		
		int BrojacPostojeci = 0;
		
		for(int i = brojka; i > -1; i--)
		{
			string pom = Application.persistentDataPath + "/MyVirtualPet/Photo0" + i.ToString() + ".png";
			if(System.IO.File.Exists(pom))
			{
				BrojacPostojeci++;
			}	
			
		}
		
		if(BrojacPostojeci < 2)
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
		
		if(BrojacPostojeci == 0)
		{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}
	
	
	/// <summary>
	/// ReadAllBytes throws if the file is missing. LoadImage replaces the 2×2 placeholder with the
	/// image's own size. The quad is scaled to 8·ScreenShotKontroler.odnosShareSlika by 8. The
	/// texture previously on that quad is destroyed, so each quad keeps only one loaded texture.
	/// </summary>
	void PromeniMaterijal(string putanjaNew,bool primarni)
	{
		Texture2D slika = null;
		byte[] fileData = System.IO.File.ReadAllBytes(putanjaNew);
		slika = new Texture2D(2, 2,TextureFormat.ARGB32,false); 
		slika.LoadImage(fileData); 
		
		int srediWidth = slika.width;
		int srediHeight = slika.height;
		
		float odnosWH = (float)srediWidth/(float)srediHeight;
		
		
		
		if(primarni)
		{
			this.slika.transform.localScale = new Vector3(8*ScreenShotKontroler.odnosShareSlika,8,0.1f);
			if(teksturaPrimarni != null)
			{
				Destroy(teksturaPrimarni);
			}
			teksturaPrimarni = slika;
			matGlavni.mainTexture = slika;
			
			 
		}
		else
		{
			this.slika2.transform.localScale = new Vector3(8*ScreenShotKontroler.odnosShareSlika,8,0.1f);
			if(teksturaSekundarni != null)
			{
				Destroy(teksturaSekundarni);
			}
			teksturaSekundarni = slika;
			matGlavni2.mainTexture = slika;
		}
		
	}
	

	
	
	/// <summary>
	/// Looks for the nearest existing index below trenutnoPrikazan. If there is none, it wraps and
	/// searches down from brojka for any existing index other than the shown one. Example: brojka
	/// 4, files 0, 2 and 4, showing 0: the first search finds nothing and the second finds 4. On
	/// success the photo loads on the other quad, prikazanPrimarni flips, and both animators get
	/// idiLevo.
	/// </summary>
	void PomeriLevo()
	{
		int preskocena = trenutnoPrikazan;
		string preskocenaPutanja = string.Empty;
		
		
		int j = trenutnoPrikazan-1;
		
		bool pronasao = false;
		
		while(!pronasao && j > -1)
		{
			string pom = Application.persistentDataPath + "/MyVirtualPet/Photo0" + j.ToString() + ".png";
			
			if(System.IO.File.Exists(pom))
			{
				pronasao = true;
				
				preskocena = j;
				preskocenaPutanja = pom;
			}
			
			j--;
		}

		
		if(pronasao)
		{
			trenutnoPrikazan = preskocena;
			PromeniMaterijal(preskocenaPutanja,!prikazanPrimarni);
		}
		else
		{
			int preskocena2 = brojka;
			string preskocenaPutanja2 = string.Empty;
		
			int j2 = brojka;
			
			bool pronasao2 = false;
			
			while(!pronasao2 && j2 > -1)
			{
				string pom = Application.persistentDataPath + "/MyVirtualPet/Photo0" + j2.ToString() + ".png";
				
				if(System.IO.File.Exists(pom) && j2 !=trenutnoPrikazan)
				{
					pronasao2 = true;
					
					preskocena2 = j2;
					preskocenaPutanja2 = pom;
				}
				
				j2--;
			}
			
			if(pronasao2)
			{
				pronasao = true;
				trenutnoPrikazan = preskocena2;
				PromeniMaterijal(preskocenaPutanja2,!prikazanPrimarni);
			}
			else
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
			
		}
		
		
		if(pronasao)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiLevo");
			anim2Slika.SetTrigger("idiLevo");
		}
		
		// Runs after every move, so deleting the last remaining photo closes the screen.
		ProveriKolikoSlikaIma();
		
	}
	
	
	/// <summary>
	/// Mirrors PomeriLevo. It takes the nearest existing index above trenutnoPrikazan up to brojka;
	/// otherwise it takes the lowest existing index other than the shown one, and it fires
	/// idiDesno.
	/// </summary>
	void PomeriDesno()
	{
		int preskocena = trenutnoPrikazan;
		string preskocenaPutanja = string.Empty;
		
		
		int j = trenutnoPrikazan+1;
		
		bool pronasao = false;
		
		while(!pronasao && j < (brojka+1))
		{
			string pom = Application.persistentDataPath + "/MyVirtualPet/Photo0" + j.ToString() + ".png";
			
			if(System.IO.File.Exists(pom))
			{
				pronasao = true;
				
				preskocena = j;
				preskocenaPutanja = pom;
			}
			
			j++;
		}

		
		if(pronasao)
		{
			trenutnoPrikazan = preskocena;
			PromeniMaterijal(preskocenaPutanja,!prikazanPrimarni);
		}
		else
		{
			int preskocena2 = 0;
			string preskocenaPutanja2 = string.Empty;
		
			int j2 = 0;
			
			bool pronasao2 = false;
			
			while(!pronasao2 && j2 < (brojka+1))
			{
				string pom = Application.persistentDataPath + "/MyVirtualPet/Photo0" + j2.ToString() + ".png";
				
				if(System.IO.File.Exists(pom) && j2 !=trenutnoPrikazan)
				{
					pronasao2 = true;
					
					preskocena2 = j2;
					preskocenaPutanja2 = pom;
				}
				
				j2++;
			}
			
			if(pronasao2)
			{
				pronasao = true;
				trenutnoPrikazan = preskocena2;
				PromeniMaterijal(preskocenaPutanja2,!prikazanPrimarni);
			}
			else
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
			
		}
		
		
		if(pronasao)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiDesno");
			anim2Slika.SetTrigger("idiDesno");
		}
		
		ProveriKolikoSlikaIma();
		
	}
	
	
	
	
	/// <summary>
	/// Escape leaves straight away with no transition, unless Chartboost has to be dismissed first.
	/// </summary>
	void Update () 
	{ 
		if(Input.GetKeyUp(KeyCode.Escape))
		{	
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
				rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
				
				AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rezKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			// There is no empty-name or blocking check, so a press and release on empty space
			// passes an empty string, which matches no branch.
			if(rez2dKamera == rezKamera)
			{
				KlikNa2DObjekat(rezKamera);
			}
				
		
			AnimacijaDugmeta(rez2dKamera,1);
		}


	}
	
	
	
	/// <summary>
	/// The arrows play sound 32; every other button plays sound 0.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "StrelicaLevoDugme")
		{
			kojiZvuk.PustiZvuk(32);
			PomeriLevo();
		}
		else if(imeObjekta == "StrelicaDesnoDugme")
		{
			kojiZvuk.PustiZvuk(32);
			PomeriDesno();
		}
		else if(imeObjekta == "xDugmeShareSlike")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else if(imeObjekta == "DeleteDugme")
		{
			kojiZvuk.PustiZvuk(0);
			
			// Deletes by the shown index. PomeriLevo then moves off the removed photo, or closes
			// the screen when none remain.
			string putanja = Application.persistentDataPath + "/MyVirtualPet/Photo0" + (trenutnoPrikazan).ToString() + ".png";
			System.IO.File.Delete(putanja);
		
			PomeriLevo();
		}
		else if(imeObjekta == "InstagramDugme")
		{
			kojiZvuk.PustiZvuk(0);
			
			ProveriOutFitKombinaciju();
			
			StartCoroutine("ShareSlikeStaroInstagram");
		}
		else if(imeObjekta == "TwitterDugme")
		{
			kojiZvuk.PustiZvuk(0);
			
			ProveriOutFitKombinaciju();
			
			StartCoroutine("ShareSlikeStaroTwitter");
		}
		else if(imeObjekta == "FaceDugme")
		{
			kojiZvuk.PustiZvuk(0);
			
			ProveriOutFitKombinaciju();
			
			StartCoroutine("ShareSlikeStaroFace");
		}
		else if(imeObjekta == "TumblrDugme")
		{
			kojiZvuk.PustiZvuk(0);
			
			ProveriOutFitKombinaciju();
			
			StartCoroutine("ShareSlikeStaroTumbrl");
		}
		else if(imeObjekta == "DefaultDugme")
		{
			kojiZvuk.PustiZvuk(0);
			
			ProveriOutFitKombinaciju();
			
			StartCoroutine("ShareSlikeStaroDefault");
		}
		
	}
	
	
	
	
	/// <summary>
	/// Reports task 40 to AchCounter when getActiveElementIndex(4) returns 7. It runs before every
	/// share, whichever service is chosen.
	/// </summary>
	void ProveriOutFitKombinaciju()
	{
		int idTop = logicDressUp.getActiveElementIndex(4);
		
		if(idTop == 7 && GameObject.Find("AchCounter") != null)
		{
			GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(40,1,40);
		}
	}
	
	
	
	
	
	/// <summary>
	/// Before sharing, copies the .png to a file with the same name and an .igo extension, only if
	/// that file does not exist yet. The path sent on is still the .png.
	/// </summary>
	IEnumerator ShareSlikeStaroInstagram()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyVirtualPet/Photo0" + (trenutnoPrikazan).ToString() + ".png";
		
		string konacna = Application.persistentDataPath + "/MyVirtualPet/Photo0" + (trenutnoPrikazan).ToString() + ".igo";
		
		if(!System.IO.File.Exists(konacna))
		{
			System.IO.File.Copy(putanjaPrikazane,konacna);
		}
		
		
		putanjaZaSerovanje = putanjaPrikazane;
				
		// After the wait, the share text is set first, then the share call is made with the stored
		// path.
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare","sss");
		}
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike",putanjaZaSerovanje);
		}
		
	}
	
	
	
	/// <summary>
	/// Same steps as the Instagram version without the copy. The Twitter, Face, Tumbrl and Default
	/// coroutines differ only in the message name.
	/// </summary>
	IEnumerator ShareSlikeStaroTwitter()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyVirtualPet/Photo0" + (trenutnoPrikazan).ToString() + ".png";
		
				
		putanjaZaSerovanje = putanjaPrikazane;
				
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare","sss");
		}
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike",putanjaZaSerovanje);
		}
		
	}
	
	
	
	IEnumerator ShareSlikeStaroFace()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyVirtualPet/Photo0" + (trenutnoPrikazan).ToString() + ".png";
		
				
		putanjaZaSerovanje = putanjaPrikazane;
				
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare","sss");
		}
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("FaceShareSlike",putanjaZaSerovanje);
		}
	}
	
	IEnumerator ShareSlikeStaroTumbrl()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyVirtualPet/Photo0" + (trenutnoPrikazan).ToString() + ".png";
		
				
		putanjaZaSerovanje = putanjaPrikazane;
				
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare","sss");
		}
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike",putanjaZaSerovanje);
		}
	}
	
	
	
	IEnumerator ShareSlikeStaroDefault()
	{
		string putanjaPrikazane = Application.persistentDataPath + "/MyVirtualPet/Photo0" + (trenutnoPrikazan).ToString() + ".png";
		
		
		putanjaZaSerovanje = putanjaPrikazane;
				
		yield return new WaitForSeconds(0.5f);
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("PodesiTekstZaShare","sss");
		}
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike",putanjaZaSerovanje);
		}
	}
	

	
	/// <summary>
	/// The press stores the name in pom; the release ignores arg and resets the button in pom, so a
	/// drag still releases the pressed button.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on == 0)
		{
			pom = arg;
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}	
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}	
		}
	}
	
	
	
	/// <summary>
	/// Casts the same ray as on the settings screen: z offset 4.71, range 30, returning the hit
	/// name or an empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{

		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay((tach + Vector3.forward * 4.71f));
		
		if (Physics.Raycast(ray, out hit,30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
