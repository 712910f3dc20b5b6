/*
 * Shows the saved-progress slots, fills each slot's device name, save time, level and coin count
 * from PlayerPrefs, and lets the player drag the list up and down when there are more than five
 * saves. Update tells drags from taps by timing: a press and release on the same object within
 * 0.15 s opens settings or picks a slot. Picking a slot only stores its number and shows
 * LoadDijalog. The public UcitajProgress overload, called afterwards, sends that number to the
 * SaveGame object's Load message.
 */
using UnityEngine;

public class LoadGameEkran : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public Transform sliderHolder;

	private Vector3 pocetnaSlider;
	private float granicaDole;
	/// <summary>
	/// Local y range for sliderHolder while dragging; granicaDole is left at 0, so the list moves
	/// between 0 and 9.
	/// </summary>
	private float granicaGore=9f;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	public GameObject[] Slotovi;
	public TextMesh[] imenaUredjaja;
	public TextMesh[] level;
	public TextMesh[] brojKoina;
	public TextMesh[] vreme;
	private bool blokirajSlajder;
	void OnEnable(){
		int brojSacuvanihProgresa = PlayerPrefs.GetInt("brojSacuvanihProgresa");
		// Each pass activates only the first i slots, so the last pass, where i equals the saved
		// count, decides what stays visible, while passes 1 to n each fill their own slot's texts.
		// With three saves, passes 0 to 3 leave slots 0 to 2 active and the slider blocked.
		for(int i =0; i<=brojSacuvanihProgresa; i++){
			PodesiSlotove(i);
		}
	}

	public void PodesiSlotove(int brojSlotova){
		for(int i=0; i<Slotovi.Length; i++){
			if(i<brojSlotova){
				Slotovi[i].SetActive(true);
			}
			else{
				Slotovi[i].SetActive(false);
			}
		}

		if(brojSlotova<=5){
			//znas sta to znaci da nema proklizavanja izmedju progresa
			blokirajSlajder=true;
		}
		else{
			blokirajSlajder=false;
		}

		// Slot numbers start at 1 in the PlayerPrefs keys and at 0 in the arrays, hence redBroj-1
		// below; a count of zero writes no text.
		if(brojSlotova>0){
			PodesiImenaUredjaja("ime",brojSlotova,PlayerPrefs.GetString("imeUredjaja"+brojSlotova.ToString()));
			PodesiImenaUredjaja("vreme",brojSlotova,PlayerPrefs.GetString("VremeCuvanja"+brojSlotova.ToString()));
			PodesiImenaUredjaja("leveli",brojSlotova,PlayerPrefs.GetString("TrenutniLevelZaLoadSave"+brojSlotova.ToString()));
			PodesiImenaUredjaja("koini",brojSlotova,PlayerPrefs.GetString("brojKoinaZaLoadSave"+brojSlotova.ToString()));
		}

	}

	public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost){
		Debug.Log(staPodesavam+ " " +redBroj+ " " + vrednost);
		if(staPodesavam=="ime"){
			imenaUredjaja[redBroj-1].text = vrednost;
		}
		else if(staPodesavam=="leveli"){
			level[redBroj-1].text = vrednost;
		}
		else if(staPodesavam=="koini"){
			brojKoina[redBroj-1].text = vrednost;
		}
		else if(staPodesavam=="vreme"){
			vreme[redBroj-1].text = vrednost;
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);

			// Drag start values are captured on press; each held frame places the list at this
			// start plus the pointer's world-space y offset since the press, not by per-frame
			// deltas.
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;


			AnimacijaDugmeta(rez2dKamera,0);
			
		}
		else if(Input.GetMouseButton(0) && !blokirajSlajder){
			float pom = HudCamera.ScreenToWorldPoint(Input.mousePosition).y- pocetnaMis.y;
			
			float Z = Mathf.Clamp(pocetnaSlider.y+pom,granicaDole,granicaGore);
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x,Z,sliderHolder.localPosition.z);
		}
		else if(Input.GetMouseButtonUp(0)){
			string rez_kraj=RaycastFunct2DCamera(Input.mousePosition);
			// A long press used to drag the list fails the 0.15 s limit, so dragging never picks a
			// slot.
			if(rez2dKamera==rez_kraj && (Time.time-vremeKlika)<0.15f){
				KlikNa2DObjekat(rez_kraj);
			}
			AnimacijaDugmeta(rez2dKamera,1);
			
		}
	}


	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta=="xAboutDugme"){
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}
		else if(imeObjekta=="Dugme1"){
			Debug.Log(imeObjekta);
			UcitajProgress(1);
		}
		else if(imeObjekta=="Dugme2"){
			Debug.Log(imeObjekta);
			UcitajProgress(2);
		}
		else if(imeObjekta=="Dugme3"){
			Debug.Log(imeObjekta);
			UcitajProgress(3);
		}
		else if(imeObjekta=="Dugme4"){
			Debug.Log(imeObjekta);
			UcitajProgress(4);
		}
		else if(imeObjekta=="Dugme5"){
			Debug.Log(imeObjekta);
			UcitajProgress(5);
		}
		else if(imeObjekta=="Dugme6"){
			Debug.Log(imeObjekta);
			UcitajProgress(6);
		}
		else if(imeObjekta=="Dugme7"){
			Debug.Log(imeObjekta);
			UcitajProgress(7);
		}
		else if(imeObjekta=="Dugme8"){
			Debug.Log(imeObjekta);
			UcitajProgress(8);
		}
		else if(imeObjekta=="Dugme9"){
			Debug.Log(imeObjekta);
			UcitajProgress(9);
		}
		else if(imeObjekta=="Dugme10"){
			Debug.Log(imeObjekta);
			UcitajProgress(10);
		}
	}
	int pommmm;
	public GameObject LoadDijalog;
	/// <summary>
	/// Stores the chosen slot for the parameterless overload, which sends it on later.
	/// </summary>
	void UcitajProgress(int arg){
		pommmm = arg;
		LoadDijalog.SetActive(true);
	}

	/// <summary>
	/// Does nothing if no SaveGame object exists; before any slot is picked, pommmm is 0.
	/// </summary>
	public void UcitajProgress(){
		if(GameObject.Find("SaveGame")!=null)
			GameObject.Find("SaveGame").SendMessage("Load",pommmm);
	}
	string pom=string.Empty;
	
	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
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
