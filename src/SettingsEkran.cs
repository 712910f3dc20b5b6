/*
 * Runs the settings screen. On enable it clears the animator flags, picks the entry animation from
 * the sub-screen the player is returning from, reloads the music and notification flags from
 * PlayerPrefs, and shows the saved language's flag and name. Update turns a press and release on
 * the same collider, found by a raycast from HudCamera, into a call to KlikNa2DObjekat, which
 * either toggles a setting or starts a transition coroutine. Each transition sets blokirajKlik,
 * and only OnEnable clears it. prijavljen changes only through ProverioGoogle; ProveriGoogle sends
 * the request for it.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Text;


public class SettingsEkran : MonoBehaviour {
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Camera HudCamera;
	
	/// <summary>
	/// Name of the collider hit when the button went down. A click counts only if the release hits
	/// the same name, so sliding off a button cancels it.
	/// </summary>
	private string rez2dKamera;
	
	public GameObject checkMuzikaOn;
	public GameObject checkMuzikaOff;
	public GameObject checkNotifOn;
	public GameObject checkNotifOff;
	public GameObject [] zastaveDrzava;
	public TextMesh imeJezika;
	public TextMesh imeJezika2;
	
	public GameObject loadDugme;
	public GameObject saveDugme;
	
	
	/// <summary>
	/// Keys matched against the "jezik" PlayerPrefs string. Index a picks zastaveDrzava[a] and
	/// Imena[a], so all three arrays must stay in the same order.
	/// </summary>
	private string [] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski",
								"Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski",
								"Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski",
								"Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
    private string[] Imena = { "English", "Français", "Español", "Pусский", "Português", "Deutsch", "العربية", 
                               "Nederlands", "Türk", "Danske", "Italiano", "Việt", "Melayu", "Indonesia", "ภาษาไทย",
                               "Polish" ,"Srpski", "Hrvatski", "漢語", "Norwegian", "Swedish", "日本語", "Czech", 
                               "한국어","Hungarian","Romanian" };
	
	/// <summary>
	/// Chooses what SaveDugme does: a cloud save when true, a sign-in request when false. It stays
	/// false until ProverioGoogle receives "logovan".
	/// </summary>
	private bool prijavljen;
	
	/// <summary>
	/// Set by each transition coroutine and cleared only in OnEnable. Once a transition starts,
	/// clicks and further transitions are ignored until the screen is enabled again.
	/// </summary>
	private bool blokirajKlik;
	
	public Animator animator;
	
	public AnimationClip [] clips;
	
	public GameObject PodesavanjeDijaloga;
	public GameObject PodesavanjeDijalogaJezik;
	
	/// <summary>
	/// Name of the last pressed button. On mouse up, AnimacijaDugmeta releases this one even if the
	/// pointer has moved elsewhere.
	/// </summary>
	private string pom = string.Empty;
	
	void Start()
	{ 
		
	}
	
	
	/// <summary>
	/// Plays the otvoriLegal transition and the closing sound, then waits the length of clips[1].
	/// It places the dialog with PodesiEkranPosleAnimacije(4.1, 0) and, after 0.01 s more, asks
	/// kontrolaProtoka for the legal and support screen.
	/// </summary>
	IEnumerator OtvoraLegalSupportAnimacija()
	{
		if(!blokirajKlik)
		{
			blokirajKlik = true;
			
			ResetujStanja();
			
			animator.SetBool("otvoriLegal",true);
			ZatvranjeDijalogaZvuk();
			
			yield return new WaitForSeconds(clips[1].length);
			
			PodesavanjeDijaloga.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(4.1f,0);
			
			yield return new WaitForSeconds(0.01f);
	
			kontrolaProtoka.UpaliLeagalandSupport();
		}
	}
	
	
	
	/// <summary>
	/// Follows the same steps as the legal transition but waits on clips[2]. Both dialogs get (4.1,
	/// 2.2) before the language screen is switched on, and no closing sound is played.
	/// </summary>
	IEnumerator OtvoraJezikEkranAnimacija()
	{
		if(!blokirajKlik)
		{
			blokirajKlik = true;
			
			ResetujStanja();
			
			animator.SetBool("zaPrelazUJezike",true);
			
			
			yield return new WaitForSeconds(clips[2].length);
			
			PodesavanjeDijaloga.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(4.1f,2.2f);
			PodesavanjeDijalogaJezik.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(4.1f,2.2f);
			
			yield return new WaitForSeconds(0.01f);
	
			kontrolaProtoka.UpaliOdabirJezika();
		}
	}
	
	
	
	/// <summary>
	/// Waits only half of clips[0], so the dialog is reset and the previous screen switched on
	/// while the closing animation is still playing.
	/// </summary>
	IEnumerator IzlazIzSobe()
	{
		
		
		if(!blokirajKlik)
		{
			blokirajKlik = true;
			
			ResetujStanja();
			
			animator.SetBool("zatvoriSettings",true);
			
			ZatvranjeDijalogaZvuk();
			
			yield return new WaitForSeconds(clips[0].length/2);
			
			ResetujDijalog();
			
			kontrolaProtoka.UpaliPrethodnuSobu();
			
		}
	}
	
	
	
	/// <summary>
	/// Puts the dialog back with both arguments 0. This runs on a fresh opening and on exit.
	/// </summary>
	void ResetujDijalog()
	{
		PodesavanjeDijaloga.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(0,0);
	}
	
	
	void OnDisable()
	{
		
	}
	
	
	void OtvaranjeDijalogaZvuka()
	{
		kojiZvuk.PustiZvuk(14);
	}
	
	void ZatvranjeDijalogaZvuk()
	{
		kojiZvuk.PustiZvuk(15);
	}
	
	
	
	/// <summary>
	/// Clears blokirajKlik first, because the coroutines that set it never clear it. The Konstante
	/// return flags are one-shot: each is reset here, so the next enable plays the normal opening
	/// animation.
	/// </summary>
	void OnEnable()
	{
		blokirajKlik = false;
		
		
		ProveriGoogle();
		
		
		if(Konstante.vracaIzLegalSupport)
		{
			Konstante.vracaIzLegalSupport = false;
			
			ResetujStanja();
			
			animator.SetBool("zatvoriLegal",true);
		}
		
		else if(Konstante.vracaIzJezikEkrana)
		{
			Konstante.vracaIzJezikEkrana = false;
			
			ResetujStanja();
			
			animator.SetBool("vracaSeIzJeikEkrana",true);
		}
		
		else
		{
			ResetujStanja();
			
		
			animator.SetBool("otvoriSettings",true);
			
			Invoke("OtvaranjeDijalogaZvuka",0.4f);
			
			ResetujDijalog();
		}
		
		//Muzika
		if(PlayerPrefs.GetInt("MuzikaOn",1) == 1)
		{
			// A missing key reads as 1, meaning on. ToggleSound stores 2 for off, so any value
			// other than 1 counts as off.
			Konstante.muzika = true;
		}
		else
		{
			Konstante.muzika = false;
		}
		
		
		
		//Notif
		if(PlayerPrefs.GetInt("NotificationOn",1) == 1)
		{
			Konstante.notifDozvojene = true;
		}
		else
		{
			// While notifications are off, Komunikacija, if it exists, is asked to cancel them
			// every time this screen opens.
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("OtkaziNotifikacije");
			}
			
			Konstante.notifDozvojene = false;
		}
		
		//Jezici
		for(int i = 0; i < zastaveDrzava.Length; i++)
		{
			// Shows only the flag at JezikEkran.brojJezika. SrediJezik runs afterwards and may
			// override this from the saved "jezik" key.
			if(JezikEkran.brojJezika == i)
			{
				zastaveDrzava[i].SetActive(true);
			}
			else
			{
				zastaveDrzava[i].SetActive(false);
			}
		}
		
		// Imena has 26 entries, so brojJezika must be in 0..25 here.
		imeJezika.text = Imena[JezikEkran.brojJezika];
		imeJezika2.text = Imena[JezikEkran.brojJezika];
		
		
		
		// Must come after the loads above, because SrediChecks reads Konstante.muzika and
		// notifDozvojene.
		SrediChecks();
		SrediJezik();
		
		
	}
	
	
	
	/// <summary>
	/// Reads the saved key, defaulting to "Engleski", and shows its flag and name. If the key
	/// matches nothing, brojJezika stays -1, every flag is hidden, and the name texts keep the
	/// values set in OnEnable.
	/// </summary>
	void SrediJezik()
	{
		string TextJezika = PlayerPrefs.GetString("jezik","Engleski");
		
		int brojJezika = -1;
		
		// Only the first zastaveDrzava.Length keys are compared. If keys repeat, the last match
		// wins.
		for(int a = 0 ; a < zastaveDrzava.Length; a++)
		{
			if(ImenaLok[a] == TextJezika)
			{
				brojJezika = a;
			}
		}
		
		for(int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(i == brojJezika)
			{
				zastaveDrzava[i].SetActive(true);
				imeJezika.text = Imena[i];
				imeJezika2.text = Imena[i];
			}
			else
			{
				zastaveDrzava[i].SetActive(false);
			}
		}
		
	}
	
	
	
	void SrediChecks()
	{
		if(Konstante.muzika)
		{
			checkMuzikaOn.SetActive(true);
			checkMuzikaOff.SetActive(false);
		}
		else
		{
			checkMuzikaOn.SetActive(false);
			checkMuzikaOff.SetActive(true);
		}
		
		if(Konstante.notifDozvojene)
		{
			checkNotifOn.SetActive(true);
			checkNotifOff.SetActive(false);
		}
		else
		{
			checkNotifOn.SetActive(false);
			checkNotifOff.SetActive(true);
		}
		
				
	}
	
	
	
	/// <summary>
	/// Flips the music flag, stores 1 for on or 2 for off, and sets AudioListener.volume to 1 or 0
	/// for all audio. Then it refreshes the check marks.
	/// </summary>
	void ToggleSound()
	{
		if(Konstante.muzika)
		{
			Konstante.muzika = false;
			PlayerPrefs.SetInt("MuzikaOn",2);
			AudioListener.volume = 0;
		}
		else
		{
			Konstante.muzika = true;
			PlayerPrefs.SetInt("MuzikaOn",1);
			AudioListener.volume = 1;
		}
		
		SrediChecks();
	}
	
	/// <summary>
	/// Changes only the flag and PlayerPrefs. Cancelling notifications happens in OnEnable the next
	/// time the screen opens with a stored value other than 1.
	/// </summary>
	void ToggleNotif()
	{
		if(Konstante.notifDozvojene)
		{
			Konstante.notifDozvojene = false;
			PlayerPrefs.SetInt("NotificationOn",2);
		}
		else
		{
			Konstante.notifDozvojene = true;
			PlayerPrefs.SetInt("NotificationOn",1);
		}
		
		SrediChecks();
	}
	
	
	
	/// <summary>
	/// Escape first dismisses Chartboost when Konstante.Chartboost is set; otherwise it starts the
	/// exit, which IzlazIzSobe ignores while blokirajKlik is set.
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
				StartCoroutine("IzlazIzSobe");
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
			
			// A click needs a non-empty hit, the same collider on press and release, and no
			// transition in progress.
			if(rez2dKamera != string.Empty && rez2dKamera == rezKamera && !blokirajKlik)
			{
				KlikNa2DObjekat(rezKamera);
			}
				
		
			// Runs whether or not the click counted, so the pressed button's animator is reset
			// either way.
			AnimacijaDugmeta(rez2dKamera,1);
		}


	}
	
	
	
	/// <summary>
	/// Dispatches on the collider name, and every branch plays sound 0. HowToDugme only plays the
	/// sound, and unknown names do nothing.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xSettingsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("IzlazIzSobe");
		}
		else if(imeObjekta == "ZvuciDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleSound();
		}
		else if(imeObjekta == "NotifDugme")
		{
			kojiZvuk.PustiZvuk(0);
			ToggleNotif();
		}
		else if(imeObjekta == "JezikDugme")
		{
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("OtvoraJezikEkranAnimacija");
		}
		else if(imeObjekta == "LegalAndSupportDugme")
		{
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("OtvoraLegalSupportAnimacija");
		}
		else if(imeObjekta == "HowToDugme")
		{
			kojiZvuk.PustiZvuk(0);
		}
		else if(imeObjekta == "MoreGamesDugme")
		{
			kojiZvuk.PustiZvuk(0);
			
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","MoreGames");
			}
		}
		else if(imeObjekta == "SaveDugme")
		{
			// Signed in: requests a cloud save and logs the event. Not signed in: only a sign-in
			// request is sent, and nothing is saved on this click.
			if(prijavljen)
			{
				kojiZvuk.PustiZvuk(0);
				
				if(GameObject.Find("GooglePlay") != null)
				{
					GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");
				}
				
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","SaveToCloud");
				}
			}
			else
			{
				kojiZvuk.PustiZvuk(0);
				
				if(GameObject.Find("GooglePlay") != null)
				{
					GameObject.Find("GooglePlay").SendMessage("LogujSe",true);
				}
			}
			
			
		}
		else if(imeObjekta == "LoadDugme")
		{
			kojiZvuk.PustiZvuk(0);
				
			if(GameObject.Find("GooglePlay") != null)
			{
				GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");
			}
			
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","LoadFromCloud");
			}
		}
	}
	
	
	
	/// <summary>
	/// With on equal to 0, presses the named button and stores its name in pom. Any other value
	/// releases the button in pom and ignores arg. Objects without an Animator are skipped.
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
	/// Adds 4.71 to the screen point's z, builds a ray from HudCamera and casts it up to 30 units.
	/// Returns the hit object's name, or an empty string when nothing is hit.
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
	
	
	
	/// <summary>
	/// Clears every transition bool, so only the one set right after it takes effect.
	/// </summary>
	void ResetujStanja()
	{
		animator.SetBool("otvoriSettings",false);
		animator.SetBool("zatvoriSettings",false);
		animator.SetBool("otvoriLegal",false);
		animator.SetBool("zatvoriLegal",false);
		animator.SetBool("zaPrelazUJezike",false);
		animator.SetBool("vracaSeIzJeikEkrana",false);
	}
	
	
	
	/// <summary>
	/// With saves present, both buttons show, load at x -2.209 and save at x 2.55. Without saves,
	/// load is hidden and save alone sits at x 0.
	/// </summary>
	public void ImaSaveove(bool ima)
	{
		if(ima)
		{
			loadDugme.SetActive(ima);
			saveDugme.SetActive(ima);
			loadDugme.transform.localPosition = new Vector3(-2.209f,-0.00999999f,0);
			saveDugme.transform.localPosition = new Vector3(2.55f,-0.00999999f,0);
		}
		else
		{
			loadDugme.SetActive(false);
			saveDugme.SetActive(!ima);
			loadDugme.transform.localPosition = new Vector3(-2.209f,-0.00999999f,0);
			saveDugme.transform.localPosition = new Vector3(0,-0.00999999f,0);
		}
	}
	
	
	void ProveriGoogle()
	{
		if(GameObject.Find("GooglePlay") != null)
		{
			GameObject.Find("GooglePlay").SendMessage("ProveriSignIn");
		}
	}
	
	
	/// <summary>
	/// Any string other than "logovan" counts as signed out.
	/// </summary>
	public void ProverioGoogle(string pom)
	{
		Debug.Log("proverio google: " + pom);
		
		if(pom == "logovan")
		{
			prijavljen = true;
		}
		else
		{
			prijavljen = false;
		}
	}
	
	
}
