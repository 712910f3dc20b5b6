/*
 * Runs a paint-purchase dialog. Each enable resets the dialog to zero size, sets openDijalog and
 * writes prices into the labels; on the very first enable, it shows the tutorial hand after one
 * second. A tap is dispatched only when the press and release raycasts hit the same object. A
 * DugmeFarba button buys the paint whose index ends its name if ProveriDaLiImaDovoljnoKoina
 * returns true, and otherwise opens the coin shop; both paths close the dialogs directly, without
 * the close animation.
 */
using UnityEngine;
using System.Collections;

public class KupovinaFarbeDijalog : MonoBehaviour {



	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public CoinsKontroler kontrolaNovcica;
	public SalonSoba salon;
	public GameObject podesavanjeEkran;
	public Animator animator;
	public AnimationClip[] clips;

	private bool blokirajKlik;


	public GameObject rukaTut;

	public int[] cene;

	public TextMesh[] ceneTXT;

	private string pom = string.Empty;







	void Start () {
	
	}



	void ProveriTutorijal() {
		
		
		rukaTut.SetActive(true);
		
		
		
		
		
	}


	void OnEnable() {

		if (!PlayerPrefs.HasKey("kupovinaFarbePrviPut")) {
			
			// The key is written at once, so the hand is scheduled only on the first enable ever.
			PlayerPrefs.SetString("kupovinaFarbePrviPut","sss");
			
			
			Invoke("ProveriTutorijal",1);
			
		}
		else {
			
			rukaTut.SetActive(false);
		}
		
		
		
		
		
		
		Konstante.dialogActive = true;
		blokirajKlik = false;
		
		podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(0f,0f);
		
		animator.SetBool("openDijalog",true);
		
		PodesiCene();

		kojiZvuk.PustiZvuk(14);

	}


	void PodesiCene() {

		// Each price has two labels: ceneTXT[i] and ceneTXT[i + cene.Length] both show cene[i], so
		// ceneTXT needs at least twice cene.Length entries. With 3 prices, labels 0 and 3 show
		// cene[0].
		for (int i = 0; i < cene.Length; i++) {
			ceneTXT[i].text = cene[i].ToString();
			ceneTXT[i+cene.Length].text = cene[i].ToString();
			
			
		}


	}



	void ResetujStanja() {
		
		animator.SetBool("openDijalog",false);
		animator.SetBool("closeDijalog",false);
		animator.SetBool("rate2Dijaog",false);


	}
	
	/// <summary>
	/// blokirajKlik blocks a second close and resets on each enable. The dialogs are switched off
	/// after half of clips[0]'s length.
	/// </summary>
	IEnumerator zatvoriDijalog() {
		if (!blokirajKlik) {
			blokirajKlik = true;
			ResetujStanja();
			animator.SetBool("closeDijalog",true);
			kojiZvuk.PustiZvuk(15);
			yield return new WaitForSeconds(clips[0].length/2f);

			kontrolaProtoka.UgasiSveDijalogeIzKrpelja();


		}
	}
	
	
	
	void OnDisable() {
		
		
		
		Konstante.dialogActive = false;
		
		
		
	}




	void Update() {
		
		
		
		//android back button
		if (Input.GetKeyUp(KeyCode.Escape)) {
			

			
			if (Konstante.Chartboost) {
				if (GameObject.Find("Komunikacija")!=null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else {

				StartCoroutine("zatvoriDijalog");
			}

			
			
		}		
		
		

	
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == temp) {
				
				KlikNa2DObjekat (temp);
				
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	




	//Event kad se klikne na bilo koji GUI element koji je u Hud Cameri
	void KlikNa2DObjekat(string imeObjekta) {
		
		
		
		
		if (imeObjekta == "xDugmeFarbeDijalog") {
			//PustiZvuk KlikDugmeta(0)
			kojiZvuk.PustiZvuk(0);
			StartCoroutine("zatvoriDijalog");
		}
		else if (imeObjekta.Contains("DugmeFarba")) {

			if (rukaTut.activeSelf) {
				
				rukaTut.SetActive(false);
			}


			// DugmeFarba is 10 characters, so the name must be exactly that prefix followed by an
			// integer. DugmeFarba2 gives index 2, which must be below cene.Length; any other
			// suffix makes int.Parse throw.
			int vred = int.Parse(imeObjekta.Substring(10));

			int cena = cene[vred];

			// Only a true result buys, passing the paint index to salon.PodesiKupljenuFarbu.
			if (kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(cena)) {
				//PustiZvuk KlikDugmeta(5)
				kojiZvuk.PustiZvuk(5);

				salon.PodesiKupljenuFarbu(vred);
				kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
			}
			else {

				//PustiZvuk KlikDugmeta(0)
				kojiZvuk.PustiZvuk(0);

				kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
				kontrolaProtoka.UpaliShopZaCoins();
			}


		}
		
		
		
		
	}





	
	//Animacija dugeta
	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find(pom) != null) {
				if (GameObject.Find(pom).GetComponent<Animator>() != null) {
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		
		} else {
			if (GameObject.Find(pom) != null) {
				if (GameObject.Find(pom).GetComponent<Animator>() != null) {
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
		
	}





	
	//VRACA IME 2D OBJEKTA KOJI JE TRAKNOT RAYCAST-om POGODJEN
	string RaycastFunct2DCamera(Vector3 tach) {
		
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray,out hit, 30f)) {
			
			
			return hit.transform.name;
		}
		return string.Empty;
		
	}









}
