/*
 * Runs the language picker. On enable it plays an opening animation and highlights the flag of the
 * language saved under "jezik". A click on a flag button saves the new language and calls
 * PromeniJezik on the xmlParser component. Back and close run coroutines that play an exit
 * animation, wait for clip lengths and then open settings or the previous room. blokirajKlik is
 * set by either coroutine and cleared only in OnEnable, so only one exit runs and later clicks are
 * ignored.
 */
using UnityEngine;
using System.Collections;

public class JezikEkran : MonoBehaviour
{
    #region  Delklaracije
	Vector3 pocetnaSlider;
	float granicaDole;
	float granicaGore;
	Vector3 pocetnaMis;
	public Camera HudCamera;
	float vremeKlika;
	string rez2dKamera;
	public ItemsControllScript itemControl;
	/// <summary>
	/// Saved language keys; a flag button's numeric suffix indexes both this array and
	/// zastaveDrzava.
	/// </summary>
	string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki"
	,"Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski",
	"Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski"
	,"Koreanski","Madjarski","Rumunski"};
	
	string[] Imena = {"English","Français","Español","Pусский","Português","Deutsch","العربية",
	"Nederlands","Türk","Danske","Italiano","Việt","Melayu","Indonesia","ภาษาไทย","Polish","Srpski","Hrvatski",
	"China","Norwegian","Svenska","日本語","Čeština","한국어/조선말","Magyar","Română"};
	
	public static int brojJezika = 0;
	string prethodniJezik = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Transform Obelezivac;
	public GameObject[] zastaveDrzava; 
	public GameObject[] okvirIkonica;
	public Color Providna;
	public Color Neprovidna;
	public Animator animator;
	public AnimationClip[] clips;
	bool blokirajKlik;
	public SettingsEkran settings;
	public GameObject podesavanjeEkran;
	
	#endregion


	/// <summary>
	/// Clears every animator bool this screen uses, so the one set next is the only active state.
	/// </summary>
	void ResetujStanja()
	{
		animator.SetBool("otvoriJezik",false);
		animator.SetBool("zatvoriJezik",false);
		
		animator.SetBool("backjezik",false);
		animator.SetBool("backIzlaz",false);
	}
	
	/// <summary>
	/// A call while blokirajKlik is already set does nothing; otherwise the flag in Konstante is
	/// set and settings open after clips[1] has played.
	/// </summary>
	IEnumerator BackUSettings()
	{
		if(!blokirajKlik)
		{
			Konstante.vracaIzJezikEkrana = true;
			blokirajKlik = true;
			ResetujStanja();
			
			
			animator.SetBool("backjezik",true);
			yield return new WaitForSeconds(clips[1].length);
			kontrolaProtoka.UpaliSettings();
		}
	}
	
	IEnumerator IzlazIzEkrana()
	{
		if(!blokirajKlik)
		{
		blokirajKlik = true;
		ResetujStanja();
		
		
		animator.SetBool("backIzlaz",true);
		// Example: a 1 s clips[1] gives 0.6 s here, and with a 1 s clips[0] about 0.53 s more pass
		// before the previous room opens.
		yield return new WaitForSeconds(clips[1].length /2f + 0.1f);
		animator.SetBool("backIzlaz", false);
		animator.SetBool("zatvoriJezik",true);  
			        yield return new WaitForSeconds(0.03f);
			        kojiZvuk.PustiZvuk(15);
        yield return new WaitForSeconds(clips[0].length /2f);
		podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(4.1f,2.2f);
		kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}
	
	void OnEnable()
	{
		blokirajKlik = false;
		ResetujStanja();
		animator.SetBool("otvoriJezik",true);
		ProveriJezik();
		podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(4.1f,2.2f);
	}

	
	
	/// <summary>
	/// Searches the first zastaveDrzava.Length entries of ImenaLok for the saved language (default
	/// "Engleski"), so zastaveDrzava must not be longer than ImenaLok's 26 entries. The match
	/// becomes prethodniJezik, its flag turns opaque and the marker is reparented onto it. With no
	/// match, every flag becomes transparent and the marker stays where it is.
	/// </summary>
	void ProveriJezik()
	{
		string tren = PlayerPrefs.GetString("jezik","Engleski");
		int RB = -1;
		for(int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(ImenaLok[i] == tren)
			{
				RB = i;
				prethodniJezik = ImenaLok[i];
			}
		}
		
		for(int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(i == RB)
			{
				zastaveDrzava[i].GetComponent<UnityEngine.UI.Image>().color = Neprovidna;
				if(Obelezivac != null)
				{
					Obelezivac.transform.parent = zastaveDrzava[i].transform;
					Obelezivac.position = zastaveDrzava[i].transform.position;	
				}
			}else
			{
				zastaveDrzava[i].GetComponent<UnityEngine.UI.Image>().color = Providna;
			}
		}
	}
	
	/// <summary>
	/// Moves the marker without reparenting it, unlike ProveriJezik, and saves the new key before
	/// the xmlParser call.
	/// </summary>
	void PromeniJezik(int jezikBroj)
	{
		for(int i = 0; i < zastaveDrzava.Length; i++)
		{
			if(i == jezikBroj)
			{
				zastaveDrzava[i].GetComponent<UnityEngine.UI.Image>().color = Neprovidna;
				if(Obelezivac != null)
				{
					Obelezivac.position = zastaveDrzava[i].transform.position;	
				}
			}else
			{
				zastaveDrzava[i].GetComponent<UnityEngine.UI.Image>().color = Providna;
			}
		}
		PlayerPrefs.SetString("jezik", ImenaLok[jezikBroj]);
		Debug.Log("Menja jezik na: " + ImenaLok[jezikBroj]);
		gameObject.GetComponent<xmlParser>().PromeniJezik();
	}
	
    // Update is called once per frame
    void Update()
	{
		#region MOUSE
		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");	
				}
			}else{
				// Escape is not gated by blokirajKlik here; BackUSettings checks the flag itself.
				StartCoroutine("BackUSettings");
			}
		}
		
		if ( Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);      
			AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if ( Input.GetMouseButtonUp(0))
        {
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			// Clicks are ignored once an exit coroutine has set blokirajKlik.
			if (rez2dKamera == rez2 && !blokirajKlik)
			{
				KlikNa2DObjekat(rez2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
        }
		
		#endregion
	}
	void KlikNa2DObjekat(string imeObjekta)
    {
		Debug.Log("Klika: " + imeObjekta);
		
		// The number after the ten characters of "JezikDugme" is the index. Example: "JezikDugme3"
		// gives 3, which is "Ruski". The suffix must parse as an int within range. Picking the
		// current language again changes nothing.
		if (imeObjekta.Contains("JezikDugme"))
		{
			kojiZvuk.PustiZvuk(0);
			string tren = imeObjekta.Substring(10);
			int j = int.Parse(tren);
			Debug.Log("Prethodni Jezik je "+prethodniJezik);
			Debug.Log("Kliknuti Jezik je "+ImenaLok[j]);
			if(ImenaLok[j] != prethodniJezik)
			{
				prethodniJezik = ImenaLok[j];
				PromeniJezik(j);
			}
		}else if(imeObjekta == "xDugmeJezikEkran")
		{
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("IzlazIzEkrana");
			
			
		}else if(imeObjekta == "backDugmeJezikEkran")
		{
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("BackUSettings");
		}
	}
	
	#region Animacije Dugmadi
	string pom = "";
	/// <summary>
	/// Release clears the pressed state on the object stored at press time.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;		
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
		}else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	#endregion
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
    {
		RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
        if( Physics.Raycast( ray, out hit, 30))
        {
            return hit.transform.name;
        }
		return "";
    }
	
	
}
