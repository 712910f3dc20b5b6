/*
 * Shows the sleep dialog with a paid wake-up. With enough diamonds, the diamond button plays a
 * three-second skip in which a copy of the remaining-time text counts down to zero. After that,
 * energy is restored and the dialog closes. Update handles Escape and taps, and ticks that
 * countdown while upaliTajmer is set. Other taps flash a highlight effect.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using Chartboost = ChartboostSDK.Chartboost;

public class SleepTajmerNormal : MonoBehaviour {

	public Camera HudCamera;
	
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;
	public KontrolaEnergija energije;
	public CoinsKontroler kontrolaNovcica;
	
	private bool blokirajKlik;
	public GameObject dugmeEfektKruzni,dugmeEfektBljesak;
	
	public GameObject ceoEkran,skipEfekat,pravoVremeDoKraja,laznoVremeDoKraja;
	public TextMesh laznoVremeText;
	public KontrolaTajmeraSpavanje kontrolaTajmera;
	
	void Start () {
		
	}
	
	void OnEnable()
	{
		// Restores the normal view on every opening, because a skip swaps these objects.
		ceoEkran.SetActive(true);
		skipEfekat.SetActive(false);
		
		pravoVremeDoKraja.SetActive(true);
		laznoVremeDoKraja.SetActive(false);
		
		dugmeEfektKruzni.SetActive(true);
		
		Konstante.dialogActive = true;
	}
	
	void OnDisable()
	{
		StopCoroutine("EfekatBljesak");
		
		Konstante.dialogActive = false;
	}   
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(TutorijalGlavnaScena.tutorijalAktivan == true)
				return;
			
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost"); 
			}
			else
				energije.IzlaziIzIgreSigurno();
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);	
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string temp = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera == temp && blokirajKlik == false)
			{	
				KlikNa2DObjekat(temp);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		}

		// The fake countdown drains in three seconds. For example, 3725.2 s left rounds up to
		// 3726, which gives 1 h, 2 min, 6 s and shows "01:02:06". Under an hour only "mm:ss" is
		// shown.
		if(upaliTajmer == true)
		{
			vremePunjenjaSec -= korak * Time.deltaTime;
			
			float hours,minutes,seconds;
			
			int prslemenjanInt = Mathf.CeilToInt(vremePunjenjaSec);
			
			hours = prslemenjanInt/3600;
			minutes = (prslemenjanInt/60)%60;
			seconds = prslemenjanInt%60;
			
			if(hours >= 1)
				laznoVremeText.text = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes,seconds);
			else
				laznoVremeText.text = string.Format("{0:00}:{1:00}", minutes,seconds);			
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		
		if(imeObjekta == "DijamantDugme")
		{
			// This line only checks whether the player has enough diamonds; the amount checked is
			// Konstante.brojDijamanataZaBudjenje.
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanata(Konstante.brojDijamanataZaBudjenje))
			{
				StartCoroutine("SkipovaoSpavanje");
				
				kojiZvuk.ZaustaviSveZvuke();	
				kojiZvuk.PustiLoop(39);
				
				Debug.Log(" Kupio budjenje ");
				
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","SkipovaoSpavanje");
			}
		}
		else
		{
			StopCoroutine("EfekatBljesak");
			StartCoroutine("EfekatBljesak");
		}
	}
	
	/// <summary>
	/// Marks sleep as ended in PlayerPrefs, then replaces the real time with a fake copy that
	/// starts from the same text. With 900 s left, korak is 300 per second. After three seconds the
	/// views are restored, then energy is refilled, sound 39 stops, the tutorial is notified and
	/// the dialogs close.
	/// </summary>
	IEnumerator SkipovaoSpavanje()
	{
		PlayerPrefs.SetString("OstavljenDaSpava","ne");
		
		vremePunjenjaSec = kontrolaTajmera.VratiVremeSpavanje();
		korak = vremePunjenjaSec / 3f;
		
		ceoEkran.SetActive(false);
		
		laznoVremeText.text = pravoVremeDoKraja.GetComponent<TextMesh>().text;
		pravoVremeDoKraja.SetActive(false);
		laznoVremeDoKraja.SetActive(true);
		
		skipEfekat.SetActive(true);
		
		upaliTajmer = true;
		
		yield return new WaitForSeconds(3f);
		
		upaliTajmer = false;
		
		skipEfekat.SetActive(false);
		
		pravoVremeDoKraja.SetActive(true);
		laznoVremeDoKraja.SetActive(false);
		
		animacije.StopirajKoritinuKodPrekidaSpavanja();
		
		energije.PopioPotionEnergijaSpavanje();
		
		ceoEkran.SetActive(true);
		
		kojiZvuk.ZaustaviJedanZvuk(39);
		
		if(TutorijalGlavnaScena.tutorijalAktivan == true)
			TutorijalGlavnaScena.tutorijalGlavnaSkripta.KliknuoSkipSleepTutorijal();
		
		kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
	}
	
	IEnumerator EfekatBljesak()
	{
		dugmeEfektBljesak.SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		dugmeEfektBljesak.SetActive(false);
	}
	
	string pom = string.Empty;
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
	/// Read only by Update while upaliTajmer is set. SkipovaoSpavanje sets both values before the
	/// countdown starts.
	/// </summary>
	float vremePunjenjaSec = 0;
	float korak = 300;
	
	bool upaliTajmer;
	
	/// <summary>
	/// Returns the name of the transform hit within 30 units from the HUD camera, or an empty
	/// string.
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
