/*
 * Runs the combined food shop with six categories of eight items each: drinks, fast food, fruits,
 * meals, sweets and veggies. One of six flags marks the active category, and that flag picks the
 * price table, the Resources prefab folder and the counts array each purchase uses. Start writes
 * every price and energy label and then selects drinks. OnEnable loads the six saved count arrays
 * and starts loop sound 72, and OnDisable saves them and stops it. Clicks use the same
 * press/release raycast matching as the single fridge screen, except that a drag reported through
 * AktivanSlajder during the press turns the release into a no-op.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FrizideriSvi : MonoBehaviour {

	public Transform holderZaKupljenuHranu;
	public Camera HudCamera; 
	string rez2dKamera;
	public Transform[] hraneZaPozicije;
	/// <summary>
	/// Category panels and their markers, indexed 0 to 5 in the order drinks, fast food, fruits,
	/// meals, sweets, veggies, as used by UpaliTipHrane.
	/// </summary>
	public GameObject[] TipoviHrane;
	public GameObject[] Marker;
	public CoinsKontroler KontrolerNovcica;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	/// <summary>
	/// Energy label transforms per category; each must carry a TextMesh directly, unlike the price
	/// holders, which use two children.
	/// </summary>
	public Transform[] energijeDrinkTXT;
	public Transform[] energijeFastFoodTXT;
	public Transform[] energijeFruitsTXT;
	public Transform[] energijeMealsTXT;
	public Transform[] energijeSweetsTXT;
	public Transform[] energijeVeggiesTXT;
	public Transform[] ceneHolderDrinks;
	public Transform[] ceneHolderFastFood;
	public Transform[] ceneHolderFruits;
	public Transform[] ceneHolderMeals;
	public Transform[] ceneHolderSweet;
	public Transform[] ceneHolderVeggies;
	public ScrollRect scrol;
	Vector3 pocetnaPozicijaMisa;

	/// <summary>
	/// Prices by category and item number 0 to 7; meals cost more, so meals item 6 costs 40 against
	/// 15 in every other category.
	/// </summary>
	int[] ceneHraneDrinks = {3,3,5,5,8,8,15,15};
	int[] ceneHraneFastFood = {3,3,5,5,8,8,15,15};
	int[] ceneHraneFruits = {3,3,5,5,8,8,15,15};
	int[] ceneHraneMeals = {15,15,20,20,30,30,40,40};
	int[] ceneHraneSweets = {3,3,5,5,8,8,15,15};
	int[] ceneHraneVeggies = {3,3,5,5,8,8,15,15};

	/// <summary>
	/// Energy gains shown as "+N%" labels and returned by VratiEnergijuTrenutneHrane; drinks item 2
	/// shows "+15%".
	/// </summary>
	int[] energijeDrinks = {10,10,15,15,25,25,35,35};
	int[] energijeFastFood = {10,10,15,15,25,25,35,35};
	int[] energijeFruits = {10,10,15,15,25,25,35,35};
	int[] energijeMeals = {35,35,40,40,50,50,60,60};
	int[] energijeSweets = {10,10,15,15,25,25,35,35};
	int[] energijeVeggies = {10,10,15,15,25,25,35,35};


	/// <summary>
	/// Per-category purchase counts, overwritten from prefs in OnEnable and written back in
	/// OnDisable.
	/// </summary>
	int[] brojHranaDrinks = new int[8];
	int[] brojHranaFast = new int[8];
	int[] brojHranaFruits = new int[8];
	int[] brojHranaMeals = new int[8];
	int[] brojHranaSweet = new int[8];
	int[] brojHranaVeggies = new int[8];

	/// <summary>
	/// Set by StopDrag while a scroll drag is under way and cleared on each new press, so it only
	/// reflects drags that began after the current press.
	/// </summary>
	bool aktivanSlajder;
	/// <summary>
	/// After SetujAktivnuHranu exactly one of these six flags is true, and before Start has run all
	/// six are false.
	/// </summary>
	bool aktivnaHranaDrinks;
	bool aktivnaHranaFastFood;
	bool aktivnaHranaFrutis;
	bool aktivnaHranaMeals;
	bool aktivnaHranaSweet;
	bool aktivnaHranaVeggies;

	void Start () {
		PodesiCeneEnergije();
	}

	void OnEnable (){
		brojHranaDrinks = PlayerPrefsX.GetIntArray("brojHranaDrinks",0,8);
		brojHranaFast = PlayerPrefsX.GetIntArray("brojHranaFast",0,8);
		brojHranaFruits = PlayerPrefsX.GetIntArray("brojHranaFruits",0,8);
		brojHranaMeals = PlayerPrefsX.GetIntArray("brojHranaMeals",0,8);
		brojHranaSweet = PlayerPrefsX.GetIntArray("brojHranaSweet",0,8);
		brojHranaVeggies = PlayerPrefsX.GetIntArray("brojHranaVeggies",0,8);

		// zvuk
		kojiZvuk.PustiLoop(72); 
	}

	void OnDisable (){
		// cuva se stanje broj hrane
		PlayerPrefsX.SetIntArray("brojHranaDrinks",brojHranaDrinks);
		PlayerPrefsX.SetIntArray("brojHranaFast",brojHranaFast);
		PlayerPrefsX.SetIntArray("brojHranaFruits",brojHranaFruits);
		PlayerPrefsX.SetIntArray("brojHranaMeals",brojHranaMeals);
		PlayerPrefsX.SetIntArray("brojHranaSweet",brojHranaSweet);
		PlayerPrefsX.SetIntArray("brojHranaVeggies",brojHranaVeggies);
		// zvuk
		kojiZvuk.ZaustaviJedanZvuk(72);
	}

	/// <summary>
	/// Raises the count in the active category's array only; with no flag set nothing is counted.
	/// </summary>
	void KupioHranu(int kojaHrana){
		if(aktivnaHranaDrinks){
			brojHranaDrinks[kojaHrana]++;
		}else if(aktivnaHranaFastFood){
			brojHranaFast[kojaHrana]++;
		}else if(aktivnaHranaFrutis){
			brojHranaFruits[kojaHrana]++;
		}else if(aktivnaHranaMeals){
			brojHranaMeals[kojaHrana]++;
		}else if(aktivnaHranaSweet){
			brojHranaSweet[kojaHrana]++;
		}else if(aktivnaHranaVeggies){
			brojHranaVeggies[kojaHrana]++;
		}
	}

	string pom = string.Empty;
	
	void Update () {
		
		// esc, back seeting hud
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrolaProtoka.UpaliSobuKuhinju();
			}
		}

		if (Input.GetMouseButtonDown(0)){
			aktivanSlajder = false;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if (Input.GetMouseButtonUp(0)){
			string rezRelease = RaycastFunct2DCamera(Input.mousePosition);
			// A release after a scroll drag only lifts the pressed button and returns, so
			// scrolling the list never buys the item it started on.
			if(aktivanSlajder){
				aktivanSlajder = false;
				AnimacijaDugmeta(rez2dKamera,1);
				return;
			}
			// As in the single fridge screen, only a press and release on the same name count as a
			// click.
			if(rez2dKamera == rezRelease){
				KlikNa2DObjekat(rezRelease);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}

	}

	/// <summary>
	/// Called by StopDrag from its drag handler, which is what makes the release check above work.
	/// </summary>
	public void AktivanSlajder(bool arg){
		aktivanSlajder = arg;
	}

	#region Klik metode
	/// <summary>
	/// Public as well as called from Update, so it can dispatch a click by object name alone.
	/// </summary>
	public void KlikNa2DObjekat(string imeObjekta){
		Debug.Log("klik na " + imeObjekta);


		if(imeObjekta == "xDugmeFoodShop"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSobuKuhinju();
			
		}else if (imeObjekta == "DrinksDugme"){
			kojiZvuk.PustiZvuk(0);
			SetujAktivnuHranu(imeObjekta);
		}else if (imeObjekta == "FastFoodDugme"){
			kojiZvuk.PustiZvuk(0);
			SetujAktivnuHranu(imeObjekta);
		}else if (imeObjekta == "FruitsDugme"){
			kojiZvuk.PustiZvuk(0);
			SetujAktivnuHranu(imeObjekta);
		}else if (imeObjekta == "MealsDugme"){
			kojiZvuk.PustiZvuk(0);
			SetujAktivnuHranu(imeObjekta);
		}else if (imeObjekta == "SweetsDugme"){
			kojiZvuk.PustiZvuk(0);
			SetujAktivnuHranu(imeObjekta);
		}else if (imeObjekta == "VeggiesDugme"){
			kojiZvuk.PustiZvuk(0);
			SetujAktivnuHranu(imeObjekta);
		}
		else if(imeObjekta.Contains("Hrana")){
			// int.parse
			int kojaHrana = int.Parse(imeObjekta.Substring(5)); // remove Hrana
			KupiHranu(kojaHrana);
		}else if(imeObjekta == "CoinsHolderDugme"){
			kojiZvuk.PustiZvuk(0);
			// drgim ekranom da se pokaze iz frizidera
			Konstante.shopIzFrizidera = true;
			kontrolaProtoka.UpaliShopZaCoins();
		}
	}
	#endregion

	#region Energije i kupovina, setovanja
	void KupiHranu(int kojaHrana){

		// Stays 1 only when no category flag is set; for example, with meals active, item 4 costs
		// ceneHraneMeals[4] = 30.
		int cenaHrane = 1;
		if(aktivnaHranaDrinks){
			cenaHrane = ceneHraneDrinks[kojaHrana];
		}else if(aktivnaHranaFastFood){
			cenaHrane = ceneHraneFastFood[kojaHrana];
		}else if(aktivnaHranaFrutis){
			cenaHrane = ceneHraneFruits[kojaHrana];
		}else if(aktivnaHranaMeals){
			cenaHrane = ceneHraneMeals[kojaHrana];
		}else if(aktivnaHranaSweet){
			cenaHrane = ceneHraneSweets[kojaHrana];
		}else if(aktivnaHranaVeggies){
			cenaHrane = ceneHraneVeggies[kojaHrana];
		}

		// The purchase sound, spawn and count happen only when the coin check passes, and
		// otherwise the not-enough-coins dialog is shown.
		if(KontrolerNovcica.ProveriDaLiImaDovoljnoKoina(cenaHrane)){
			kojiZvuk.PustiZvuk(5);
			InstancirajHranu(kojaHrana);
			KupioHranu(kojaHrana);
		}else{
			// kad nema dovoljno coina
			kojiZvuk.PustiZvuk(9);
			Debug.Log("prikazi not enought coins");
			kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
		}
	}

	void InstancirajHranu(int kojaHrana){
		// Left empty when no category is active; otherwise it becomes, for example,
		// "HraneKojePadaju/MealsPrefabs/Hrana2" for meals item 2.
		string tipIInstancira = string.Empty;
		if(aktivnaHranaDrinks){
			tipIInstancira = "HraneKojePadaju/DrinksPrefabs/Hrana" + kojaHrana.ToString();
		}else if(aktivnaHranaFastFood){
			tipIInstancira = "HraneKojePadaju/FastPrefabs/Hrana" + kojaHrana.ToString();
		}else if(aktivnaHranaFrutis){
			tipIInstancira = "HraneKojePadaju/FruitsPrefabs/Hrana" + kojaHrana.ToString();
		}else if(aktivnaHranaMeals){
			tipIInstancira = "HraneKojePadaju/MealsPrefabs/Hrana" + kojaHrana.ToString();
		}else if(aktivnaHranaSweet){
			tipIInstancira = "HraneKojePadaju/SweetsPrefabs/Hrana" + kojaHrana.ToString();
		}else if(aktivnaHranaVeggies){
			tipIInstancira = "HraneKojePadaju/VeggiesPrefabs/Hrana" + kojaHrana.ToString();
		}
		// The clone is named like "Hrana2(Clone)", and PadajHrano reads that name to choose its
		// fall speed. Spawn positions are shared by all six categories and indexed by item number.
		GameObject hrana = Instantiate(Resources.Load(tipIInstancira),hraneZaPozicije[kojaHrana].position,Quaternion.identity) as GameObject;
		hrana.transform.parent = holderZaKupljenuHranu;
		// Moves the new item to sibling index 0 before notifying the holder, which restacks and
		// trims the basket by sibling order.
		hrana.transform.SetAsFirstSibling();
		holderZaKupljenuHranu.SendMessage("DodataHrana");
	}

	/// <summary>
	/// Deactivates every panel and marker first so only the one at arg stays visible; both arrays
	/// need an entry at arg.
	/// </summary>
	void UpaliTipHrane(int arg){
		for(int i=0;i<TipoviHrane.Length;i++){
			TipoviHrane[i].SetActive(false);
		}
		for(int i=0;i<Marker.Length;i++){
			Marker[i].SetActive(false);
		}		
		TipoviHrane[arg].SetActive(true);
		Marker[arg].SetActive(true);
	}

	void SetujAktivnuHranu(string arg){
		// Each branch clears the other five flags so purchases can never read two categories at
		// once, then shows the matching panel.
		if(arg == "DrinksDugme"){
			aktivnaHranaDrinks = true;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			//tip hrane je drink
			UpaliTipHrane(0);
		}else if (arg == "FastFoodDugme"){
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = true;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			UpaliTipHrane(1);
		}else if (arg == "FruitsDugme"){
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = true;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			UpaliTipHrane(2);
		}else if (arg == "MealsDugme"){
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = true;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = false;
			UpaliTipHrane(3);
		}else if (arg == "SweetsDugme"){
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = true;
			aktivnaHranaVeggies = false;
			UpaliTipHrane(4);
		}else if (arg == "VeggiesDugme"){
			aktivnaHranaDrinks = false;
			aktivnaHranaFastFood = false;
			aktivnaHranaFrutis = false;
			aktivnaHranaMeals = false;
			aktivnaHranaSweet = false;
			aktivnaHranaVeggies = true;
			UpaliTipHrane(5);
		}
	}


	void PodesiCeneEnergije(){
		// Bounded by the drinks price holders, so each other category's holder array must be at
		// least as long, and every holder needs two TextMesh children.
		for(int i=0;i<ceneHolderDrinks.Length;i++){
			ceneHolderDrinks[i].GetChild(0).GetComponent<TextMesh>().text = ceneHraneDrinks[i].ToString();
			ceneHolderDrinks[i].GetChild(1).GetComponent<TextMesh>().text = ceneHraneDrinks[i].ToString();
			ceneHolderFastFood[i].GetChild(0).GetComponent<TextMesh>().text = ceneHraneFastFood[i].ToString();
			ceneHolderFastFood[i].GetChild(1).GetComponent<TextMesh>().text = ceneHraneFastFood[i].ToString();
			ceneHolderFruits[i].GetChild(0).GetComponent<TextMesh>().text = ceneHraneFruits[i].ToString();
			ceneHolderFruits[i].GetChild(1).GetComponent<TextMesh>().text = ceneHraneFruits[i].ToString();
			ceneHolderMeals[i].GetChild(0).GetComponent<TextMesh>().text = ceneHraneMeals[i].ToString();
			ceneHolderMeals[i].GetChild(1).GetComponent<TextMesh>().text = ceneHraneMeals[i].ToString();
			ceneHolderSweet[i].GetChild(0).GetComponent<TextMesh>().text = ceneHraneSweets[i].ToString();
			ceneHolderSweet[i].GetChild(1).GetComponent<TextMesh>().text = ceneHraneSweets[i].ToString();
			ceneHolderVeggies[i].GetChild(0).GetComponent<TextMesh>().text = ceneHraneVeggies[i].ToString();
			ceneHolderVeggies[i].GetChild(1).GetComponent<TextMesh>().text = ceneHraneVeggies[i].ToString();
		}


		// Bounded by the drink energy labels, and the other five label arrays must be at least as
		// long.
		for(int i=0;i<energijeDrinkTXT.Length;i++){
			energijeDrinkTXT[i].GetComponent<TextMesh>().text = ("+" + energijeDrinks[i].ToString() + "%");
			energijeFastFoodTXT[i].GetComponent<TextMesh>().text = ("+" + energijeFastFood[i].ToString() + "%");
			energijeFruitsTXT[i].GetComponent<TextMesh>().text = ("+" + energijeFruits[i].ToString() + "%");
			energijeMealsTXT[i].GetComponent<TextMesh>().text = ("+" + energijeMeals[i].ToString() + "%");
			energijeSweetsTXT[i].GetComponent<TextMesh>().text = ("+" + energijeSweets[i].ToString() + "%");
			energijeVeggiesTXT[i].GetComponent<TextMesh>().text = ("+" + energijeVeggies[i].ToString() + "%");
		}

		// setuj drinks 
		SetujAktivnuHranu("DrinksDugme");
	}

	/// <summary>
	/// tip uses the same 0 to 5 order as the panels and arg is the item number; for example, (3, 6)
	/// returns meals energy 60. A tip outside 0 to 5 returns 0, while an arg outside 0 to 7 is not
	/// checked.
	/// </summary>
	public int VratiEnergijuTrenutneHrane(int tip, int arg){
		if(tip == 0){
			return energijeDrinks[arg];
		}else if(tip == 1){
			return energijeFastFood[arg];
		}else if(tip == 2){
			return energijeFruits[arg];
		}else if(tip == 3){
			return energijeMeals[arg];
		}else if(tip == 4){
			return energijeSweets[arg];
		}else if(tip == 5){
			return energijeVeggies[arg];
		}else{
			return 0;
		}
	}


	#endregion

	/// <summary>
	/// Same press/release handling as the single fridge screen: the release step uses the name
	/// stored in pom.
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
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}
}
