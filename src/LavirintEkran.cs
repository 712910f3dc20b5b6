/*
 * Runs a drag round. On enable one layout from lavirinti is chosen, and KrpeljTransform is placed
 * at the matching pozKrp entry. Dragging PincetaKol moves PincetaTransform with the pointer. When
 * a forward ray from CentarPinceteTransform hits a collider whose name has Krpelj in it,
 * PomKrpeljTransform follows the tweezers. PomKrpeljTransform holds a FixedJoint to rigidBody.
 * Pulling more than 2.3 units away breaks the joint, and KrpeljLavirint then rebuilds it through
 * DodajJoint. ProveriKrajLavirinta ends the round through KrajLavirinta.
 */
using UnityEngine;
using System.Collections;

public class LavirintEkran : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija kontrolaEnergija;
	public Transform KrpeljTransform;
	public Transform PomKrpeljTransform;
	public Transform PincetaTransform;
	public Transform CentarPinceteTransform;
	
	private Vector3 pocPozPincete;
	private Vector3 pocPozMisa;
	
	private bool uhvatioKrpelja=false;
	private bool uhvatioPincetu=false;
	private bool vratiPincetu=false;
	
	private FixedJoint joint;
	public Rigidbody rigidBody;
	
	/// <summary>
	/// True while DodajJointCor rebuilds the joint; pointer press and release are ignored until
	/// then.
	/// </summary>
	private bool sacekaj=false;
	
	public GameObject[] lavirinti;
	/// <summary>
	/// Indexed in parallel with lavirinti: a layout's index also picks the start position of
	/// KrpeljTransform.
	/// </summary>
	public Vector3[] pozKrp;

	public GameObject rukaTut;
	
	private string pom=string.Empty;
	
	void Start() {
		
	}
	
	void OnEnable() {
		kontrolaProtoka.UgasiSve2di3DSobe();
		IzaberiLavirintIPodesiPoz();
		uhvatioKrpelja=false;
		uhvatioPincetu=false;
		vratiPincetu=false;
		Konstante.dialogActive=true;
		PomKrpeljTransform.localPosition=KrpeljTransform.localPosition;
		// The tweezers' position is stored before DodajJoint, which sets vratiPincetu and moves
		// the tweezers back to this point.
		pocPozPincete=PincetaTransform.position;
		DodajJoint();
		if (GameObject.Find("Komunikacija")!=null) {
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","UlazLavirintIgra");
		}
	}
	
	void OnDisable() {
		uhvatioKrpelja=false;
		uhvatioPincetu=false;
		vratiPincetu=false;
		Konstante.dialogActive=false;
		PincetaTransform.position=pocPozPincete;
	}
	
	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find("Komunikacija")!=null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
			kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
			kontrolaProtoka.SalonSoba();
			}
		}
		if(Input.GetMouseButtonDown(0) && !sacekaj){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			if (rez2dKamera=="PincetaKol" && !Konstante.zabranaKlika) {
				vratiPincetu=false;
				pocPozMisa=HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3.5f));
				uhvatioPincetu=true;
				if (rukaTut.activeSelf) {
					rukaTut.SetActive(false);
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) && !sacekaj){
			string temp=RaycastFunct2DCamera(Input.mousePosition);
			if(uhvatioPincetu){
				uhvatioPincetu=false;
				uhvatioKrpelja=false;
				// On release the helper is put back under this object and on the body's position,
				// so it stops following the tweezers.
				PomKrpeljTransform.parent=this.gameObject.transform;
				PomKrpeljTransform.position=KrpeljTransform.position;
				vratiPincetu=true;
				
			}else if(rez2dKamera==temp){
				KlikNa2DObjekat(temp);
			}
			AnimacijaDugmeta(rez2dKamera,1);	
		}
		if (uhvatioPincetu) {
			// Tracks the pointer at depth 3.5 from the camera but keeps the tweezers' own z.
			Vector3 tmpV3=HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,3.5f));
			float tmpX=tmpV3.x;
			float tmpY=tmpV3.y;
			PincetaTransform.position=new Vector3(tmpX,tmpY,PincetaTransform.position.z);
			RaycastHit hit;
			if (Physics.Raycast(CentarPinceteTransform.position,Vector3.forward,out hit) && hit.collider.name.Contains("Krpelj")) {
				uhvatioKrpelja=true;
			}
			
			if (uhvatioKrpelja) {
				PomKrpeljTransform.parent=CentarPinceteTransform.transform;
				float distancijaIzmmedjuKrpeljaIPincete=Vector3.Distance(CentarPinceteTransform.position,KrpeljTransform.position);
				// Setting breakForce to 1 lets physics break the joint; then OnJointBreak calls
				// DodajJoint.
				if (distancijaIzmmedjuKrpeljaIPincete>2.3f) {
					joint.breakForce=1;
					vratiPincetu=true;
				}
			}
			
		} 
		else if (vratiPincetu) {
			// Each frame covers Time.deltaTime*5 of the remaining gap, about 0.083 of it at 60
			// fps, and stops within 0.02 units.
			PincetaTransform.position=Vector3.Lerp(PincetaTransform.position,pocPozPincete,Time.deltaTime*5);
			if (Vector3.Distance(PincetaTransform.position,pocPozPincete)<=0.02f) {
				vratiPincetu=false;
			}
		}
		
	}
	
	public void DodajJoint() {
		uhvatioKrpelja=false;
		uhvatioPincetu=false;
		PomKrpeljTransform.parent=this.gameObject.transform;
		vratiPincetu=true;
		sacekaj=true;
		StartCoroutine("DodajJointCor");
	}
	
	/// <summary>
	/// The steps run across three ends of frames: first the helper moves onto the body, then the
	/// old joint is swapped for a new one, then the new joint is connected to rigidBody, and only
	/// then is input let through.
	/// </summary>
	IEnumerator DodajJointCor() {
		yield return new WaitForEndOfFrame();
		PomKrpeljTransform.position=KrpeljTransform.position;
		uhvatioKrpelja=false;
		yield return new WaitForEndOfFrame();
		if (joint!=null) {
			Destroy(joint);
		}
		joint=PomKrpeljTransform.gameObject.AddComponent<FixedJoint>();
		yield return new WaitForEndOfFrame();
		joint.connectedBody=rigidBody;
		sacekaj=false;
	}
	
	public void KrajLavirinta() {
		uhvatioKrpelja=false;
		uhvatioPincetu=false;
		vratiPincetu=true;
		// Unlinks rigidBody from the joint, then updates energy, shows the reward dialog and
		// reports to AchCounter if it exists.
		joint.connectedBody=null;
		kontrolaEnergija.SkinuoKrpelje();
		kontrolaProtoka.PodesiRewardDijalog(true,15);
		if (GameObject.Find("AchCounter")!=null) {
			GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(81,1,81);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta) {
		// The sound plays for every click, even when the name matches neither branch.
		kojiZvuk.PustiZvuk(0);
		if (imeObjekta=="xDugmeLavirint") {
			kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
			kontrolaProtoka.SalonSoba();
		} else if (imeObjekta.Contains("Krpelj")) {
			uhvatioKrpelja=true;
		}
		
	}
	
	void IzaberiLavirintIPodesiPoz() {
		int level=Random.Range(0,lavirinti.Length);
		// The first run always uses layout 0 with the tutorial hand; later runs take any index
		// from 0 to lavirinti.Length-1.
		if (!PlayerPrefs.HasKey("lavirintPrviPut")) {
			PlayerPrefs.SetString("lavirintPrviPut","sss");
			level=0;
			rukaTut.SetActive(true);
		} else {
			rukaTut.SetActive(false);
		}
		for (int i=0;i<lavirinti.Length;i++) {
			lavirinti[i].SetActive(false);
		}
		lavirinti[level].SetActive(true);
		KrpeljTransform.localPosition=pozKrp[level];
	}
	
	/// <summary>
	/// The pressed flag is set on the stored name and cleared on that same name, so a drag that
	/// ends elsewhere still releases the button.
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
		if(Physics.Raycast(r, out odg,30)){
			return odg.transform.name;
		}
		return string.Empty;
	}
}
