/*
 * Builds the mini-games grid each time the screen is enabled and removes it on disable.
 * PodesiEkran counts downloaded icon files and uses them to choose between a downloaded catalogue
 * (sixteen or more icons, with type, key and link per game in PlayerPrefs) and sixteen built-in
 * slots. It spawns one box per slot in rows of five under sliderHolder, textures the boxes, and
 * asks Komunikacija to check downloads; the answer comes back through ProverioDonwload. Update
 * handles Escape, vertical dragging and timed taps, and each tap acts after a 0.1 s delay.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.SceneManagement;
public class MiniGamesEkran : MonoBehaviour {

	public Transform sliderHolder;
	public Transform sliderHolderKretanje;
	
	
	private string proverenString = "inini";
	private Vector3 pocetnaSlider;
	private float granicaDole,granicaGore=4f;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	
	public Camera HudCamera;
	private string rez2dKamera;
	private Komunikacija kom;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kojiZvuk;
	private bool saNeta;
	
	string imeIgre = string.Empty;
	string pom=string.Empty;
	
	void Start () {
		
	}


	void OnEnable(){

		if(TutorijalGlavnaScena.tutorijalAktivan){
			TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZavrsioMiniGamesTutorijal();
		}

		PodesiEkran();

		// kom is looked up after PodesiEkran, which finds Komunikacija by itself; it is used later
		// for event logging and for opening external games.
		if(GameObject.Find("Komunikacija")!=null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount stays fixed during the loop and
	/// every box is removed before the next enable rebuilds the grid.
	/// </summary>
	void OnDisable(){
		//brisanje sobe
		for (int a=0; a<sliderHolder.transform.childCount; a++){
			Destroy(sliderHolder.transform.GetChild(a).gameObject);
			
		}
	}

	void PodesiEkran(){
		
		// Left screen edge in world units, plus 1.3 and shifted by 100; the right edge mirrors it,
		// and razmak splits the span into four gaps so five columns reach both ends. Example: a
		// left edge at -5 gives -103.7 and 103.7, with a gap of 51.85.
		float pocetakEkrana = HudCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x+1.3f;

		pocetakEkrana -= 100;

		float krajekrana = - pocetakEkrana;
		int brojDodatnihIKonica=16;
		int brojIgara=0;

		// Counts Photo0.png, Photo1.png and so on up to the first missing number, so a gap ends
		// the count even if later files exist.
		for(; File.Exists(Application.persistentDataPath+"/IconMiniGames/Photo"+brojIgara.ToString()+".png");brojIgara++){}

		// With fewer than sixteen icon files, the screen uses the sixteen built-in slots and their
		// textures from Resources.
		if(brojIgara>=16){
			saNeta = true;
		}
		else{
			saNeta = false;
		}
		int SlotovaZaIscriavanje = 0;
		if (saNeta) {
			SlotovaZaIscriavanje=brojIgara;
		}
		else{
			SlotovaZaIscriavanje = brojDodatnihIKonica;
		}

		float razmak = (krajekrana-pocetakEkrana)/4;
		
		float visinaEkrana=0.88f;
		float x = 0;
		
		for(int i=0; i<SlotovaZaIscriavanje; i++){
			// Every fifth box starts a new row 3.15 lower than the one before, with the first row
			// at 0.88; box 7 lands in the second row, third column, at y -2.27.
			if(i%5==0 && i>0){
				x=0;
				visinaEkrana-=3.15f;
			}
			
			GameObject temp= (GameObject)Instantiate(Resources.Load("MiniGames/Box"));
			temp.gameObject.name = "Igra"+i.ToString();
			temp.transform.parent = sliderHolder.transform;
			temp.transform.localScale = new Vector3(1,1,1);
			temp.transform.localPosition = new Vector3(pocetakEkrana+x*razmak,visinaEkrana,-4);
			x++;
			
			
		}

		//sad sredjujem ikonice 
		for(int i =0;i<SlotovaZaIscriavanje;i++){

			// Each slot gets a new texture. The built-in branch replaces it with the loaded
			// resource, while the downloaded branch fills it through LoadImage, which resizes it
			// to match the PNG.
			Texture2D tekstura = new Texture2D(128,128,TextureFormat.PVRTC_RGB4,false);
			if(!saNeta){
				tekstura = (Texture2D)Resources.Load("MiniGames/Testikonice/Photo"+i.ToString()) as Texture2D;
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = tekstura;
				
			}
			else{
				string putanja = Application.persistentDataPath+"/IconMiniGames/Photo"+i.ToString()+".png";
				if(File.Exists(putanja)){
					byte[] Octets = File.ReadAllBytes(putanja);
					tekstura.LoadImage(Octets);
					sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = tekstura;
				}
			}
		}
		//sad sredjujem da proveri downloada
		if(saNeta){

			// Download checks start at box 11 and cover only entries whose GamesType is store.
			for (int i=11;i<sliderHolder.transform.childCount; i++){
				if(PlayerPrefs.GetString("GamesType"+i.ToString ())=="store"){
					ProveriDownload(PlayerPrefs.GetString("GamesLink"+i.ToString()));
				}
			}
		}
		else{
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriDownloadObican("sss");
			}
		}

	
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().VratiNakonProvere("sss");
		}

	}

	void ProveriDownload(string arg){
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriDownload(arg);
		}
	}

	/// <summary>
	/// Reads one character of arg per box, in child order, from index 11 onward: i hides the third
	/// child under the box's first child, and any other character shows it. With 16 boxes, iixii
	/// hides it on boxes 11, 12, 14 and 15 and shows it on 13.
	/// </summary>
	public void ProverioDonwload(string arg){
		int brojac =0;
		for (int a=11;a<sliderHolder.transform.childCount; a++){
			
			
			if(arg[brojac]=='i'){
				sliderHolder.transform.GetChild(a).GetChild(0).GetChild(2).gameObject.SetActive(false);		}
			else{
				sliderHolder.transform.GetChild(a).GetChild(0).GetChild(2).gameObject.SetActive(true);
			}
			brojac++;
			
		}
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			// While Konstante.Chartboost is set, Escape only asks Komunikacija to remove it;
			// otherwise it goes back unless a dialog is open.
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else{
				if(!Konstante.dialogActive){
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}
		}
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			// The drag moves sliderHolderKretanje, not sliderHolder where the boxes are parented,
			// and clamps its local y between 0 and 4.
			pocetnaSlider = sliderHolderKretanje.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			
			AnimacijaDugmeta(rez2dKamera,0);
			
		}
		else if(Input.GetMouseButton(0)){
			float pom = HudCamera.ScreenToWorldPoint(Input.mousePosition).y- pocetnaMis.y;
			
			float Z = Mathf.Clamp(pocetnaSlider.y+pom,granicaDole,granicaGore);
			sliderHolderKretanje.localPosition = new Vector3(sliderHolderKretanje.localPosition.x,Z,sliderHolderKretanje.localPosition.z);
		}
		else if(Input.GetMouseButtonUp(0)){
			string rez_kraj=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera==rez_kraj && (Time.time-vremeKlika)<0.14f){
				KlikNa2DObjekat(rez_kraj);
			}
			AnimacijaDugmeta(rez2dKamera,1);
			
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta){
		kojiZvuk.PustiZvuk(0);
		// Started by name with a 0.1 s wait, so the click sound begins before the scene changes.
		StartCoroutine("UpaliSaZakaznjenjem",imeObjekta);
		

	}
	IEnumerator UpaliSaZakaznjenjem(string imeObjekta){
		yield return new WaitForSeconds(0.1f);
		if(imeObjekta.Contains("Igra")){
			if(!saNeta){
				// Igra is four characters long, so Igra7 gives 7.
				int red_broj = int.Parse(imeObjekta.Substring(4));
				UpaliIgru(red_broj);
				imeIgre = imeObjekta;
			}
			else{

				int num = int.Parse(imeObjekta.Substring(4));

				string type = PlayerPrefs.GetString("GamesType"+num.ToString());

				if(type == "mini"){
					Debug.Log("Otvori Mini Igru sa kljucem" +PlayerPrefs.GetString("GamesKey"+num.ToString()));
					string kljuc=PlayerPrefs.GetString("GamesKey"+num.ToString());
					// In the downloaded catalogue, the box number is only a lookup key: GamesKey
					// holds the built-in game number, and imeIgre is rebuilt from it so
					// UpaliMiniIgruPoslePotion restarts that game rather than the box.
					int kojaScena = int.Parse(kljuc);
					UpaliIgru(kojaScena);
					imeIgre = "Igra"+kojaScena.ToString();
				}
				else{
					Debug.Log("Otvori link do igre " +PlayerPrefs.GetString("GamesLink"+num.ToString()));
					OtvoriExternuIgru(PlayerPrefs.GetString("GamesLink"+num.ToString()));
				}
			}
		}
		else if(imeObjekta.Contains ("CoinsHolderDugme")){
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if(imeObjekta=="xMiniDugme"){
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}
	void UpaliIgru(int red_broj){
		Debug.Log ("redni broj igre: "+red_broj);

		// Numbers below 11 are built-in games, each logged and mapped to its own build index; 11
		// to 15 map to fixed package names, and any larger number passes an empty name on.
		if(red_broj<11){
			//from inside game
			Resources.UnloadUnusedAssets();
			//ovde se mini igra pali
			Konstante.moguNotifikacije=false;
			// When Konstante.umoranJe is set, no scene loads; the too-tired dialog opens instead,
			// and a flag records that it came from this screen.
			if(!Konstante.umoranJe){
				Konstante.vremePaljenjaMiniIgrice=Time.time;
				Konstante.odigraoMiniIgricu=true;
				// Random.Range with integers excludes the upper bound, so the splash index is 0 to
				// 4.
				int randomSplash = Random.Range(0,5);
				Konstante.randomSplash = randomSplash;
				Konstante.izMiniIgrica=true;
				if(red_broj==0){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_Iks_Oks");
					}
					SceneManager.LoadScene(4);
				}
				else if(red_broj==1){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_Catch_The_Pet");
					}
					SceneManager.LoadScene(12);
				}
				else if(red_broj==2){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_BallonPopper");
					}
					SceneManager.LoadScene(10);
				}
				else if(red_broj==3){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_Catch_The_Cake");
					}
					SceneManager.LoadScene(9);
				}
				else if(red_broj==4){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_Jumping");
					}
					SceneManager.LoadScene(8);	
				}
				else if(red_broj==5){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_Spikes");
					}
					SceneManager.LoadScene(5);
				}
				else if(red_broj==6){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_Flappy");
					}
					SceneManager.LoadScene(3);
				}
				else if(red_broj==7){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_ClashOfPets");
					}
					SceneManager.LoadScene(7);
				}
				else if(red_broj==8){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_Snake");
					}
					SceneManager.LoadScene(6);
				}
				else if(red_broj==9){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_Red_Hands");
					}
					SceneManager.LoadScene(11);
				}
				else if(red_broj==10){
					if(kom!=null){
						kom.LogujFlurryDogadjaj("MiniIgrice_Ulaz_ColorSwitch");
					}
					SceneManager.LoadScene(14);
				}
			}
			else{
				Konstante.toTiredIzMiniGames=true;
				kontrolaProtoka.UpaliToTiredDijalog();
			}
		}
		else{
			Debug.Log ("upali externu igricu "+red_broj);
			string ind = string.Empty;

			if(red_broj==11){
				ind="com.example.petgame1";
			}
			else if(red_broj==12){
				ind="com.example.petgame2";
			}
			else if(red_broj==13){
				ind="com.example.petgame3";
			}
			else if(red_broj==14){
				ind="com.example.petgame4";
			}
			else if(red_broj==15){
				ind="com.example.petgame5";
			}
			OtvoriExternuIgru(ind);
		}
	}


	void OtvoriExternuIgru(string ind){
		if(kom!=null){
			kom.OtvoriExternuIgru(ind);
		}
	}

	/// <summary>
	/// Restarts the last built-in game chosen; imeIgre is set when a game is chosen, so calling
	/// this first throws on an empty name.
	/// </summary>
	public void UpaliMiniIgruPoslePotion(){
		int red_broj = int.Parse(imeIgre.Substring(4));
		UpaliIgru(red_broj);
	}
	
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
