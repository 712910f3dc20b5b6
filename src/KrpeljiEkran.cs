/*
 * Screen for the catching round: it turns input from HudCamera into clicks on objects by name. A
 * click counts only when the same name is hit at press and at release. Clicks on objects named
 * Krpelj plus an index are passed to the matching entry, and the close button or Escape returns to
 * SalonSoba. At the end of the round it shows the reward dialog and updates the energy.
 */
using UnityEngine;

public class KrpeljiEkran : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kojiZvuk;
	public KontrolaKrpelja kontrolaKrpelja;
	public KontrolaEnergija kontrolaEnergija;
	public Transform krpelji;
	
	private string pom=string.Empty;
	
	void Start() {
		
	}
	
	/// <summary>
	/// Konstante.dialogActive stays set while this screen is active and is cleared in OnDisable.
	/// </summary>
	void OnEnable() {
		kontrolaProtoka.UgasiSve2di3DSobe();
		Konstante.dialogActive=true;
		if (GameObject.Find("Komunikacija")!=null) {
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","UlazSkidanjeKrpeljaIgra");
		}
	}
	
	void OnDisable() {
		Konstante.dialogActive=false;
	}
	
	public void KrajIgreKrpelji() {
		kontrolaProtoka.PodesiRewardDijalog(true,15);
		kontrolaEnergija.SkinuoBuve();
	}
	
	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// While Konstante.Chartboost is set, Escape goes to the Komunikacija object and the
			// screen stays open.
			if (Konstante.Chartboost) {
				if (GameObject.Find("Komunikacija")!=null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
			kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
			kontrolaProtoka.SalonSoba();
			}
		}
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		
		else if(Input.GetMouseButtonUp(0)){
			string temp=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==temp){
				KlikNa2DObjekat(temp);
			}
			AnimacijaDugmeta(rez2dKamera,1);	
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta) {
		if (imeObjekta=="xDugmeSkidanjeKrpelja") {
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
			kontrolaProtoka.SalonSoba();
		} else if (imeObjekta.Contains("Krpelj")) {
			kojiZvuk.PustiZvuk(82);
			string s=imeObjekta.Substring(6);
			int krpeljCeo=int.Parse(s);
			if (krpeljCeo<6) {
				krpelji.GetChild(0).GetChild(krpeljCeo).GetComponent<Krpelj>().KlikNaKrpelja();
			} else if (krpeljCeo<12){
				krpelji.GetChild(1).GetChild(krpeljCeo-6).GetComponent<Krpelj>().KlikNaKrpelja();
			} else if (krpeljCeo<18){
				krpelji.GetChild(2).GetChild(krpeljCeo-12).GetComponent<Krpelj>().KlikNaKrpelja();
			} else if (krpeljCeo<24){
				krpelji.GetChild(3).GetChild(krpeljCeo-18).GetComponent<Krpelj>().KlikNaKrpelja();
			}
			// Any click on such a name ends the tutorial, even an index of 24 or more that reaches
			// no entry.
			kontrolaKrpelja.ZavrsenTutorijal();
				

		}
	}
	
	/// <summary>
	/// On press it stores the name in pom and sets the pressed flag. On release it clears that flag
	/// on the stored name, so the button that was pressed goes back up even if the pointer moved
	/// away.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on) {
		if (on==0) {
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else {
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit odg;
		Ray r = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		// Returns the name of the first hit within 30 units, or an empty string if nothing is hit.
		if(Physics.Raycast(r, out odg,30)){
			return odg.transform.name;
		}
		return string.Empty;
	}
}
