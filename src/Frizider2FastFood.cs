/*
 * Handles one item shop screen through the mouse. A press raycasts from HudCamera, remembers the
 * hit object's name and sets that button's dugmePritisnuto animation flag. A release raycasts
 * again and acts only on the same name: a close button, two arrows that pass fixed numbers to
 * UpaliFrizider, a coin shop button, or an item name that starts a purchase. A paid item is
 * instantiated at its marker position, parented to holderZaKupljenuHranu and counted in
 * brojHranaFast, which PlayerPrefsX loads on enable and stores on disable.
 */
using UnityEngine;
using System;

public class Frizider2FastFood : MonoBehaviour {
	
	public Transform holderZaKupljenuHranu;
	public Camera HudCamera;
	string rez2dKamera;
	public Transform[] hraneZaPozicije;
	public GameObject[] hraneKojePadaju;
	public CoinsKontroler KontrolerNovcica;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	public Transform[] ceneHolder;
	
	/// <summary>
	/// Prices come in pairs: items 0 and 1 cost 4, 2 and 3 cost 6, 4 and 5 cost 10, 6 and 7 cost
	/// 12.
	/// </summary>
	private int[] ceneHraneFastFood = new int[]{4,4,6,6,10,10,12,12};
	
	private int[] brojHranaFast = new int[8];
	
	string pom = string.Empty;
	// Use this for initialization
	void Start () {
		for(int i=0;i<ceneHolder.Length;i++){
			ceneHolder[i].GetChild(0).GetComponent<TextMesh>().text = ceneHraneFastFood[i].ToString();
			ceneHolder[i].GetChild(1).GetComponent<TextMesh>().text = ceneHraneFastFood[i].ToString();
		}
		
	}
	
	void OnEnable(){
		// The loaded array replaces the current one each time the component is enabled, so counts
		// only persist through the save in OnDisable.
		brojHranaFast = PlayerPrefsX.GetIntArray("brojHranaFast",0,8);
	}
	
	void OnDisable(){
		PlayerPrefsX.SetIntArray("brojHranaFast",brojHranaFast);
	}
	
	void KupioHranu(int kojaHrana){
		brojHranaFast[kojaHrana]++;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			// While Konstante.Chartboost is set, Escape only sends SkloniChartboost to the
			// Komunikacija object if it exists; the kitchen room is not opened.
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UpaliSobuKuhinju();
			}
		}
		if(Input.GetMouseButtonDown(0)){
			// Kept until the button is released; an empty string means the ray hit nothing.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if(Input.GetMouseButtonUp(0)){
			string pom2 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == pom2){
				KlikNa2DObjekat(pom2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	
	//********************************************************************
	
	
	
	
	
	//*******************************************************
	//hendlovanje dugmica klik na objekat
	//*******************************************************
	private void KlikNa2DObjekat(string imeObjekta){
		Debug.Log("klik na " + imeObjekta);
		if(imeObjekta == "xDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSobuKuhinju();
			
		}else if(imeObjekta == "StrelicaLevoDugme"){
			kojiZvuk.PustiZvuk(0);
			int kojiFrizider = 21;
			kontrolaProtoka.UpaliFrizider(kojiFrizider);

		}else if(imeObjekta == "StrelicaDesnoDugme"){
			kojiZvuk.PustiZvuk(0);
			int kojiFrizider = 23;
			kontrolaProtoka.UpaliFrizider(kojiFrizider);

			
		}else if(imeObjekta.Contains("Hrana")){
			// Substring(5) drops the leading Hrana, so "Hrana6" yields 6, priced at 12.
			int ktaHrana = int.Parse(imeObjekta.Substring(5));
			KupiHranu(ktaHrana);
		}else if(imeObjekta == "CoinsHolderDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliShopZaCoins();
		}
	}
	
	
	void KupiHranu(int kojaHrana){
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHraneFastFood[kojaHrana])){
			// All sounds are stopped first so that purchase sound 6 is not mixed with others.
			kojiZvuk.ZaustaviSveZvuke();
			kojiZvuk.PustiZvuk(6);
			InstancirajHranu(kojaHrana);
			KupioHranu(kojaHrana);
			
		}else{
			kojiZvuk.PustiZvuk(5);
			Debug.Log("prikazi not enought coins");
			kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
		}
	}
	
	
	
	void InstancirajHranu(int kojaHrana){
		GameObject hraInst =  (GameObject)Instantiate(hraneKojePadaju[kojaHrana],hraneZaPozicije[kojaHrana].position,Quaternion.identity);
		hraInst.transform.parent = holderZaKupljenuHranu;
		// Putting the clone first in the holder's child order happens before DodataHrana is sent,
		// so the holder sees the new child at index 0.
		hraInst.transform.SetAsFirstSibling();
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}
	
	/// <summary>
	/// animacija dugmeta On = 0 za On On animacije i On = 1 za On On animacije
	/// </summary>
	/// <param name="arg">Argument.</param>
	/// <param name="on">On.</param>
	void AnimacijaDugmeta(string arg,int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null &&GameObject.Find(pom).GetComponent<Animator>() !=null ){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else if(GameObject.Find(pom) != null &&GameObject.Find(pom).GetComponent<Animator>() !=null ){
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
	/// <summary>
	///vraca string od objekta na koji je kameru usmerio
	/// </summary>
	/// <returns>The funct2 d camera.</returns>
	/// <param name="tach">Tach.</param>
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	
}
