/*
 * Runs the legal and support screen. It plays an opening animation on enable and turns matching
 * press/release raycasts into clicks. Clicks either forward privacy, credits or FAQ requests to
 * the Komunikacija object or leave the screen. Leaving goes through one of two coroutines that
 * animate, wait on a clip length and then show settings or the previous room. blokirajKlik is
 * cleared only in OnEnable, so one exit runs and later clicks are ignored.
 */
using UnityEngine;
using System.Collections;

public class LegalAndSuppport : MonoBehaviour
{
    #region Delklaracije
	public Camera HudCamera;
	string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public SettingsEkran settings;
	public GameObject podesavanjeEkran;
	
	
	public Animator animator;
	public AnimationClip[] clips;
	bool blokirajKlik;
	#endregion
	
    void Start()
	{
	}
	
	void OnEnable()
	{
		blokirajKlik = false;
		ResetujsStanja();
		animator.SetBool("otvori",true);
		     podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(4.1f,0);
		
	
	}
	
	/// <summary>
	/// Clears all three animator bools, so the next one set is the only active state.
	/// </summary>
	void ResetujsStanja()
	{
		animator.SetBool("otvori",false);
		
		animator.SetBool("zatvori",false);
		animator.SetBool("vracaSeUSettings",false);
	}
	
	/// <summary>
	/// A call while blocked does nothing; otherwise it sets Konstante.vracaIzLegalSupport, plays
	/// the return animation and opens settings once clips[1] has finished.
	/// </summary>
	IEnumerator OtvoriSettings()
	{
		if(!blokirajKlik)
		{
			Konstante.vracaIzLegalSupport = true;
			blokirajKlik = true;
			
			ResetujsStanja();
			
			animator.SetBool("vracaSeUSettings",true);
			yield return new WaitForSeconds(clips[1].length);
			
			kontrolaProtoka.UpaliSettings();
		}
	}
	
	IEnumerator IzlazIzSobe()
	{
		if(!blokirajKlik)
		{
			
			blokirajKlik = true;
			
			ResetujsStanja();
			
			animator.SetBool("zatvori",true);
			// Leaves after half of clips[0], for example 0.4 s for a 0.8 s clip.
			yield return new WaitForSeconds(clips[0].length/2);
			
		    podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(4.1f,0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}
    void Update()
	{
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");	
				}
			}else{
				
				StartCoroutine("OtvoriSettings");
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
			// Clicks are ignored once either exit coroutine has set blokirajKlik.
			if (rez2dKamera == rez2 && !blokirajKlik)
			{
				KlikNa2DObjekat(rez2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
	
	
	void KlikNa2DObjekat(string imeObjekta)
    {
        if ( imeObjekta == "xDugmeLegalAndSupport" )
		{
        	kojiZvuk.PustiZvuk(0);
			StartCoroutine("IzlazIzSobe");
		    // StartCoroutine runs IzlazIzSobe up to its first wait before returning, so the
		    // closing animation is already set when this second sound plays.
		    kojiZvuk.PustiZvuk(15);
		}else if(imeObjekta == "backDugmeLegalAndSupport")
		{
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("OtvoriSettings");
		}else if(imeObjekta == "PrivacyDugme")
		{
			kojiZvuk.PustiZvuk(0);
			// Each info button acts only when a Komunikacija object exists, which then receives
			// RazneFunkcije with a keyword naming the request.
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","PrivacyPolicy");
			}
		}else if(imeObjekta == "CreditsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","Credits");
			}
		}else if(imeObjekta == "FAQDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","CallFAQ");
			}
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
	
	/// <summary>
	/// Returns the name of the first transform hit within 30 units, or an empty string.
	/// </summary>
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
