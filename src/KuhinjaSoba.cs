/*
 * Runs the kitchen room screen. On enabling it places the avatar, closes the options menu, shows
 * the day or night window and plays one entry animation chosen from global flags; on disabling it
 * saves preferences and puts back any food still being dragged. Each frame, Update turns a mouse
 * press and release into a click by raycasting from both the HUD camera and the main camera, and
 * compares what was hit on press with what is hit on release. Dragging a HUD object whose name
 * contains "Hrana" moves it under the pointer and turns the avatar's head, and releasing it near
 * the mouth feeds it. The private fields below carry that state from the press to the release.
 */
using UnityEngine;

public class KuhinjaSoba : MonoBehaviour {
	
	public Transform Model;
	public KontrolaAnimacija animacije;
	public Camera HudCamera;
	public Camera MainCamera;
	public GameObject efekatHrana;
	public DecorKuhinja logicKuhinja;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaHraneJedanTanjir2 kontrolaHrane;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public PodesiStrokuNaZubima podesiKomadiceHrane;

	public ScreenShotKontroler screenShootKontroler;

	public DugmeSoba stanjeDugmeta;

	public FrizideriSvi frizideriHrana;

	public Animator[] tanjiriAnim;

	public GameObject AktivnoDugmeZaSobu;

	/// <summary>
	/// Names hit on the last press, HUD camera first; empty means nothing was hit. They are
	/// compared with the release hits, so a click only counts when press and release land on the
	/// same object.
	/// </summary>
	private string rez2dKamera = string.Empty;
	private string rez3dKamera = string.Empty;
	/// <summary>
	/// Name of the pressed button, kept between the press call and the release call of
	/// AnimacijaDugmeta.
	/// </summary>
	private string pom = string.Empty; 

	/// <summary>
	/// Drag state: poceoHrana is true while a food is held, pocetnaPozHrana is where the food
	/// returns to, and razdaljinaOdUsta is recomputed every frame in Update and read on release.
	/// </summary>
	private bool poceoHrana = false;
	private Vector3 pocetnaPozHrana;
	private float razdaljinaOdUsta; 
	private Transform hranaJedna; 
	public Transform pozicijaUsta; 
	public Animator avatarAnim; 
	/// <summary>
	/// Latched on a press over the belly or head collider, so the release fires that click even if
	/// the pointer has moved off it.
	/// </summary>
	private bool PoceoStomak = false, PoceoGlava = false;
	private bool drziPristisnuto = false; 

	// OPTIONS DUGME 
	public GameObject OptionsDugme, OptionsDugme2; 
	/// <summary>
	/// Whether the options menu is dropped down; OtvoriZatvoriOptionsDugme(true) toggles it and
	/// OtvoriZatvoriOptionsDugme(false) resets it.
	/// </summary>
	private bool spusteneOptions = false; 


	/// <summary>
	/// Index 0 is shown by day and index 1 at night, as set in PodesiProzor.
	/// </summary>
	public GameObject[] pozProzora; 

	/// <summary>
	/// Runs each time the room is shown. The avatar is reached through Model's first child and
	/// nested first children, so the prefab hierarchy must keep that shape.
	/// </summary>
	private void OnEnable()
	{ 
		energije.UsaoUKuhinju ();  
		stanjeDugmeta.PodesiStanjeDugmeta (true); 
		// OPTIONS DUGME 
		OtvoriZatvoriOptionsDugme(false); 
		PodesiProzor (); 

		// postavi avatara u odredjenu poziciju iz konstante 
		Model.GetChild (0).transform.position = Konstante.PozAvataraKuhinjaSoba; 
		Model.GetChild (0).GetChild (0).transform.localScale = Konstante.ScaleAvataraKuhinjaSoba;
		Model.GetChild (0).GetChild (0).GetChild (0).transform.eulerAngles = Konstante.RotAvataraDefault;

		logicKuhinja.SetNewElementsBadgeMainInterface();

		//svetlo influx
		RenderSettings.ambientLight = Color.white;

		if (AktivnoDugmeZaSobu != null) {
			AktivnoDugmeZaSobu.SetActive(true); 
		}

		// Only one entry animation plays, checked in order: outfit change, then decor change, then
		// level-up, otherwise idle. A flag that is used is cleared, so it fires only once.
		if (Konstante.promenioOutFit) { 
			Konstante.promenioOutFit = false; 
			animacije.PromenioOutFit(); 
		} else if(Konstante.promenioDecorSobe == true) { 
			Konstante.promenioDecorSobe = false;
			animacije.PromenioDekorSobe(); 
		} else if (Konstante.posleLevelUp == false) {
			animacije.PustiIdle ("promenaSobe"); 
		} else {
			Konstante.posleLevelUp = false; 
			animacije.PosleLevelUpAnim(); 
		}
	}

	/// <summary>
	/// If the room is hidden during a drag, the held food goes back to its start position instead
	/// of staying where the pointer left it.
	/// </summary>
	private void OnDisable()
	{ 
		stanjeDugmeta.PodesiStanjeDugmeta (false); 
		PlayerPrefs.Save();
		if (poceoHrana) { 
			poceoHrana = false; 
			hranaJedna.position = pocetnaPozHrana; 
		}

		if(AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) {
			AktivnoDugmeZaSobu.SetActive(false); 
		}
	}

	void Start () {
		logicKuhinja.GetActiveData (); 
	}
	
	void Update () {
		// Escape does nothing while the tutorial runs. Otherwise it either sends a dismiss message
		// to the "Komunikacija" object when Konstante.Chartboost is set, or opens the quit dialog
		// when no other dialog is active.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (TutorijalGlavnaScena.tutorijalAktivan == true) { 
				return; 
			} 
			if (Konstante.Chartboost == true) { 
				// ugasi dijalog 
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost"); 
				}
			} else if (Konstante.dialogActive == false) {
				Debug.Log("ugasi igricu iz Kuhinje"); 
				kontrolaProtoka.UpaliQuitDijalog (); 
			}
		}
		// On press both raycasts run and a HUD hit takes priority. With no HUD hit, only the belly
		// and head colliders are latched here; other 3D hits are resolved on release.
		if (Input.GetMouseButtonDown (0)) {
			animacije.UgasiSlushanje(); 
			// ovde racunaj i raycast za HudCamera Prvo 
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition); 
			// obradi za 3D Kameru 
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition); 
			if (rez2dKamera == string.Empty) { 
				if (rez3dKamera == "StomakKol") { 
					PoceoStomak = true; 
				} else if (rez3dKamera == "GlavaKol") { 
					PoceoGlava = true; 
				}
			} else { 
				// Any HUD object whose name contains "Hrana" starts a drag. GameObject.Find looks
				// it up by that name, so the name must be unique in the scene.
				if(rez2dKamera.Contains("Hrana") == true) { // uzme se jedna hrana
					hranaJedna = GameObject.Find(rez2dKamera).transform; 
					pocetnaPozHrana = hranaJedna.position; 
					poceoHrana = true;
					PoceoJeHranu(); 
				} else { 
					AnimacijaDugmeta(rez2dKamera,0); 
				}
			}
		} else if (Input.GetMouseButtonUp (0)) { 
			string rez1 = RaycastFunct2DCamera(Input.mousePosition); 
			string rez2 = RaycastFunct3DCamera(Input.mousePosition); 
			if(poceoHrana == true) { 
				ZavrshioJeHranu(); 
				poceoHrana = false; 
			} else { 
				if(rez2dKamera == string.Empty) { 
					if(PoceoStomak == true) { 
						PoceoStomak = false; 
						KlikNa3DObjekat("StomakKol"); 
					} else if(PoceoGlava == true) { 
						PoceoGlava = false; 
						KlikNa3DObjekat("GlavaKol"); 
					} else if(rez3dKamera == rez2) { 
						KlikNa3DObjekat(rez2); 
					}
				} else { 
					if(rez2dKamera == rez1) { 
						KlikNa2DObjekat(rez1); 
					}
					AnimacijaDugmeta(rez2dKamera,1); 
				}
			}
		}

		// While dragging, the food follows the pointer. The head parameters are the pointer's
		// offset from the mouth divided by 1.5, with the horizontal sign flipped: 1.5 right of and
		// 0.75 above the mouth gives -1 and 0.5.
		if (poceoHrana) { 
			Vector3 tempVectorPom = hranaJedna.position; 
			hranaJedna.position = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, MainCamera.nearClipPlane)); 

			Vector2 pozUsta = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y); 
			Vector3 pomocVects = HudCamera.ScreenToWorldPoint (Input.mousePosition); 
			Vector2 pozTrenutna = new Vector2 (pomocVects.x, pomocVects.y);
			float flt1 = pozTrenutna.x - pozUsta.x; 
			float flt2 = pozTrenutna.y - pozUsta.y;

			razdaljinaOdUsta = Vector2.Distance (pozUsta, pozTrenutna); 

			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", flt1 / -1.5f); 
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", flt2 / 1.5f);
			} 

	}

	/// <summary>
	/// Potions always pass. Other food is refused when kitchen energy is 100 or more, or bathroom
	/// energy is 5 or less. For example, with kitchen 100 and bathroom 50 this returns false for
	/// "HranaFast2" and true for "HranaPotions0".
	/// </summary>
	private bool ProveriDaLiHoceiMozeDaJede() {
		if ((energije.VratiEnergijuKuhinja () >= 100) && (!hranaJedna.name.Contains ("HranaPotions"))) {
			return false; 
		}
		if ((energije.VratiEnergijuKupatilo () <= 5) && (!hranaJedna.name.Contains ("HranaPotions"))) {
			return false; 
		}
		return true; 
	} 

	/// <summary>
	/// Chooses the grab reaction: follow animation 32 when the avatar will eat, 38 when it won't
	/// but kitchen energy is above 5, otherwise a refusal with a sound. It reads rez2dKamera, so it
	/// must run while that still holds the pressed name.
	/// </summary>
	private void PoceoJeHranu() { 
		animacije.ZaustaviCekanje (0); 
		if (ProveriDaLiHoceiMozeDaJede ()) {
			animacije.PratiHranu (32);
		} else if(energije.VratiEnergijuKuhinja() > 5) {
			animacije.PratiHranu(38); 
		} else { 
			animacije.KadNeZeliNestoDaRadi (); 
			zvuci.PustiZvuk(59); 
		} 

		Debug.Log ("PoceoJeHranu "  + GameObject.Find (rez2dKamera).gameObject.name); 
		hranaJedna = GameObject.Find (rez2dKamera).transform; 
		pocetnaPozHrana = hranaJedna.position; 
	}

	/// <summary>
	/// Feeds only if the food is released within 0.85 units of the mouth and the eating check
	/// passes; otherwise the interrupt animation plays and the food goes back.
	/// </summary>
	private void ZavrshioJeHranu() { 
		Debug.Log ("razdaljina je: " + razdaljinaOdUsta); 

		if ((razdaljinaOdUsta < 0.85f) && (ProveriDaLiHoceiMozeDaJede() == true)) { 
			// Potions skip the extra sound and the energy drain. In both branches the item is
			// moved back to its start, hidden, and reported to kontrolaHrane by name.
			if(hranaJedna.name.Contains("HranaPotions") == true) { 
				PojeoHranuSaImenom(hranaJedna.name);
				hranaJedna.position = pocetnaPozHrana; 
				animacije.JedeKrace(); 
				Debug.Log ("PojeoJeHranu generishi drugu ako ima"); 
				efekatHrana.SetActive (true); 
				hranaJedna.gameObject.SetActive(false); 
				kontrolaHrane.PojeoHranu(hranaJedna.name); 
			} else if((energije.VratiEnergijuKuhinja() < 100) && (energije.VratiEnergijuKupatilo() > 5)) {   
				PojeoHranuSaImenom(hranaJedna.name);
				hranaJedna.position = pocetnaPozHrana; 
				animacije.JedeKrace(); 
				Debug.Log ("PojeoJeHranu generishi drugu ako ima " + pocetnaPozHrana); 
				efekatHrana.SetActive (true); 
				zvuci.PustiZvuk(11); 
				hranaJedna.gameObject.SetActive(false); 
				kontrolaHrane.PojeoHranu(hranaJedna.name); 
				// Non-potion food costs bathroom 2, teeth cleanliness 2 and cleanliness 1, then
				// refreshes the food bits on the teeth.
				energije.SmanjiEnergijuKupatilo(2);
				energije.SmanjiEnergijuCistoceZuba(2);
				energije.SmanjiEnergijuCistoce(1); 
				podesiKomadiceHrane.PodesiKomadiceHrane(); 
			}
		} else { 
			animacije.PrekinuoHranu();  
			hranaJedna.position = pocetnaPozHrana; 
			Debug.Log ("NijePojeoHranu Daleko od Usta"); 
		}
	}

	/// <summary>
	/// The category is picked by the word in the name, and the index is everything after that
	/// word's length. For example, "HranaFast3" gives index 3 and calls
	/// VratiEnergijuTrenutneHrane(1,3). The name must begin with the category word followed only by
	/// digits, or int.Parse throws. Potion names match no branch, so only the sound plays for them.
	/// </summary>
	private void PojeoHranuSaImenom(string ime) {
		zvuci.PustiZvuk (33); 
		Debug.Log ("PojeoHranuSaImenom " + ime);
		if (ime.Contains ("HranaDrinks")) {
			int tempIndex = int.Parse (ime.Substring("HranaDrinks".Length)); 
			energije.DodajEnergijuKuhinja(frizideriHrana.VratiEnergijuTrenutneHrane(0,tempIndex));

			// FB ACH PROVERA 
			if(tempIndex == 1) { // ajvar flasica 
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(87,1,3); 
				}
			}
		} else if(ime.Contains ("HranaFast")) { 
			int tempIndex = int.Parse (ime.Substring("HranaFast".Length)); 
			energije.DodajEnergijuKuhinja(frizideriHrana.VratiEnergijuTrenutneHrane(1,tempIndex));
			// FB ACH PROVERA 
			if(tempIndex == 0) { // zsa amerikanac pecen 
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(13,1,13); 
				}
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(43,1,43); 
				}
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(58,1,1); 
				}
			} else if(tempIndex == 3) { // serbian hot dog  
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(64,1,64); 
				}
			} else if(tempIndex == 1) { // bbqburger 
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(87,1,1); 
				}
			} 
		} else if (ime.Contains ("HranaFruits")) {
			int tempIndex = int.Parse (ime.Substring("HranaFruits".Length)); 
			energije.DodajEnergijuKuhinja(frizideriHrana.VratiEnergijuTrenutneHrane(2,tempIndex)); 
			// FB ACH PROVERA 
			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(85,1,85); 
			}
		} else if (ime.Contains ("HranaMeals")) {
			int tempIndex = int.Parse(ime.Substring("HranaMeals".Length)); 
			energije.DodajEnergijuKuhinja(frizideriHrana.VratiEnergijuTrenutneHrane(3,tempIndex));
		} else if (ime.Contains ("HranaSweet")) { 
			int tempIndex = int.Parse (ime.Substring("HranaSweet".Length)); 
			energije.DodajEnergijuKuhinja(frizideriHrana.VratiEnergijuTrenutneHrane(4,tempIndex)); 
			// FB ACH PROVERA 
			if(tempIndex == 0) {
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(87,1,2); 
				}
			} 
		} else if (ime.Contains("HranaVeggies")) {
			int tempIndex = int.Parse (ime.Substring("HranaVeggies".Length)); 
			energije.DodajEnergijuKuhinja(frizideriHrana.VratiEnergijuTrenutneHrane(5,tempIndex)); 
			// FB ACh PROVERA 
			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(73,1,2); 
			}
		} 
	}

	private void KlikNa3DObjekat(string imeObjekta) {
		Debug.Log ("Klika na 3D Kuhinja: " + imeObjekta);
		// Clicks are ignored while Konstante.zabranaKlika is set. Each collider name maps to one
		// animation; the two eyes pass 19 and 20.
		if (Konstante.zabranaKlika == false) {
			if (imeObjekta == "GlavaKol") { 
				if (drziPristisnuto == false) {  
				animacije.SamoUdaracUGlavu (); 
				}
			} else if (imeObjekta == "StomakKol") { 
				if (drziPristisnuto == false) { 
				animacije.KlikNaStomak ();
				}
			} else if (imeObjekta == "DesnoOkoKol") { 
				if (drziPristisnuto == false) { 
				animacije.KlikNaOKo (19); 
				}
			} else if (imeObjekta == "LevoOkoKol") { 
				if (drziPristisnuto == false) { 
				animacije.KlikNaOKo (20); 
				}
			}
		}
	}

	/// <summary>
	/// Stops all sounds and plays a click sound; the screenshot and arrow buttons have their own
	/// sounds. Any button other than the options button closes the options menu before the action
	/// is chosen by exact name.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta) { 
		zvuci.ZaustaviSveZvuke (); 
		// MAIN Interface 
		if (imeObjekta == "ScreenshotDugme") { 
			zvuci.PustiZvuk (81);  
		} else if (imeObjekta == "StrelicaLevoDugme" || imeObjekta == "StrelicaDesnoDugme") {
			zvuci.PustiZvuk (32); 
		} else { 
			zvuci.PustiZvuk (0); 
		}

		if (imeObjekta != "OptionsDugme") { 
			OtvoriZatvoriOptionsDugme(false); 
		}

		if (imeObjekta == "DnevnaSobaDugme") { 
			kontrolaProtoka.UpaliSobuDnevnu();   
		} else if (imeObjekta == "KupatiloSobaDugme") { 
			// During the tutorial, going to the bathroom also hides the bubbles and advances the
			// tutorial before the room switches.
			if (TutorijalGlavnaScena.tutorijalAktivan == true) {
				kontrolaProtoka.UgasiSveBubblove();
				TutorijalGlavnaScena.tutorijalGlavnaSkripta.PresaoUKupatiloTutorijal (); 
			}
			kontrolaProtoka.UpaliSobuKupatilo();  
		} else if (imeObjekta == "SpavacaSobaDugme") { 
			kontrolaProtoka.UpaliSobuSpavacu();  
		} else if (imeObjekta == "SalonDugme") { 
			kontrolaProtoka.SalonSoba();  
		} else if (imeObjekta == "LevelDugme") { 
			kontrolaProtoka.UpaliLevelInfo();  
		} else if (imeObjekta == "ScreenshotDugme") { 
			screenShootKontroler.Slikaj();  
		} else if (imeObjekta == "SlikanjeKameromDugme") { 
			kontrolaProtoka.UpaliSlikanjeKameromSobu();  
		} else if (imeObjekta == "CoinsHolderDugme") { 
			// SRANJE FLURRY 
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "ShopZaCoinsIzKuhinjeSobe"); 
			}
			// SRANJE FLURRY  
			kontrolaProtoka.UpaliShopZaCoins();  
		} else if (imeObjekta == "DijamantHolderDugme") { 
			// SRANJE FLURRY 
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "ShopZaDijamanteIzKuhinjeSobe"); 
			}
			// SRANJE FLURRY 
			kontrolaProtoka.UpaliShopZaDijamante();  
		} else if (imeObjekta == "SettingsDugme") { 
			kontrolaProtoka.UpaliSettings();
		} else if (imeObjekta == "DressUpDugme") { 
			kontrolaProtoka.UpaliDressUpSobu();
		} else if (imeObjekta == "DecorDugme") { 
			kontrolaProtoka.UpaliDecorSobuKuhinju();
		} else if (imeObjekta == "PotionsDugme") { 
			kontrolaProtoka.UpaliFrizider(21); 
		} else if (imeObjekta == "prazanTanjirDugme") { 
			kontrolaProtoka.UpaliFrizider(21);
		} else if (imeObjekta == "StrelicaLevoDugme") { 
			PomeriLevo();
		} else if (imeObjekta == "StrelicaDesnoDugme") { 
			PomeriDesno(); 
		} else if (imeObjekta == "OptionsDugme") { 
			OtvoriZatvoriOptionsDugme(true); 
		} else if (imeObjekta == "DnevnaNagradaDugme") { 
			kontrolaProtoka.UpaliDnevneNagradeEkran();
		} else if (imeObjekta == "MisijeDugme") {
			kontrolaProtoka.UpaliMisijeEkran(); 
		} else if (imeObjekta == "ShopCoinsDugme") {
			// SRANjE FLURRY 
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "PremiumShopIzKuhinjeSobe"); 
			}
			// SRANJE FLURRY 
			kontrolaProtoka.UpaliShopZaPremium(); 
		}
	}

	// OPTIONS DUGME 
	private void OtvoriZatvoriOptionsDugme(bool arg) { 
		// Shows one of the two option buttons depending on Konstante.treceDugmeUSettings and hides
		// the other. The Animation is taken from the first child of its first child.
		Animation tempAnimacija; 

		if (Konstante.treceDugmeUSettings == true) {
			OptionsDugme.SetActive(true); 	
			OptionsDugme2.SetActive(false); 
			tempAnimacija = OptionsDugme.transform.GetChild(0).GetChild(0).GetComponent<Animation>(); 
		} else { 
			OptionsDugme2.SetActive(true); 
			OptionsDugme.SetActive(false); 
			tempAnimacija = OptionsDugme2.transform.GetChild(0).GetChild(0).GetComponent<Animation>(); 
		}

		// A true argument toggles the menu. Opening plays the clip forward, and closing plays the
		// same clip backward from normalizedTime 1. A false argument snaps to the idle clip and
		// marks the menu closed.
		if (arg == true) {
			if (spusteneOptions == false) {
				spusteneOptions = true; 
				if(Konstante.treceDugmeUSettings == true) {
					tempAnimacija["optionsDugme"].speed = 1f;
					tempAnimacija.Play("optionsDugme");
				} else {
					tempAnimacija["optionsDugmeDvaDugmeta"].speed = 1f;
					tempAnimacija.Play("optionsDugmeDvaDugmeta");
				}
			} else {
				spusteneOptions = false; 
				if(Konstante.treceDugmeUSettings == true) {
					tempAnimacija["optionsDugme"].speed = -1f;
					tempAnimacija["optionsDugme"].normalizedTime = 1f;
					tempAnimacija.Play("optionsDugme");
				} else { 
					tempAnimacija["optionsDugmeDvaDugmeta"].speed = -1f;
					tempAnimacija["optionsDugmeDvaDugmeta"].normalizedTime = 1f;
					tempAnimacija.Play("optionsDugmeDvaDugmeta");
				}
			} 
		} else { 
			spusteneOptions = false; 
			if(Konstante.treceDugmeUSettings == true) {
				tempAnimacija.Play("optionsDugmeIdle");
			} else {
				tempAnimacija.Play("optionsDugmeIdleDvaDugmeta");
			}
		}
	}

	/// <summary>
	/// Sends the move trigger to every plate animator, then tells kontrolaHrane to shift its food;
	/// PomeriDesno mirrors this.
	/// </summary>
	private void PomeriLevo(){
		for (int i = 0; i < tanjiriAnim.Length; i++) { 
			tanjiriAnim [i].SetTrigger ("idiLevo"); 
		} 
		kontrolaHrane.StrelicaLevo(); 
	}

	private void PomeriDesno() { 
		for (int i = 0; i < tanjiriAnim.Length; i++) { 
			tanjiriAnim [i].SetTrigger ("idiDesno"); 
		} 
		kontrolaHrane.StrelicaDesno(); 
	}

	private void TakeScreenshot() { 
	}

	/// <summary>
	/// Uses the local hour: night runs from hour 20 through hour 6. For example, 19:30 gives hour
	/// 19, which is day.
	/// </summary>
	private void PodesiProzor() { 
		int Sat = System.DateTime.Now.Hour; 

		if(Sat > 19 || Sat < 7) { // NOC JE 
			pozProzora[0].SetActive(false);
			pozProzora[1].SetActive(true); 
		} else { // DAN JE 
			pozProzora[1].SetActive(false); 
			pozProzora[0].SetActive(true); 
		}
	} 

	/// <summary>
	/// Call with 0 on press, which stores the name and sets the pressed bool. Any other value
	/// clears the bool on the stored name, so it relies on an earlier press call. Objects without
	/// an Animator are skipped.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on) { // prvo posalji s nulom pa onda negde s jedinicom
		if (on == 0) {
			pom = arg; 
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else { 
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}

	/// <summary>
	/// Returns the name of the nearest collider within 30 units along the HUD camera's ray, or an
	/// empty string when nothing is hit. RaycastFunct3DCamera does the same through the main
	/// camera.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray rayZaTachku = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		if(Physics.Raycast (rayZaTachku, out hit, 30f)) {
			return hit.transform.name; 
		} 	
		return string.Empty; 
	}

	private string RaycastFunct3DCamera(Vector3 tach) { 
		RaycastHit hit;
		Ray rayZaTachku = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		if(Physics.Raycast (rayZaTachku, out hit, 30f)) {
			return hit.transform.name; 
		} 	
		return string.Empty; 
	}
}
