/*
 * Runs the level-up screen. On enable it applies the saved avatar skin, stops the pet's listening
 * and waiting animations and any open dialogs, sets up the reward items and plays a sound, then
 * ignores taps for four seconds. Update turns a press and release over the same HUD object into a
 * tap, which KlikNa2DObjekat sends to an unlock button, to the first-level bonus dialog or to
 * SrediPosleLevelUp to leave the screen. On disable it notifies the Komunikacija object and stops
 * all sounds.
 */
using UnityEngine;

public class LevelUpEkran : MonoBehaviour {

	public KontrolaAnimacija animacije;
	public LevelKontroler levelKontrola;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	/// <summary>
	/// Set false on each enable and true by OmoguciKlik four seconds later; until then releases
	/// still reset button animations, but taps do nothing.
	/// </summary>
	bool mozeKlik;
	public Material avatarMat;
	public Camera HudCamera;
	string rez2dKamera;
	public ItemsControllScript itemsControll;

	public ElementsToUnlockInterface[] dugmiciElementi;

	
	void OnEnable () {
		// Skin index comes from PlayerPrefs with 2 as the default, so with nothing saved
		// Skinovi/Textura2 is loaded.
		int tekstura = PlayerPrefs.GetInt ("glavnatekstura", 2);
		avatarMat.mainTexture = Resources.Load("Skinovi/Textura"+tekstura.ToString()) as Texture2D;

		if (TutorijalGlavnaScena.tutorijalAktivan) {
			TutorijalGlavnaScena.tutorijalGlavnaSkripta.PrikazaoLevelUpTutorijal();
		}

		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
		// The object's own name picks the item setup, so two copies of this screen can share the
		// script.
		if(transform.name=="2LevelUpEkran"){
			itemsControll.SetLevelUp();
		}
		else{
			itemsControll.SetLevelUpMax();
		}


		mozeKlik=false;
		Invoke ("OmoguciKlik", 4);

		kojiZvuk.PustiZvuk(74);

	}

	void OmoguciKlik(){
		Debug.Log ("sad moze");
		mozeKlik=true;
	}


	void OnDisable(){
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("Reklame","LevelUp");
		}
		kojiZvuk.ZaustaviSveZvuke();
	}

	void Update(){
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			

		}else if(Input.GetMouseButtonUp(0)){
			string rez_kraj=RaycastFunct2DCamera(Input.mousePosition);
			// A miss on both press and release compares two empty strings as equal, so a tap on
			// empty space also counts and falls through to SrediPosleLevelUp.
			if(rez2dKamera==rez_kraj && mozeKlik){
				KlikNa2DObjekat(rez_kraj);
			}
			AnimacijaDugmeta(rez2dKamera,1);

		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		levelKontrola.OmoguciPovecanjeLevela();
		kojiZvuk.PustiZvuk(0);

		if(TutorijalGlavnaScena.tutorijalAktivan){
			TutorijalGlavnaScena.tutorijalGlavnaSkripta.SklonioLevelUpTutorijal();
			SrediPosleLevelUp();
		}
		else if(imeObjekta.Contains("Unlocked")){
			if(Konstante.level==2){
				//prvi level up u igrici
				kontrolaProtoka.UpaliBonusDijalog();
			}
			else{
				// Unlocked is eight characters long, so a button named Unlocked3 gives 3 and index
				// 2 in dugmiciElementi.
				int indeks = int.Parse(imeObjekta.Substring(8))-1;
				dugmiciElementi[indeks].KliknutoNaTebe();
			}
		}
		else{
			SrediPosleLevelUp();
		}
	}

	void SrediPosleLevelUp(){
		Konstante.posleLevelUp=true;
		kojiZvuk.PustiZvuk(0);
		if(Konstante.level==2){
			//prvi level up u igrici
			kontrolaProtoka.UpaliBonusDijalog();
		}
		else{
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}

	void ProveriZaAchivement(){

	}

	string pom=string.Empty;

	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			// The pressed name is kept so the release resets the same object's animation even if
			// the pointer has moved off it.
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	
	
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit2dkamera;
		Ray r2dkam = HudCamera.ScreenPointToRay(tach+Vector3.forward * 4.71f);
		if (Physics.Raycast (r2dkam, out hit2dkamera, 30))
		{
			return hit2dkamera.transform.name;
		}
		return string.Empty;
	}
}
