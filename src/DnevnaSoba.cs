/*
 * Runs one room screen, driven by mouse input. On enable it resets the avatar's pose, the window
 * and the badges, then picks a single entry animation from shared Konstante flags; on disable it
 * hides the room-only objects. Update casts rays through the HUD camera and the 3D camera at press
 * and at release, then compares the hit names. A press on the belly or head starts a repeating
 * stroke check, and a press on empty space becomes head tracking or a walk. A release ends those
 * modes or dispatches a click when both ends hit the same object. Hint pointers appear six seconds
 * after the last interaction, through a named coroutine that the input paths stop and restart.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

public class DnevnaSoba : MonoBehaviour {

	public Camera HudCamera;  // kamera koja iscrtava UI isklju?ivo (vidi UI objekte) - backend kamera koja vidi jedino vrh Unity hijerarhije
	public Camera MainCamera;  // kamera koja iscrtava 3D front room objekte
	/// <summary>
	/// The child at index 0 is the root that walking moves; its child is mirrored by x scale to
	/// face left or right, and the grandchild carries the facing rotation.
	/// </summary>
	public Transform Model;

	public Transform pozicijaUsta;  //koordinate pozicije usta - za pip vis
	public Animator avatarAnim; //Animator

	public DecorDnevna logicDnevna;
	public DressCharacter logicDressUp;

	public GameObject AktivnoDugmeZaSobu;

	// **********  SKRIPTE ZA PROTOK APLIKACIJE
	public KontrolaEnergija energije;
	public KontrolaAnimacija animacije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public ScreenShotKontroler screenShootKontroler;
	public KontrolaZvuka zvuci;

	public DugmeSoba stanjeDugmeta;

	private Vector3 PozicijaMisPocetna;  //pocetak swiper-a
	private Vector3 PozicijaMisKrajnja;  //kraj swipe-a
	private float Sirina;  // sirina ekrana - za detekciju swiper-a
	private float Visina;  // visina ekrana - za detekciju swipe-a
	private bool drziPristisnuto;  //proverava konstantno da li je i dalje pristisnuto, za praćenje glavom
	/// <summary>
	/// Set by a press on the belly or head collider, so the release knows to end stroke checking.
	/// </summary>
	private bool PoceoStomak;
	private bool PoceoGlava;
	/// <summary>
	/// Set once a press on empty space has been held for 0.3 s; the release then restores idle
	/// instead of starting a walk.
	/// </summary>
	private bool pratiGlavom;
	/// <summary>
	/// Set by a press that hits nothing; if it is still set at release, the press counts as a tap
	/// that starts a walk.
	/// </summary>
	private bool PoceoSwipePrazno;
	/// <summary>
	/// Names hit at press time, empty when the ray hit nothing; the release compares them with the
	/// names hit at release.
	/// </summary>
	private string rez2dKamera = string.Empty;
	private string rez3dKamera = string.Empty;

	public GameObject[] pointeri;
	private bool prviPutPreskoci = true;

	/// <summary>
	/// Starts at float.MaxValue so the first distance measured in DaLiMazisCupavca is huge and
	/// counts as movement.
	/// </summary>
	private Vector3 lastPos = Vector3.one * float.MaxValue;  //pomocno za utvrdjivanje brzine mis - proveravanje mazenja
	private Vector3 trenutnaPozMisa = Vector3.zero;  //pomocno za utvrdjivanje gde je trenuta poz misa -back-up mazenje

	public GameObject kovceg; ///kovceg sa igrackama

	/// <summary>
	/// True from a belly or head press until the first ProveriMazenje tick; if still true at
	/// release, the press was short and is treated as a tap or swipe.
	/// </summary>
	private bool klikNaStomak;
	private bool klikNaGlavu;
	/// <summary>
	/// True while a stroke is active; the false-to-true change records vremePocetkaMazenja.
	/// </summary>
	private bool mazisCupavca;
	private float vremePocetkaMazenja;

	/// <summary>
	/// World x that the current walk heads toward.
	/// </summary>
	private float pozKlikaHodanje;

	/// <summary>
	/// Signed walk speed in world units per second (±0.1); the sign follows the side that was
	/// tapped.
	/// </summary>
	private float speed = 1f;
	/// <summary>
	/// Walking and playing block each other's buttons in KlikNa2DObjekat.
	/// </summary>
	private bool poceoHodanje;
	private bool poceoIgranje;

	public GameObject OptionsDugme;
	public GameObject OptionsDugme2;
	/// <summary>
	/// Whether the options menu is open; the options button toggles it and any other button closes
	/// it.
	/// </summary>
	private bool spusteneOptions;


	public Material matPlatna;

	public GameObject[] pozProzora; // 0 - sunceDnevno, 1 - sunceNocno

	/// <summary>
	/// Name of the button pressed at mouse-down, kept so the release un-presses that same button
	/// even if it lands elsewhere.
	/// </summary>
	private string pom = string.Empty;


	/// <summary>
	/// Runs each time the room is shown, not just once.
	/// </summary>
	void OnEnable()
	{
		
		prviPutPreskoci = false;

		if (!TutorijalGlavnaScena.tutorijalAktivan) {
			PaliGasiPointer (false, 1);
		}

		OtvoriZatvoriOptionsDugme (false);

		energije.UsaoUDnevnu ();
		stanjeDugmeta.PodesiStanjeDugmeta (true);
		PodesiProzor ();

		// Restore the avatar's default position, scale and rotation so a pose left by walking or
		// another room does not carry over.
		Model.GetChild (0).transform.position = Konstante.PozAvataraDnevnaSoba;
		Model.GetChild (0).GetChild (0).transform.localScale = Konstante.ScaleAvataraDefault;
		Model.GetChild (0).GetChild (0).GetChild (0).transform.localEulerAngles = Konstante.RotAvataraDefault;

		logicDnevna.SetNewElementsBadgeMainInterface ();
		logicDressUp.SetNewElementsBadgeMainInterface ();

		RenderSettings.ambientLight = Color.white;

		if (AktivnoDugmeZaSobu != null) {
			AktivnoDugmeZaSobu.SetActive (true);
		}

		// Only one entry animation plays; the flags are tested in this order and the matching one
		// is cleared so it fires once. Idle plays unless posleLevelUp is set.
		if (Konstante.promenioOutFit) {
			Konstante.promenioOutFit = false;
			animacije.PromenioOutFit ();
		} else if (Konstante.promenioDecorSobe) {
			Konstante.promenioDecorSobe = false;
			animacije.PromenioDekorSobe ();
		} else if (Konstante.kadZavrsisSalon) {
			Konstante.kadZavrsisSalon = false;
			animacije.LetenjePoSobi ();
		} else if (!Konstante.posleLevelUp) {
			animacije.PustiIdle ("promenaSobe");
		} else {
			Konstante.posleLevelUp = false;
			animacije.PosleLevelUpAnim ();
		}


		// The hint countdown starts only when DaLiDaUpaliRukuZaHodanje allows it.
		if (DaLiDaUpaliRukuZaHodanje () && this.gameObject.activeSelf) {
			StartCoroutine ("ProveriDaLiDaUpalisPointer");
		}

		kovceg.SetActive (true);
	}


	/// <summary>
	/// Resetting the position also cancels any walk in progress; the countdown is stopped so no
	/// pointer appears while another screen is shown.
	/// </summary>
	void OnDisable()
	{
		stanjeDugmeta.PodesiStanjeDugmeta (false);
		kovceg.SetActive (false);
		ResetujPozicuju ();

		if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy) {
			AktivnoDugmeZaSobu.SetActive (false);
		}

		StopCoroutine ("ProveriDaLiDaUpalisPointer");
		PaliGasiPointer (false, 0);
	}

	void Start () {
        logicDnevna.GetActiveData();
		// Screen size is read once, here; IspitivanjeSvajpaGlava uses a fifth of each side as its
		// swipe threshold.
		Sirina = Screen.width;
		Visina = Screen.height;

		PodesiPlatnoNaKanvasu ();

	}

	void Update () 
	{

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// The back key does nothing during the tutorial; otherwise it dismisses the overlay
			// when that flag is set, or opens the quit dialog if no dialog is open.
			if(TutorijalGlavnaScena.tutorijalAktivan){return;}

			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}	
			else
			{
				if(!Konstante.dialogActive)
				{
					Debug.Log("ugasi igricu iz Kuhinje");
					kontrolaProtoka.UpaliQuitDijalog ();
				}
			}	
		}

		// Every press cancels the hint countdown; the release restarts it.
		if (Input.GetMouseButtonDown (0)) { //mouse button down - ALL EVENTS NUMBER 1 - SAVE POSITION WHERE USER STARTED CLICK

			animacije.UgasiSlushanje();

			StopCoroutine ("ProveriDaLiDaUpalisPointer");
			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			// An empty UI hit or a blocker counts as a press on the 3D scene.
			if (rez2dKamera == string.Empty || rez2dKamera.Contains ("BlokerSve")) { //klika se nesto sto nije UI
				if (rez3dKamera == "StomakKol") {
					PoceoStomak = true;
					klikNaStomak = true;

					// First stroke check after 0.3 s, then once per second; a release before the
					// first tick is still a tap.
					InvokeRepeating ("ProveriMazenje", 0.3f, 1f);

				} else if (rez3dKamera == "GlavaKol") {
					PoceoGlava = true;
					klikNaGlavu = true;

					InvokeRepeating ("ProveriMazenje", 0.3f, 1f);
				} else if (rez3dKamera == string.Empty) {

					PoceoSwipePrazno = true;
					drziPristisnuto = true;
					StartCoroutine ("ProveriSwipePrazno");
				}
			} else { //klik je na neki UI dugme - response dugmeta se unistava pri nastanku swipe-a
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) { //mouse button up ALL EVENTS NUMBER 2 =  DETECT SWIPE: NOT PRESSING, 3D OBJECTS OF 2D OBJECTS
			PozicijaMisKrajnja = Input.mousePosition;

			string rez2dMiska = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dMiska = RaycastFunct3DCamera (Input.mousePosition);

			drziPristisnuto = false;

			// The branch follows the press-time hit, so a gesture that began on UI stays a UI
			// gesture.
			if (rez2dKamera == string.Empty || rez2dKamera.Contains ("BlokerSve")) {
				if (PoceoStomak) {
					PoceoStomak = false;
					CancelInvoke ("ProveriMazenje");

					Konstante.mazisAvatara = false;
					mazisCupavca = false;

					if (klikNaStomak) {
						klikNaStomak = false;
						ProveriSwipeStomakaIliGlave (true);
					} else {

						// Stroke length picks the ending: start at 10 s and release at 19 s gives
						// 9 s, so ZavrshioMazenjePosle8sek plays.
						if (Time.time - vremePocetkaMazenja >= 8.0f) {
							animacije.ZavrshioMazenjePosle8sek ();
						} else {
							animacije.PrekinuoMazenje ();
						}
						StopCoroutine ("Cekaj5SekundiPaZavrshiMazenje");

						if (TutorijalGlavnaScena.tutorijalAktivan) {
							TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZavrshioMazenjeTutorijal ();
						}

						// Achievements go by stroke length; a belly stroke of 30 s or more
						// satisfies both checks. The head branch has none.
						if (Time.time - vremePocetkaMazenja >= 20.0f && GameObject.Find ("AchCounter") != null) {
							GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (26, 1, 26);
						}

						if (Time.time - vremePocetkaMazenja >= 30.0f && GameObject.Find ("AchCounter") != null) {
							GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (45, 1, 45);
						}
					}
				} else if (PoceoGlava) {
					PoceoGlava = false;
					CancelInvoke ("ProveriMazenje");

					mazisCupavca = false;
					Konstante.mazisAvatara = false;

					if (klikNaGlavu) {
						klikNaGlavu = false;
						ProveriSwipeStomakaIliGlave (false);
					} else {

						if (Time.time - vremePocetkaMazenja >= 8.0f) {
							animacije.ZavrshioMazenjePosle8sek ();
						} else {
							animacije.PrekinuoMazenje ();
						}
						StopCoroutine ("Cekaj5SekundiPaZavrshiMazenje");

						if (TutorijalGlavnaScena.tutorijalAktivan) {
							TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZavrshioMazenjeTutorijal ();
						}
					}
				} else if (PoceoSwipePrazno) {
					PoceoSwipePrazno = false;
					ZavrsiSwipePrazno ();
				} else if (pratiGlavom) {
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
				}else if (rez3dKamera == rez3dMiska) { //ovde se obradjuje klik na unity 3d objekat -avatar- mouse button down and up il swiper
					Debug.Log ("Klik na 3d Objekat : " + rez3dMiska);
					KlikNa3DObjekat (rez3dMiska);
				}
			} else { // ovde se obradjuje klik na unity 2d objekat -UI- mouse button down and up il swiper
				// A UI click needs the same button at both ends, but the pressed look is released
				// either way.
				if (rez2dKamera == rez2dMiska) {
					KlikNa2DObjekat (rez2dKamera);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}

			// Restart the hint countdown unless a walk is under way.
			if (DaLiDaUpaliRukuZaHodanje () && !poceoHodanje && this.gameObject.activeSelf) {
				StopCoroutine ("ProveriDaLiDaUpalisPointer");
				StartCoroutine ("ProveriDaLiDaUpalisPointer");
			}
		}

		// While a press on empty space is held, the head follows the pointer: its offset from
		// pozicijaUsta in HUD world units, divided by 1.5, drives the animator.
		if (drziPristisnuto) {
			Vector2 glavaB = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 Razlika = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			Vector2 trenutnaPozMisaB = new Vector2 (Razlika.x, Razlika.y);

			float XRazlika = trenutnaPozMisaB.x - glavaB.x;
			float YRazlika = trenutnaPozMisaB.y - glavaB.y;

			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", XRazlika/1.5f);
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", YRazlika/1.5f);

		}

		if (PoceoStomak || PoceoGlava) {
			trenutnaPozMisa = Input.mousePosition;
		}
	}

	/// <summary>
	/// Used only in the tutorial: ends the stroke 5 s after it began, wherever the pointer is.
	/// </summary>
	IEnumerator Cekaj5SekundiPaZavrshiMazenje(){

		yield return new WaitForSeconds (5f);
		CancelInvoke ("ProveriMazenje");
		mazisCupavca = false;
		if(Konstante.mazisAvatara == true)
			animacije.PrekinuoMazenje ();
		Konstante.mazisAvatara = false;
		TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZavrshioMazenjeTutorijal ();
	}

	/// <summary>
	/// Tutorial-only way out when a stroke check fails; it reports the stroke finished even if none
	/// had started.
	/// </summary>
	void ZaustaviMazenjeTutorijal(){
		StopCoroutine ("Cekaj5SekundiPaZavrshiMazenje");
		if(Konstante.mazisAvatara == true)
			animacije.PrekinuoMazenje ();
		Konstante.mazisAvatara = false;

		TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZavrshioMazenjeTutorijal ();
	}

	/// <summary>
	/// Runs on repeat while the belly or head is held. Clearing the click flags marks the press as
	/// a hold. A stroke starts when the pointer moved since the last check over an avatar collider,
	/// and it stops when it did not.
	/// </summary>
	void ProveriMazenje(){

		klikNaStomak = false;
		klikNaGlavu = false;

		if (DaLiMazisCupavca ()) {
			Debug.Log ("Mazic Cupavca");
			if (mazisCupavca != true) {//posle pola sekunde spoji sa ovim
				vremePocetkaMazenja = Time.time;
				mazisCupavca = true;
				Konstante.mazisAvatara = true;
				animacije.PoceoMazenje ();

				if (TutorijalGlavnaScena.tutorijalAktivan)
				{
					kontrolaProtoka.UgasiSveBubblove ();
					StartCoroutine ("Cekaj5SekundiPaZavrshiMazenje");
				}
			}
		} else {
			Debug.Log ("Ne Mazic Cupavca");

			if (TutorijalGlavnaScena.tutorijalAktivan) {
				ZaustaviMazenjeTutorijal ();
			} else {
				if (mazisCupavca == true) {
					mazisCupavca = false;
					Konstante.mazisAvatara = false;
					animacije.PrekinuoMazenje ();
				}
			}
		}
	}

	/// <summary>
	/// Lets the level-up flow end a stroke without a release; the animation stops only if a stroke
	/// was running.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp(){
		CancelInvoke ("ProveriMazenje");
		mazisCupavca = false;
		if(Konstante.mazisAvatara == true)
			animacije.PrekinuoMazenje ();
		Konstante.mazisAvatara = false;
	}

	/// <summary>
	/// Movement is measured in screen pixels between two calls, about a second apart; last
	/// (100,200) and now (100,200.3) gives 0.3, under 0.5, so it is not a stroke.
	/// </summary>
	bool DaLiMazisCupavca(){
		Vector3 trenutnaPozMisa = Input.mousePosition;

		float brzinaPrVelImeMis = Vector3.Distance (lastPos, trenutnaPozMisa);
		lastPos = trenutnaPozMisa;

		if (brzinaPrVelImeMis >= 0.5f) {
			RaycastHit hit;	
			Ray ray = MainCamera.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit)) {
				// Any collider whose name contains one of these substrings counts as the avatar.
				if (hit.collider.name.Contains ("Kol") || hit.collider.name.Contains ("Crveni") ||
				    hit.collider.name.Contains ("Plavi") || hit.collider.name.Contains ("Zeleni") ||
				    hit.collider.name.Contains ("Zuti")) {
					return true;
				} else {
					return false;
				}
			} else {
				return false;
			}
		} else {
			return false;
		}
	}

	/// <summary>
	/// Under 20 px of travel is a tap: (300,400) to (310,405) has length about 11.2, so the part is
	/// clicked. Longer drags stretch the avatar. Clip 18 plays only when IspitivanjeSvajpaGlava
	/// reports a vertical swipe; every other swipe plays 16.
	/// </summary>
	void ProveriSwipeStomakaIliGlave(bool arg){
		PozicijaMisKrajnja = Input.mousePosition;
		Vector3 Swipe = new Vector2 (PozicijaMisKrajnja.x - PozicijaMisPocetna.x, PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		Debug.Log ("ProveriSwipeStomakaIliGlave: "+Swipe.magnitude);
		if (Swipe.magnitude < 20.0f) {
			if (arg) {
				KlikNa3DObjekat ("StomakKol");
			} else {
				KlikNa3DObjekat ("GlavaKol");
			}
		} else {
			if(IspitivanjeSvajpaGlava() == 1){
				if (!Konstante.zabranaKlika) {
					animacije.Rastezanje (16);
				}
			}else {
				if(!Konstante.zabranaKlika)
					animacije.Rastezanje(18);
			}
		}
	}


	/// <summary>
	/// After 0.3 s, a press still held on empty space switches to head tracking; the first true
	/// need flag picks the animation number, otherwise 12.
	/// </summary>
	IEnumerator ProveriSwipePrazno(){
		yield return new WaitForSeconds (0.3f);

		PozicijaMisKrajnja = Input.mousePosition;
		if (drziPristisnuto && PoceoSwipePrazno) {
			PoceoSwipePrazno = false;
			pratiGlavom = true;
			animacije.ZaustaviCekanje (0);

			if (Konstante.gladanJe) {
				avatarAnim.SetInteger ("BrojAnimacije", 13);
			} else if (Konstante.umoranJe) {
				avatarAnim.SetInteger ("BrojAnimacije", 14);
			} else if (Konstante.smorenJe) {
				avatarAnim.SetInteger ("BrojAnimacije", 15);
			} else {
				avatarAnim.SetInteger ("BrojAnimacije", 12);
			}
		}
	}

	/// <summary>
	/// Release before tracking began: cancel the pending switch and walk toward the tap.
	/// </summary>
	void ZavrsiSwipePrazno(){
		StopCoroutine ("ProveriSwipePrazno");
		pratiGlavom = false;
		KlikPocniDaHodas ();
	}

	/// <summary>
	/// Hides the hints, and nothing plays while zabranaKlika is set. From Update, drziPristisnuto
	/// is already false at release, so the inner guards pass.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta)
	{
		PaliGasiPointer (false, 0);
		StopCoroutine ("ProveriDaLiDaUpalisPointer");

		if (!Konstante.zabranaKlika) {
			if (imeObjekta == "GlavaKol") 
			{
				if (!drziPristisnuto) {
					animacije.KlikNaGlavu();
				}
			} else if (imeObjekta == "StomakKol") 
			{
				if (!drziPristisnuto) {
					animacije.KlikNaStomak ();
				}
			} else if (imeObjekta == "DesnoOkoKol") {
				if (!drziPristisnuto) {
					animacije.KlikNaOKo (19);
				}
			} else if (imeObjekta == "LevoOkoKol") {
				if (!drziPristisnuto) {
					animacije.KlikNaOKo (20);
				}
			} else if (imeObjekta == "Kanvasi")
			{
				if (!drziPristisnuto) {
					kontrolaProtoka.UpaliBojanku ();
				}
			} else if(imeObjekta == "KonzoleGames" )
			{
				if(!drziPristisnuto)
				{
					kontrolaProtoka.UpaliMiniGames();
				}
			}

		}


		// StartCoroutine needs an active object, hence the check.
		if (this.gameObject.activeInHierarchy) {
			StartCoroutine ("ProveriDaLiDaUpalisPointer");
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// Every UI click stops all sounds and plays a click, using sound 81 for the screenshot
		// button and 0 otherwise.
		zvuci.ZaustaviSveZvuke ();
		if (imeObjekta == "ScreenshotDugme") {
			zvuci.PustiZvuk (81);
		} else {
			zvuci.PustiZvuk (0);
		}

		if (imeObjekta != "OptionsDugme") {
			OtvoriZatvoriOptionsDugme(false);
		}


		if (imeObjekta == "KuhinjaSobaDugme")
		{
			if (TutorijalGlavnaScena.tutorijalAktivan) {
				kontrolaProtoka.UgasiSveBubblove ();
				TutorijalGlavnaScena.tutorijalGlavnaSkripta.PresaoUKuhinjuTutorijal ();
			}
			kontrolaProtoka.UpaliSobuKuhinju ();
		} else if (imeObjekta == "KupatiloSobaDugme") {
			kontrolaProtoka.UpaliSobuKupatilo ();
		} else if (imeObjekta == "SpavacaSobaDugme") {
			kontrolaProtoka.UpaliSobuSpavacu ();
		} else if (imeObjekta == "SalonDugme")
		{
			kontrolaProtoka.SalonSoba ();
		} else if (imeObjekta == "LevelDugme") {
			kontrolaProtoka.UpaliLevelInfo ();
		} else if (imeObjekta == "ScreenshotDugme") {
			screenShootKontroler.Slikaj ();
		} else if (imeObjekta == "SlikanjeKameromDugme") {
			kontrolaProtoka.UpaliSlikanjeKameromSobu ();
		} else if (imeObjekta == "CoinsHolderDugme") {


			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","ShopZaCoinsIzDnevneSobe");

			kontrolaProtoka.UpaliShopZaCoins ();
		} else if (imeObjekta == "DijamantHolderDugme") {

			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","ShopZaDijamanteIzDnevneSobe");

			kontrolaProtoka.UpaliShopZaDijamante ();
		} else if (imeObjekta == "SettingsDugme") {
			kontrolaProtoka.UpaliSettings ();
		} else if (imeObjekta == "MiniGamesDugme") {
			kontrolaProtoka.UpaliMiniGames ();
		} else if (imeObjekta == "DressUpDugme") {
			kontrolaProtoka.UpaliDressUpSobu ();
		} else if (imeObjekta == "DecorDugme") {
			kontrolaProtoka.UpaliDecorSobuDnevnu ();
		} else if (imeObjekta == "WatchVideosDugme") {
			animacije.UgasiSlushanje ();
		} else if (imeObjekta == "RecordVideosDugme") {
			animacije.UgasiSlushanje ();
			animacije.PustiIdle ("everyPlayRecord");
		} else if (imeObjekta == "ShopCoinsDugme") {

			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","PremiumShopIzDnevneSobe");

			kontrolaProtoka.UpaliShopZaPremium();

		}else if (imeObjekta == "MisijeDugme") {
			kontrolaProtoka.UpaliMisijeEkran ();
		}

		else if (imeObjekta == "IgranjeDugme" && !poceoHodanje) {
			ResetujPozicuju ();
			if (!poceoIgranje) {
				poceoIgranje = true;
				animacije.IgranjeAnim ();
			} else {
				poceoIgranje = false;
				animacije.ZavrsioHodanjeAnim ();
				zvuci.ZaustaviJedanZvuk (30);
			}
		} else if (imeObjekta == "HodanjeDugme" && !poceoIgranje) {
		} else if (imeObjekta == "LetenjeDugme" && !poceoHodanje && !poceoIgranje) {
			ResetujPozicuju ();
			animacije.NadujeSe ();
		} else if (imeObjekta == "OptionsDugme") {
			OtvoriZatvoriOptionsDugme(true);
		}else if (imeObjekta == "DnevnaNagradaDugme") {
			kontrolaProtoka.UpaliDnevneNagradeEkran ();
		}
		
	}

	/// <summary>
	/// Converts the tap to a world point at depth 0.35 and walks only if x lies within ±0.14 and y
	/// is at most 0.14. The target x is stored before those checks. A tap during a walk only
	/// changes the target and direction, because the repeating step starts only once.
	/// </summary>
	void KlikPocniDaHodas(){
		PaliGasiPointer (false, 1);

		Vector3 pozKlikaHodanje = MainCamera.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.35f));
		this.pozKlikaHodanje = pozKlikaHodanje.x;

		if(pozKlikaHodanje.y > 0.14f)
		{
			return;
		}

		if(pozKlikaHodanje.x > 0.14f)
		{
			return;

		}
		if(pozKlikaHodanje.x < -0.14f)
		{
			return;
		}

		Model.GetChild(0).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0,255,270);

		if (pozKlikaHodanje.x > 0) {
			speed = +0.1f;
			Model.GetChild (0).GetChild (0).localScale = new Vector3 (1, 1, 1);
		} else {
			speed = -0.1f;
			Model.GetChild (0).GetChild (0).localScale = new Vector3 (-1, 1, 1);
		}

		if (!poceoHodanje) {
			poceoHodanje = true;
			animacije.HodanjeAnim ();
			InvokeRepeating ("HodanjeAnimacija", 0.0f, 0.02f);
		}
	}

	void PodesiPozicijuZaHodanje(){
		Model.GetChild(0).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0,255,270);
	}

	/// <summary>
	/// After a walk the facing angle comes from x: rotY = x·(−80) + 180, so x = 0.1 gives 172 and x
	/// = −0.149 gives about 191.9.
	/// </summary>
	void ResetujRotaciju(){
		CancelInvoke ("HodanjeAnimacija");
		float rotY = (Model.GetChild(0).position.x * -80) + 180;
		Model.GetChild(0).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0,rotY ,270);
		Model.GetChild(0).GetChild(0).localScale = new Vector3 (1, 1, 1);

		if (DaLiDaUpaliRukuZaHodanje () && !poceoHodanje) {
			StopCoroutine ("ProveriDaLiDaUpalisPointer");
			StartCoroutine ("ProveriDaLiDaUpalisPointer");
		}
	}

	/// <summary>
	/// Snaps the avatar to the centre start pose and clears the walking state.
	/// </summary>
	void ResetujPozicuju(){
		CancelInvoke ("HodanjeAnimacija");
		Model.GetChild(0).GetChild(0).localScale = new Vector3 (1, 1, 1);
		Model.GetChild(0).GetChild(0).GetChild(0).localEulerAngles = new Vector3(0,180,270);
		Model.GetChild(0).position = new Vector3(0, 0.279f, 0.19f);
		poceoHodanje = false;
	}

	/// <summary>
	/// Floats are equal when they differ by less than 0.001.
	/// </summary>
	bool UporediFloat(float a, float b){
		float epsilon = 0.001f;
		return (Math.Abs(a - b) < epsilon);
	}

	/// <summary>
	/// Runs every 0.02 s. A step that would pass the target (the signed distances before and after
	/// have product ≤ 0) is shortened to land on it: x 0.05, target 0.0505, step 0.002 gives a step
	/// of 0.0005. The walk stops on arrival or past ±0.15, and is then clamped to ±0.149.
	/// </summary>
	void HodanjeAnimacija(){

		float trenutniX = Model.GetChild(0).position.x;
		float korak = Time.deltaTime * speed;
		if ((trenutniX - pozKlikaHodanje) * (trenutniX + korak - pozKlikaHodanje) <= 0f) {
			korak = pozKlikaHodanje - trenutniX;
		}
		Model.GetChild(0).Translate(Vector3.right * korak, Space.World);

		if (UporediFloat(Model.GetChild (0).position.x, pozKlikaHodanje)) {
			poceoHodanje = false;
			ResetujRotaciju ();
			CancelInvoke ("HodanjeAnimacija");
			animacije.ZavrsioHodanjeAnim ();
			zvuci.ZaustaviJedanZvuk (31);
			if (Model.GetChild (0).position.x > 0.15f) {
				Model.GetChild (0).localPosition = new Vector3 (0.149f, 0.279f, 0.19f);
			} else if (Model.GetChild (0).position.x < -0.15f) {
				Model.GetChild (0).localPosition = new Vector3 (-0.149f, 0.279f, 0.19f);
			}
		} else if (Model.GetChild (0).position.x > 0.15f) {
			poceoHodanje = false;
			ResetujRotaciju ();
			CancelInvoke ("HodanjeAnimacija");
			animacije.ZavrsioHodanjeAnim ();
			zvuci.ZaustaviJedanZvuk (31);
			Model.GetChild (0).localPosition = new Vector3 (0.149f, 0.279f, 0.19f);
		} else if (Model.GetChild (0).position.x < -0.15f) {
			poceoHodanje = false;
			ResetujRotaciju ();
			CancelInvoke ("HodanjeAnimacija");
			animacije.ZavrsioHodanjeAnim ();
			zvuci.ZaustaviJedanZvuk (31);
			Model.GetChild (0).localPosition = new Vector3 (-0.149f, 0.279f, 0.19f);
		}
	}


	/// <summary>
	/// After 6 s idle, the avatar's side picks the hint: x ≥ 0 shows pointeri[0], otherwise
	/// pointeri[1].
	/// </summary>
	IEnumerator ProveriDaLiDaUpalisPointer(){

		yield return new WaitForSeconds(6);

		if (Model.GetChild(0).position.x >= 0) {
			PaliGasiPointer (true, 1);
		} else {
			PaliGasiPointer (true, 0);
		}
	}

	/// <summary>
	/// false hides both; otherwise kojiPointer 1 shows element 0 alone and any other value shows
	/// element 1 alone.
	/// </summary>
	void PaliGasiPointer(bool arg, int kojiPointer){
		if (arg == false) {
			pointeri [0].SetActive (false);
			pointeri [1].SetActive (false);
		} else{
			if (kojiPointer == 1) {
				pointeri [0].SetActive (true);
				pointeri [1].SetActive (false);
			} else {
				pointeri [0].SetActive (false);
				pointeri [1].SetActive (true);
			}
		}
	}

	/// <summary>
	/// treceDugmeUSettings picks which of the two options buttons is shown. With true the menu
	/// toggles, opening by playing the clip forward and closing by playing it backward from its
	/// end. With false it snaps to the idle clip and counts as closed.
	/// </summary>
	void OtvoriZatvoriOptionsDugme(bool arg){

		Animation anim;

		if(Konstante.treceDugmeUSettings)
		{
			OptionsDugme.SetActive (true);
			OptionsDugme2.SetActive (false);
			anim = OptionsDugme.transform.GetChild (0).GetChild (0).GetComponent<Animation> ();
		}
		else
		{
			OptionsDugme.SetActive (false);
			OptionsDugme2.SetActive (true);
			anim = OptionsDugme2.transform.GetChild (0).GetChild (0).GetComponent<Animation> ();
		}
		
		if (arg == true) {
			
			if (spusteneOptions == false) {
				spusteneOptions = true;

				if(Konstante.treceDugmeUSettings)
				{
					anim ["optionsDugme"].speed = 1.0f;
					anim.Play ("optionsDugme");
				}
				else
				{
					anim ["optionsDugmeDvaDugmeta"].speed = 1.0f;
					anim.Play ("optionsDugmeDvaDugmeta");
				}

			} else {
				spusteneOptions = false;

				if(Konstante.treceDugmeUSettings)
				{
					anim ["optionsDugme"].speed = -1.0f;
					anim ["optionsDugme"].normalizedTime = 1.0f;
					anim.Play ("optionsDugme");
				}
				else
				{
					anim ["optionsDugmeDvaDugmeta"].speed = -1.0f;
					anim ["optionsDugmeDvaDugmeta"].normalizedTime = 1.0f;
					anim.Play ("optionsDugmeDvaDugmeta");
				}
			}
		} else {
			spusteneOptions = false;
			if(Konstante.treceDugmeUSettings)
			{
				anim.Play ("optionsDugmeIdle");
			}
			else
			{
				anim.Play ("optionsDugmeIdleDvaDugmeta");
			}
		}
	}

	/// <summary>
	/// Uses a saved image path if one is set; if the file is missing the blank 512×512 texture is
	/// kept, and with no path set a default resource is used. LoadImage resizes the texture to the
	/// file.
	/// </summary>
	void PodesiPlatnoNaKanvasu(){

		string putanja = PlayerPrefs.GetString("PutanjaSlikeZaKonzolu");

		Texture2D SnimljenaSlika = new Texture2D (512, 512, TextureFormat.ARGB32, false);

		if (!String.IsNullOrEmpty (putanja)) {
			if (System.IO.File.Exists (putanja)) {
				byte[] FileData = System.IO.File.ReadAllBytes (putanja);
				SnimljenaSlika.LoadImage (FileData);
			}
		} else {
			SnimljenaSlika = Resources.Load ("ResourcesColoring/Default/0") as Texture2D;
		}

		matPlatna.mainTexture = SnimljenaSlika;

	}

	/// <summary>
	/// Night covers hours 20–23 and 0–6, so 19 is still day.
	/// </summary>
	void PodesiProzor(){
		int cas = System.DateTime.Now.Hour;
		if (cas > 19 || cas < 07)
		{
			pozProzora[0].SetActive(false);
			pozProzora [1].SetActive (true);
		}else{
			pozProzora[0].SetActive(true);
			pozProzora [1].SetActive (false);
		}
	}

	/// <summary>
	/// The drag is normalized, and a direction counts when its off-axis part stays under 0.5. An
	/// exact diagonal (0.707, 0.707) and a zero-length drag both return false.
	/// </summary>
	bool IspitivanjeSvajpa(){

		Vector3 Swipe = new Vector2 (PozicijaMisKrajnja.x - PozicijaMisPocetna.x, PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		Swipe.Normalize();

		if(Swipe.y > 0 && Swipe.x > -0.5f && Swipe.x < 0.5f ){
			return true; //gore
		}else if(Swipe.y < 0f && Swipe.x > -0.5f && Swipe.x < 0.5f){
			return true;//dole
		}else if(Swipe.x <0f && Swipe.y > -0.5f && Swipe.y < 0.5f){
			return true;//levo
		}else if(Swipe.x >0f && Swipe.y > -0.5f && Swipe.y < 0.5f){
			return true;//desno
		}else{
			return false;
		}
	}

	/// <summary>
	/// Returns 1 for a horizontal drag beyond a fifth of the width, 2 for a vertical drag beyond a
	/// fifth of the height, and 1 otherwise. On a 1000×800 screen, dx 100 and dy 250 give 2.
	/// </summary>
	int IspitivanjeSvajpaGlava(){

		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5f)
		{
			return 1;
		}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5f)
		{
			return 1;
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Visina/5f)
		{
			return 2;
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Visina/5f)
		{
			return 2;
		}else{
			return 1;
		}
	}


	/// <summary>
	/// True only when no need flag is set and the tutorial is off.
	/// </summary>
	bool DaLiDaUpaliRukuZaHodanje(){

		if (!Konstante.pishkiMuSe && !Konstante.smorenJe && !Konstante.umoranJe && !Konstante.prljaviZubi && !Konstante.gladanJe && !TutorijalGlavnaScena.tutorijalAktivan) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// 0 records the name and sets the pressed look; any other value clears it on the recorded
	/// name.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;

			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		}else {
			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}


	/// <summary>
	/// Uses Physics.Raycast through the HUD camera, up to 30 units, so UI buttons must carry 3D
	/// colliders; returns the hit name, or empty when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit2d;

		Vector3 vector3_real_value2d = tach + Vector3.forward * 4.71f;

		Ray ray2d = HudCamera.ScreenPointToRay(vector3_real_value2d );

		if(Physics.Raycast(ray2d ,out hit2d, 30f)){ //2d je 30f
			return hit2d.transform.name;

		}
		return string.Empty;
	}

	/// <summary>
	/// Same as the HUD ray but through the 3D camera, so the names come from scene colliders.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit3d;

		Vector3 vector3_real_value3d = tach + Vector3.forward * 4.71f;

		Ray ray3d = MainCamera.ScreenPointToRay(vector3_real_value3d );

		if(Physics.Raycast(ray3d ,out hit3d, 30f)){
			return hit3d.transform.name;
		}

		return string.Empty;
	}
}
