/*
 * Shows the sleep dialog for a player who cannot pay to wake up, with the diamond shop as the only
 * way out. Any other tap flashes a highlight effect. Taps are matched by name from press to
 * release, and Konstante.dialogActive stays set while the dialog is enabled.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using Chartboost = ChartboostSDK.Chartboost;

public class SleepTajmerBezDijamanata : MonoBehaviour {

	public Camera HudCamera;
	
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaEnergija energije;
	
	private bool blokirajKlik;
	public GameObject dugmeEfektKruzni,dugmeEfektBljesak;
	
	void Start () {
		
	}
	
	void OnEnable()
	{
		dugmeEfektKruzni.SetActive(true);
		
		blokirajKlik = false;
		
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
			// Escape is ignored during the tutorial. Otherwise it dismisses a Chartboost ad, or
			// leaves through KontrolaEnergija.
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
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		
		// Advances the tutorial when it is active, stops two sounds, and marks that the game
		// should return to the sleep dialog. It then swaps this dialog for the diamond shop and
		// logs the event.
		if(imeObjekta == "ShopDugme")
		{
			if(TutorijalGlavnaScena.tutorijalAktivan == true)
				TutorijalGlavnaScena.tutorijalGlavnaSkripta.PresaoUShopTutorijal();
			
			kojiZvuk.ZaustaviJedanZvuk(47);
			kojiZvuk.ZaustaviJedanZvuk(73);
			
			Konstante.vratiMeNaDijalogSpavanja = true;
			
			kontrolaProtoka.UgasiSveDijaloge();
			kontrolaProtoka.UpaliShopZaDijamante();
			
			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","IdeUShopIzSleepTimerDijaloga");
		}
		else
		{
			// Any other release ends up here, including one where press and release both hit
			// nothing, since both names are then empty. Restarting the coroutine restarts the
			// two-second flash.
			StopCoroutine("EfekatBljesak");
			StartCoroutine("EfekatBljesak");
		}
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
