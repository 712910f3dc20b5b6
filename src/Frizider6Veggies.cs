/*
 * Runs one fridge screen of eight items with fixed prices. The current purchase counts are loaded
 * from saved prefs when the screen is enabled and saved when it is disabled. Input is read each
 * frame: a raycast from the HUD camera names the object under the pointer on press and on release,
 * and only a matching pair counts as a click. A click on a "HranaN" object checks coins, spawns a
 * falling copy of item N under the basket holder and raises its count, while other names play a
 * sound and switch screens or open the coin shop.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Frizider6Veggies : MonoBehaviour {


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
	/// Prices indexed by item number 0 to 7, the same index used for spawn positions and prefabs;
	/// for example, item 4 costs 10.
	/// </summary>
	int[] ceneHraneFastFood = {4,4,6,6,10,10,12,12};
	int[] brojHranaVeggies = new int[8];

	void Start () {
		// setPrices
		for(int i=0;i<ceneHolder.Length;i++){
			// Each price holder has two TextMesh children and both get the same text; ceneHolder
			// may hold at most eight entries or the price lookup runs out of range.
			ceneHolder[i].GetChild(0).GetComponent<TextMesh>().text = ceneHraneFastFood[i].ToString();
			ceneHolder[i].GetChild(1).GetComponent<TextMesh>().text = ceneHraneFastFood[i].ToString();
		}
	}

	void OnEnable (){
		// Reloads counts on every enable, passing 0 and 8 as the default value and length for the
		// saved array.
		brojHranaVeggies = PlayerPrefsX.GetIntArray("brojHranaVeggies",0,8);
	}

	void OnDisable (){
		PlayerPrefsX.SetIntArray("brojHranaVeggies",brojHranaVeggies);
	}

	void KupioHranu(int kojaHrana){
		brojHranaVeggies[kojaHrana]++;
	}

	string pom = string.Empty;
	
	void Update () {
		
		// esc, back seeting hud
		if(Input.GetKeyUp(KeyCode.Escape)){
			// With Konstante.Chartboost set, Escape asks the "Komunikacija" object to hide its
			// overlay instead of leaving the screen.
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UpaliSobuKuhinju();
			}
		}

		if (Input.GetMouseButtonDown(0)){
			// The name hit on press is kept in rez2dKamera so the release can be compared against
			// it.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if (Input.GetMouseButtonUp(0)){
			string rezRelease = RaycastFunct2DCamera(Input.mousePosition);
			// Dragging off a button cancels it: a press on "Hrana2" and a release on empty space
			// give "Hrana2" and "", so nothing is bought, yet the button animation is still
			// released below. A press and release that both miss compare "" with "" and reach
			// KlikNa2DObjekat, where an empty name matches no branch.
			if(rez2dKamera == rezRelease){
				KlikNa2DObjekat(rezRelease);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	

	void KlikNa2DObjekat(string imeObjekta){
		Debug.Log("klik na " + imeObjekta);

		if(imeObjekta == "xDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSobuKuhinju();
			
		}else if (imeObjekta == "StrelicaLevoDugme"){
			kojiZvuk.PustiZvuk(0);
			int kojiEkran = 25;
			kontrolaProtoka.UpaliFrizider(kojiEkran);
		}else if (imeObjekta == "StrelicaDesnoDugme"){
			kojiZvuk.PustiZvuk(0);
			int kojiEkran = 21;
			kontrolaProtoka.UpaliFrizider(kojiEkran);
		}
		
		else if(imeObjekta.Contains("Hrana")){
			// int.parse
			int kojaHrana = int.Parse(imeObjekta.Substring(5)); // remove Hrana
			KupiHranu(kojaHrana);
		}else if(imeObjekta == "CoinsHolderDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliShopZaCoins();
		}
	}


	void KupiHranu(int kojaHrana){

		// proveri da li ima dovoljno novcica
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(ceneHraneFastFood[kojaHrana])){

			// zvuk
			kojiZvuk.ZaustaviSveZvuke();
			// All sounds are stopped first so the purchase sound is not layered over another one.
			kojiZvuk.PustiZvuk(6);

			// instantiraj hranu
			InstancirajHranu(kojaHrana);

			// dodaj kupljen proizvod za persistent
			KupioHranu(kojaHrana);
		}else{
			kojiZvuk.PustiZvuk(5);
			Debug.Log("prikazi not enought coins");
			kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
		}
	}

	void InstancirajHranu (int kojaHrana){
		// The prefab and its spawn point are taken at the same index, so both arrays must be
		// ordered like the price list.
		GameObject hrana = Instantiate(hraneKojePadaju[kojaHrana],hraneZaPozicije[kojaHrana].position,Quaternion.identity) as GameObject;
		hrana.transform.parent = holderZaKupljenuHranu;
		// Putting the new item first gives it sibling index 0, so the holder's restacking places
		// it at z 0 and its trimming removes the oldest items.
		hrana.transform.SetAsFirstSibling();
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}


	/// <summary>
	/// On press (on == 0) the name is stored in pom, and on release pom is used and arg is ignored,
	/// so the same button that was pressed is released even if the pointer moved.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if(on ==0){
			pom = arg;
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
		}			
		else if(GameObject.Find(pom) != null)
			if(GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
	}


	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		// napravi ray od tacka kojem je pritisnut mouse do pravog hit
		// na kameru prebaco 4.71 u z
		Ray rayPocetakIskos = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

		if(Physics.Raycast(rayPocetakIskos,out hit, 30f)){
			// Returns the hit object's name, or an empty string on a miss, and the callers
			// dispatch on this name.
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}
}
