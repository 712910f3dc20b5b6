/*
 * Runs a tooth-brushing screen. On enable it reads the saved tooth-cleanliness value, resets the
 * avatar, brush and paste, and starts a tutorial hint, either at once on a first visit or after a
 * delay. Update casts a ray from the HUD camera and one from the main camera at each press and
 * release: HUD hits animate buttons and switch screens, while 3D hits pick up the paste or brush
 * and drag it every frame. Squeezing paste grows a foam object, and brushing after that spawns
 * foam and hides the stroke children under HolderSaStrokama. Brushing counts as finished once
 * every stroke child is inactive, which triggers energy, coin, achievement and end-effect calls;
 * OnDisable restores the shared state.
 */
using UnityEngine;
using System.Collections;

public class PranjeZubaSoba : MonoBehaviour {
	
	public KontrolaAnimacija animacije;
	
	public Animator avatarAnim;
	public Transform avatarTransform;
	
	public Camera HudCamera;
	public Camera MainCamera;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public CoinsKontroler kontrolaNovcica;
	
	public Transform CetkicaTransform;
	public Transform CentarCetkicaTransform;
	public Transform drzacPene;
	public Transform PastaTransform;
	public Transform CentarPasteTransform;
	public Transform PenaIzPasteTransform;
	public GameObject ustaKol;
	
					/// <summary>
					/// Names of the objects hit by each camera at press time, kept until release so
					/// the release can be compared with them; an empty string means the ray hit
					/// nothing.
					/// </summary>
					string rez2dKamera;
					string rez3dKamera;
					
				private Vector3 PozicijaMisPocetna;
				private Vector3 PozicijaMisKrajnja;
				
				private Vector3 pocetnaPozMisa;
					 
					/// <summary>
					/// Start pose of the brush and paste, captured in OnEnable and restored on
					/// release and in OnDisable.
					/// </summary>
					private Vector3 pocetnaPozCetkica;
					private Quaternion pocetRotCetkica;
					private Vector3 pocetnaPozPaste;
					private Quaternion pocetRotPaste;
	
	 	private float Sirina;
		private float brzinaKretanja;
		private int brojac;
		private bool sipaoPastu;
		
		private bool UzeoCetkicu;
		private bool UzeoPastu;
		/// <summary>
		/// True when the saved cleanliness is below 20; only then does finishing the brushing pay
		/// coins.
		/// </summary>
		private bool prljaviSuMuZubi;
		
		private bool drziPristisnuto;
		
		public GameObject muve; //sluzi za krpelje, buve, za decu.
		/// <summary>
		/// Remembers whether muve was active on entry, so OnDisable can show it again.
		/// </summary>
		private bool bileMuve;
		/// <summary>
		/// Brush point from the previous frame, used to measure brushing speed.
		/// </summary>
		private Vector3 oldPos;
		private float currnetSpeed;
		
		/// <summary>
		/// Once set it stays set, so sound 57 plays only on the first contact between paste and
		/// foam.
		/// </summary>
		private bool jednomPustiZvuk;
		
		/// <summary>
		/// Makes sure the coin reward is paid once per visit; OnEnable resets it.
		/// </summary>
		private bool dodajNovcicPoslePranja;
	
	
		/// <summary>
		/// Raycast result shared by the paste branch and the brush branch of Update.
		/// </summary>
		private RaycastHit hitCetkica;
		public Transform HolderSaStrokama;
		public GameObject efekatOpraniZubi;
		public GameObject[] PastaTuba;
		
		public GameObject novcicEfekat;
		public GameObject rukaTutorija;
		
		/// <summary>
		/// True when no "prviUlazPranjeZuba" key is saved yet.
		/// </summary>
		private bool aktivanTutorijal;
		
		/// <summary>
		/// Name of the pressed HUD button, saved on press so the release un-presses that same
		/// button even if the pointer has moved.
		/// </summary>
		private string pom = string.Empty;
		
		/// <summary>
		/// False while a tool is held, so the release that drops it is not also handled as a 3D
		/// click.
		/// </summary>
		private bool dozvoliKlik = true;
			
	void OnEnable(){
		
		// A missing key defaults to 20, which counts as clean teeth and pays no reward; a saved
		// 15, for example, marks the teeth as dirty.
		int tren = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 20);
		Debug.Log("CistocaZuba u sobi za pranje zuba je :  " + tren);
		if(tren < 20){
			prljaviSuMuZubi = true;
		}else{
			prljaviSuMuZubi = false;
		}
		
		dodajNovcicPoslePranja = false;
		novcicEfekat.SetActive(false);
		
		Konstante.aktivanModZaPranjeZuba = true;
		  
		UzeoCetkicu = false;
		UzeoPastu = false;
		sipaoPastu = false;
		
		dozvoliKlik = true;
		
		RenderSettings.ambientLight = Color.white;
		
		avatarTransform.position = new Vector3(0, 0.3f, 2.4f);
		avatarTransform.eulerAngles = new Vector3(0, 0f, -90);
		avatarTransform.localScale = new Vector3(4,4,4);
		
		// Zero scale means no paste has been squeezed yet; squeezing grows it toward one.
		PenaIzPasteTransform.localScale = Vector3.zero;
		
		// The pose is captured here, before any drag moves the objects, because every reset
		// returns to it.
		pocetnaPozCetkica = CetkicaTransform.position;
		pocetRotCetkica = CetkicaTransform.rotation;
			
		pocetnaPozPaste = PastaTransform.position;
		pocetRotPaste = PastaTransform.rotation;
		
		ustaKol.SetActive(true);
		
		PastaTuba[0].SetActive(true);
		PastaTuba[1].SetActive(false);
		
		animacije.PodesiIdlePranjeZuba();
		animacije.PustiIdle("PranjeZuba");
		
		ProveriTutorijal();
		PodesiKrpeljeIBuve();
	}
	
	void OnDisable(){
		
		// Leaving during the tutorial still saves the key, so the next visit skips the tutorial.
		if(aktivanTutorijal){
			ZavrsioTutorijal();
		}
		
		Konstante.aktivanModZaPranjeZuba = false;
		
		avatarTransform.localPosition = Vector3.zero;
		avatarTransform.localScale = new Vector3(1, 1, 1);
		ustaKol.SetActive(false);
		
		UzeoCetkicu = false;
		UzeoPastu = false;
		dozvoliKlik = true;
		
		
		// Stopping the coroutine keeps the end effect from turning on after the screen is left.
		StopCoroutine("ProveriDaLiSuOpraniZubi");
			
		CetkicaTransform.position = pocetnaPozCetkica;
		CetkicaTransform.rotation = pocetRotCetkica;
		
		PastaTransform.position = pocetnaPozPaste;
		PastaTransform.rotation = pocetRotPaste;
		
		efekatOpraniZubi.SetActive(false);
		UnistiPenu();
		
		if(bileMuve){
			muve.SetActive(true);
		}
	}
    
    // Use this for initialization
    void Start () {
		
		Sirina = Screen.width;
		
    }
	
	/// <summary>
	/// Hides muve while this screen is open and records whether it had been visible.
	/// </summary>
	void PodesiKrpeljeIBuve(){
		bileMuve = false;
				
		if(muve.activeInHierarchy){
			bileMuve = true;
			muve.SetActive(false);
		}else{
			bileMuve = false;
		}
	}
	
	void IzlaziIsPranjaZuba(){
		kontrolaProtoka.UpaliSobuKupatilo();
	}
		
    // Update is called once per frame
    void Update () {
				
			// Escape sends SkloniChartboost when Konstante.Chartboost is set; otherwise it leaves
			// the screen unless a dialog is open.
			if(Input.GetKeyUp(KeyCode.Escape)){
				 if(Konstante.Chartboost){
					if(GameObject.Find("Komunikacija") != null){
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				 }else{
				    if(!Konstante.dialogActive){
				       IzlaziIsPranjaZuba();
					}
				 }
			}
		
		
			if(Input.GetMouseButtonDown(0)){
				
				animacije.UgasiSlushanje();
        
				PozicijaMisPocetna = Input.mousePosition;
				
				rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
				rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
				
					// Any new press cancels a running end-of-brushing check and its effect.
					StopCoroutine("ProveriDaLiSuOpraniZubi");
					efekatOpraniZubi.SetActive(false);
				
				// The HUD takes priority: 3D objects are considered only when the HUD ray hit
				// nothing.
				if(rez2dKamera == string.Empty){
					// The brush can be grabbed through its own collider or through the foam
					// collider.
					if(rez3dKamera == "CetkicaKol" || rez3dKamera == "PenaIzPasteKol"){
						
						UgasiRuku();
						
						novcicEfekat.SetActive(false);
						ustaKol.SetActive(false);
						
						dozvoliKlik = false;
					
						pocetnaPozMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.854341f));
						zvuci.ZaustaviSveZvuke();
						UzeoCetkicu = true;
						
						animacije.PereZube();
						
					}else if(rez3dKamera == "PastaKol"){
						
						// In the tutorial, once paste is applied the tube cannot be picked up
						// again, which keeps the player on the brush step.
						if(aktivanTutorijal && sipaoPastu){
							return;
						}else{
							UgasiRuku();
							
							novcicEfekat.SetActive(false);
							ustaKol.SetActive(false);
							
							dozvoliKlik = false;
						
							pocetnaPozMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.82f));
							zvuci.ZaustaviSveZvuke();
							UzeoPastu = true;
							
							// Swaps the tube models: element 0 is shown at rest and element 1
							// while held.
							PastaTuba[0].SetActive(false);
							PastaTuba[1].SetActive(true);
						}
					}
				}else{
					AnimacijaDugmeta(rez2dKamera, 0);
				}
				
							
			}else if(Input.GetMouseButtonUp(0)){
				
				PozicijaMisKrajnja = Input.mousePosition;
				
				string rez2dKameraDrugi = RaycastFunct2DCamera(Input.mousePosition);
				string rez3dKameraDrugi = RaycastFunct3DCamera(Input.mousePosition);
				
				
				// The branch follows the press-time HUD result, not the result at release.
				if(rez2dKamera == string.Empty){
						if(UzeoCetkicu){
							UnistiPenu();
							
							UzeoCetkicu = false;
							dozvoliKlik = true;
							
							CetkicaTransform.position = pocetnaPozCetkica;
							CetkicaTransform.rotation = pocetRotCetkica;
							
							
							ustaKol.SetActive(true);
							
							
							// When finished, the foam scale and sipaoPastu are reset, so the next
							// round needs fresh paste.
							if(DaLiJeZavrsioPranjeZuba()){
								
								energije.OpraniZubi();
								
								PenaIzPasteTransform.localScale = Vector3.zero;
								sipaoPastu = false;
								
								
								if(aktivanTutorijal){
									ZavrsioTutorijal();
								}
							}
							
							// The check coroutine starts on every brush release, whether or not
							// brushing is finished.
							StartCoroutine("ProveriDaLiSuOpraniZubi");
							
							currnetSpeed = 0;
							
							zvuci.ZaustaviJedanZvuk(58);
							
						}else if(UzeoPastu){
							
							UzeoPastu = false;
							dozvoliKlik = true;
							PastaTransform.position = pocetnaPozPaste;
							PastaTransform.rotation = pocetRotPaste;
							
							ustaKol.SetActive(true);
							
							PastaTuba[0].SetActive(true);
							PastaTuba[1].SetActive(false);
							
							// Paste counts as applied once the foam scale x passes 0.5; growing at
							// 5 per second from zero, that takes about 0.1 s of close contact.
							if(PenaIzPasteTransform.localScale.x > 0.5f){
								
								sipaoPastu = true;
								
								// The brush hint shows at once in the tutorial, otherwise after 3
								// s; too little paste brings the paste hint back.
								if(aktivanTutorijal){
									PaliCetkicaNaZube();
								}else{
									Invoke("PaliCetkicaNaZube", 3.0f);
								}
								
							}else{
								
								sipaoPastu = false;
								PaliPastaNaCetkicu();
							}
							
						}else if(rez3dKamera == rez3dKameraDrugi){
							if(dozvoliKlik){
								KlikNa3DObjekat(rez3dKamera);
							}
						}
				}else{
					// A HUD click needs the same button at press and release, but the button is
					// released visually either way.
					if(rez2dKamera == rez2dKameraDrugi){
						KlikNa2DObjekat(rez2dKamera);
					}
					AnimacijaDugmeta(rez2dKamera, 1);
				}
			}
			
			
			// The paste follows the pointer in x and y, keeps its own z, and eases toward a fixed
			// tilt at 10 times deltaTime per frame.
			if(UzeoPastu){
				
							Vector3 targetMouseDelta = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.854341f));
							float targX = targetMouseDelta.x;
							float targY = targetMouseDelta.y;
												
							
							
							PastaTransform.position = new Vector3(targX, targY, PastaTransform.position.z);
							
							Quaternion startRotation = Quaternion.Euler(-15.0f, 0.0f, 95.0f);
						  
						  PastaTransform.rotation = Quaternion.Lerp(PastaTransform.rotation, startRotation, Time.deltaTime * 10);
						
						
						// The ray points straight down from the paste tip; foam grows only while
						// it hits the foam collider and the tip is within 0.2 units of it.
						if(Physics.Raycast(CentarPasteTransform.position, Vector3.down, out hitCetkica)){
							if(hitCetkica.collider.name == "PenaIzPasteKol"){
								float dist = Vector3.Distance(CentarPasteTransform.position, PenaIzPasteTransform.position);
								if(dist < 0.2f){
									PenaIzPasteTransform.localScale = Vector3.MoveTowards(PenaIzPasteTransform.localScale, Vector3.one, Time.deltaTime * 5);
								}
								if(!jednomPustiZvuk){
									jednomPustiZvuk = true;
									zvuci.PustiZvuk(57);
								}
								
							}
						}
						
			}else if(UzeoCetkicu){
				
				Vector3 targetMouseDelta = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.82f));
				float targX = targetMouseDelta.x;
				float targY = targetMouseDelta.y;
				
				
				
				CetkicaTransform.position = new Vector3(targX, targY, CetkicaTransform.position.z);
				
				Quaternion startRotation = Quaternion.Euler(-15.332f, 0.0f, 81.066f);
			  
			  CetkicaTransform.rotation = Quaternion.Lerp(CetkicaTransform.rotation, startRotation, Time.deltaTime * 10);
				
				// The brush x is scaled by 100, clamped to [-1, 1] and negated; for example x =
				// 0.004 gives -0.4, and x = 0.03 gives 3, which clamps to 1 and is sent as -1.
				float pozicInte = CentarCetkicaTransform.position.x * 100;
				pozicInte = Mathf.Clamp(pozicInte, -1, 1);
				avatarAnim.SetFloat("PozicijaPranjeZuba", -pozicInte);
				
				
				Vector3 rayDir = CetkicaTransform.position - MainCamera.transform.position;
				
				// Speed is 0.05 times the distance moved since the last frame, divided by
				// deltaTime, then smoothed by a Lerp with factor 3 times deltaTime; for example,
				// 0.01 units in 0.02 s gives 0.025, which is above the 0.002 needed to loop sound
				// 58.
				float speed = (0.05f * Vector3.Distance(oldPos, targetMouseDelta)) / Time.deltaTime;
				currnetSpeed = Mathf.Lerp(currnetSpeed, speed, Time.deltaTime * 3);
				
				
				if(currnetSpeed > 0.002f){
					if(zvuci != null){
						zvuci.PustiLoop(58);
					}
				}else{
					if(zvuci != null){
						zvuci.ZaustaviJedanZvuk(58);
					}
				}
				
				// Recomputed at the same 2.82 depth as targetMouseDelta, so the next frame
				// compares matching points.
				oldPos = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2.82f));
				
				// The ray runs from the brush centre along the camera-to-brush direction.
				if(Physics.Raycast(CentarCetkicaTransform.position, rayDir, out hitCetkica)){
				
				if(sipaoPastu){
					
					
					//Drugi nacin za penu
					if(hitCetkica.collider.name.Contains("PozicijaGoreSredina") || hitCetkica.collider.name.Contains("Crveni") || hitCetkica.collider.name.Contains("Plavi") || hitCetkica.collider.name.Contains("Zeleni") || hitCetkica.collider.name.Contains("Zuti")){
						Vector3 doh = hitCetkica.collider.transform.position;
						
						GameObject instPena = Instantiate(Resources.Load("Pene/PenaPasta"), new Vector3(CentarCetkicaTransform.position.x, doh.y, doh.z), Quaternion.identity) as GameObject;
						instPena.transform.parent = drzacPene.transform;
						
					}else if(hitCetkica.collider.name.Contains("PozicijaDoleSredina") || hitCetkica.collider.name.Contains("Crveni") || hitCetkica.collider.name.Contains("Plavi") || hitCetkica.collider.name.Contains("Zeleni") || hitCetkica.collider.name.Contains("Zuti")){
						
						Vector3 doh = hitCetkica.collider.transform.position;
						
						GameObject instPena = Instantiate(Resources.Load("Pene/PenaPasta"), new Vector3(CentarCetkicaTransform.position.x, doh.y, doh.z), Quaternion.identity) as GameObject;
						instPena.transform.parent = drzacPene.transform;
					}
					
					// Hiding a coloured stroke is what moves DaLiJeZavrsioPranjeZuba toward true.
					if(hitCetkica.collider.name.Contains("Crveni") || hitCetkica.collider.name.Contains("Plavi") || hitCetkica.collider.name.Contains("Zeleni") || hitCetkica.collider.name.Contains("Zuti")){
						hitCetkica.collider.gameObject.GetComponent<UgasiStrokeNaZubima>().UgasiStroku();
					}
				}
				
				}
				
				
				// Checked every frame while brushing; the flag keeps the reward to a single
				// payment.
				if(DaLiJeZavrsioPranjeZuba()){
					if(prljaviSuMuZubi){
						if(!dodajNovcicPoslePranja){
							dodajNovcicPoslePranja = true;
							DajMiNovciceOpraoZube();
						}
					}
				}
				
			  }
	}
	
	/// <summary>
	/// Plays sound 80 four times, 0.3 s apart.
	/// </summary>
	IEnumerator zvukNovcica(){
		zvuci.PustiZvuk(80);
		yield return new WaitForSeconds(0.3f);
		zvuci.PustiZvuk(80);
		yield return new WaitForSeconds(0.3f);
		zvuci.PustiZvuk(80);
		yield return new WaitForSeconds(0.3f);
		zvuci.PustiZvuk(80);
	}
	
	/// <summary>
	/// Adds 10 coins; each achievement is reported only when an AchCounter object is found.
	/// </summary>
	void DajMiNovciceOpraoZube(){
		novcicEfekat.SetActive(true);
		kontrolaNovcica.PovecajBrojKoina(10);
		
		StartCoroutine("zvukNovcica");
		
		if(GameObject.Find("AchCounter") != null){
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(54, 1, 1);//1
        }
		if(GameObject.Find("AchCounter") != null){
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(58, 1, 2);//2
        }
		if(GameObject.Find("AchCounter") != null){
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(73, 1, 3);//3
        }
		
		if(GameObject.Find("AchCounter") != null){
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(82, 1, 82);//4
        }
		if(GameObject.Find("AchCounter") != null){
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(4, 1, 4);//5
        }
	}
	
	/// <summary>
	/// Started and stopped by name so StopCoroutine can end it. After 0.55 s it checks again: if
	/// finished, the end effect appears at 0.4 s and stays for 1.6 s; otherwise the brushing idle
	/// animation resumes.
	/// </summary>
	IEnumerator ProveriDaLiSuOpraniZubi(){
		
		
		animacije.PustiIdle("PoslePranja");
		
		yield return new WaitForSeconds(0.55f);
		if(DaLiJeZavrsioPranjeZuba()){
				Debug.Log("********** OpraoZube **********");
				
				animacije.ZavrsioPranje();
				
				yield return new WaitForSeconds(0.4f);
				
				efekatOpraniZubi.SetActive(true);
				
				yield return new WaitForSeconds(1.6f);
				
				efekatOpraniZubi.SetActive(false);
				
			}else{
				Debug.Log("NIJEOpraoZube");
				animacije.PustiIdle("PranjeZuba");
			}
	}
	
	/// <summary>
	/// Returns false at the first active child; it is true only when there is at least one child
	/// and all are inactive, so zero children gives false.
	/// </summary>
	bool DaLiJeZavrsioPranjeZuba(){
		
				bool ima = false;
			
			for(int i = 0; i < HolderSaStrokama.transform.childCount; i++){
				
				if(!HolderSaStrokama.transform.GetChild(i).gameObject.activeSelf){
					ima = true;
					
				}else{
					
					return false;
				}
				
			}
			
			if(ima){
				return true;
			}
		
		return false;
	}
	
	/// <summary>
	/// Destroy is deferred to the end of the frame, so childCount stays the same during the loop
	/// and every child is reached.
	/// </summary>
	void UnistiPenu(){
		if(drzacPene.childCount > 0){
			for(int i = 0; i < drzacPene.childCount; i++){
				Destroy(drzacPene.GetChild(i).gameObject);
			}
		}
	}
	
	/// <summary>
	/// Clicks on the mouth or an eye play a face reaction, unless Konstante.zabranaKlika blocks
	/// clicks.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta){
		if(!Konstante.zabranaKlika){
					if(imeObjekta == "UstaKol"){
						if(!drziPristisnuto){
							animacije.UstaPranjeZuba();
						}
					}else if(imeObjekta == "DesnoOkoKol"){
						
						if(!drziPristisnuto){
							animacije.DesnoOkoPranjeZuba();
						}
						
					}else if(imeObjekta == "LevoOkoKol"){
						
						if(!drziPristisnuto){
							animacije.LevoOkoPranjeZuba();
						}
						
					}
			}
	}
	
	/// <summary>
	/// Plays the click sound, then switches screens; CloseDugme first sends "Reklame" to
	/// Komunikacija when that object exists.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		
		zvuci.PustiZvuk(0);
		
		if(imeObjekta == "CloseDugme"){
			
			if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("Reklame", "PranjeZuba");
			}
			IzlaziIsPranjaZuba();
		}else if(imeObjekta == "DnevnaSobaDugme"){
			
			kontrolaProtoka.UpaliSobuDnevnu();
			
		}else if(imeObjekta == "KupatiloSobaDugme"){
			
			kontrolaProtoka.UpaliSobuKupatilo();
			
		}else if(imeObjekta == "SpavacaSobaDugme"){
			
			kontrolaProtoka.UpaliSobuSpavacu();
			
		}else if(imeObjekta == "LevelDugme"){
			
			kontrolaProtoka.UpaliLevelInfo();
			
		}else if(imeObjekta == "ScreenshotDugme"){
			
		}else if(imeObjekta == "SlikajSeDugme"){
			
			kontrolaProtoka.UpaliSlikanjeKameromSobu();
			
		}else if(imeObjekta == "CoinsHolderDugme"){
			
			kontrolaProtoka.UpaliShopZaCoins();
			
		}else if(imeObjekta == "SettingsDugme"){
			
			kontrolaProtoka.UpaliSettings();
				
		}else if(imeObjekta == "DressUpDugme"){
			
			kontrolaProtoka.UpaliDressUpSobu();
		
		}else if(imeObjekta == "DecorDugme"){
			
			kontrolaProtoka.UpaliDecorSobuKupatilo();
		
		}else if(imeObjekta == "PotionsDugme"){
		}
	}
	
	
	/// <summary>
	/// A first visit shows the paste hint at once; later visits hide the hand and show the hint
	/// after 6 s.
	/// </summary>
	void ProveriTutorijal(){
			
			if(!PlayerPrefs.HasKey("prviUlazPranjeZuba")){
				aktivanTutorijal = true;
				PaliPastaNaCetkicu();
			}else{
				aktivanTutorijal = false;
				
				UgasiRuku();
				Invoke("PaliPastaNaCetkicu", 6.0f);
			}
	}
	
	void PaliPastaNaCetkicu(){
		rukaTutorija.SetActive(true);
		rukaTutorija.transform.GetChild(0).GetComponent<Animation>().Play("pastaNacetkicu");
	}
	
	void PaliCetkicaNaZube(){
		rukaTutorija.SetActive(true);
		rukaTutorija.transform.GetChild(0).GetComponent<Animation>().Play("cetkicaNazube");
	}
	
	/// <summary>
	/// Cancelling pending Invokes keeps a delayed hint from appearing after a tool is grabbed.
	/// </summary>
	void UgasiRuku(){
		CancelInvoke("PaliPastaNaCetkicu");
		CancelInvoke("PaliCetkicaNaZube");
		
		rukaTutorija.SetActive(false);
	}
	
	/// <summary>
	/// Only the key's presence matters, because ProveriTutorijal checks it with HasKey.
	/// </summary>
	void ZavrsioTutorijal(){
		PlayerPrefs.SetString("prviUlazPranjeZuba", "sss");
	}
	
	/// <summary>
	/// When on is 0 the button name is stored and its pressed flag is set; any other value clears
	/// the flag on the stored name.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			
						if(GameObject.Find(pom) != null){
		                if(GameObject.Find(pom).GetComponent<Animator>() != null){
		                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
		               }
		           }
			
		}else{
			
						if(GameObject.Find(pom) != null){
		                if(GameObject.Find(pom).GetComponent<Animator>() != null){
		                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		               }
		           }
		}
	}
	
	
				/// <summary>
				/// Returns the name of the first object hit within 30 units, or an empty string if
				/// nothing is hit.
				/// </summary>
				string RaycastFunct2DCamera(Vector3 tach){
					RaycastHit hit;
					
				    Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
					
				//provera na objekat
				if (Physics.Raycast(ray, out hit, 30)){
				
					return hit.transform.name;
				
				}
				
				return string.Empty;
				}
				
				string RaycastFunct3DCamera(Vector3 tach){
				RaycastHit hit;
					
				Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
					
				//provera na objekat
				if (Physics.Raycast(ray, out hit, 30)){
				
				return hit.transform.name;
				
				}
				
				return string.Empty;
				}

	
}
