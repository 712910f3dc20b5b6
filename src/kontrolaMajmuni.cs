/*
 * Runs one shooting round. A sphere spins each physics step, a tap fires a projectile along the
 * sphere's current z angle, and hit callbacks update coins and the monkeys' state. The static
 * flags (gamePlay, pauza, krajIgre, blokirajPucanje, aktivnaBomba and others) are shared with the
 * monkey movement scripts, which read them every physics step. Pucaj sets blokirajPucanje and
 * rolls rand. The public ProveriKojiJeSledeciMetak clears that block and uses the roll to decide
 * whether the next shot is a bomb, and may also arm a shrinking shot and the start-stop level.
 * Every fifth shot speeds up the sphere, and from the tenth shot the monkeys move and keep
 * speeding up.
 */
using UnityEngine;
using System.Collections;

public class kontrolaMajmuni : MonoBehaviour {	
	public Camera HudCamera;
	/// <summary>
	/// Holds the name of the HUD object hit on mouse down, so a release can be checked against the
	/// same button.
	/// </summary>
	private string rez2dKamera;
	
	public GameObject grafikaKuglaObicna;
	public GameObject grafikaKuglaBomba;
	public GameObject metakPrefab;
	public GameObject metakSmanjivanjePrefab;
	public GameObject bombaPrefab;
	public GameObject MajmunGore;
	public GameObject MajmunDole;
	/// <summary>
	/// Holds the most recently spawned projectile and is overwritten on each shot.
	/// </summary>
	private GameObject metak; 
	public GameObject sfera;
	public GameObject MajmuniAnimacija;
	public GameObject efekatGore;
	public GameObject efekatDole;
	public GameObject dimGoreEfekat;
	public GameObject dimDoleEfekat;
	public GameObject shakeCamera;
	public GameObject Hud;
	public Transform pozNisana;
	/// <summary>
	/// Sphere rotation speed in degrees per second. PodesiNaPocetku resets it to 130, every fifth
	/// shot multiplies it by 1.12, and after game over Update decays it toward 0.
	/// </summary>
	private float brzinaOkretanja;
	private float brzinaOkretanjaSarene;
	private float ugao;
	public TextMesh brojMetkovatxt;
	public TextMesh HudScoreTXT;
	public TextMesh HudCoinsTXT;
	private bool testmod;
	private bool stani;
	/// <summary>
	/// These statics are shared by every instance and read directly by kretanjeMajmunaGore/Dole.
	/// PodesiNaPocetku does not reset any of them.
	/// </summary>
	public static bool tutorijal;
	public static bool krajIgre;
	public static bool pauza;
	public static bool restart;
	public static bool gamePlay;
	public static bool KretanjeMajmuna;
	public static bool aktivnaBomba;
	public static bool aktivnoSmanjivanje;
	public static bool blokirajPucanje;
	public static bool prviUdario;
	public static bool StartStopNivo;
	public static bool zastaniStartStop;
	public static bool animacijaZaKrajIgre;
	public kontrolaEkrana upaliEkran;	
	
	/// <summary>
	/// Holds the 0–99 roll made at each shot, which ProveriKojiJeSledeciMetak later compares with
	/// the bomb threshold.
	/// </summary>
	private int rand;
	
	
	private int brojMetkova;
	/// <summary>
	/// Sign applied to the sphere's rotation in FixedUpdate.
	/// </summary>
	private int smer = -1;
	/// <summary>
	/// Percent threshold for bombs. With 10, rolls 0–9 (10 of the 100 values) make the next shot a
	/// bomb.
	/// </summary>
	private int verovatnocaPojavljivaljaBombe = 10;
	private int verovatnocaSmanjivanja = 10;
	private int brojPogodakaMajmunGore;
	private int brojPogodakaMajmunDole;
	public static int scoreBroj;
	public static int coinsBroj;
	public static int KojiSvet = 1;
	
	public kontrolaZvukaMajmuni pustiZvuk; //za zvuke
	/// <summary>
	/// True while that monkey is shrunk. A normal hit on a shrunk monkey restores it and clears the
	/// flag.
	/// </summary>
	private bool smanjenMajmunGore;
	private bool smanjenMajmunDole;
	private string pom = string.Empty;
	
	void OnEnable(){
		gamePlay = true;
		Hud.SetActive(true);
	}
	void OnDisable(){
		gamePlay = false;
		Hud.SetActive(false);
	}
	

	void Start () 
	{	
		PodesiNaPocetku ();
			// Setting rand to 11 keeps it at or above the threshold of 10, so a
			// ProveriKojiJeSledeciMetak call made before any shot picks an ordinary ball.
			rand = verovatnocaPojavljivaljaBombe + 1;	//da pocetni metak nebude bomba nikada
	}
	
	/// <summary>
	/// Resets the round: shot count, score and coins, HUD texts, sphere speed and direction, shared
	/// monkey speeds and both chances. Score and coins copy brojMetkova right after it is zeroed,
	/// so both start at 0. The shrink chance becomes 15 here, not the field's initial 10.
	/// </summary>
	public void PodesiNaPocetku () {
		sfera.SetActive (true);
		brojMetkovatxt.GetComponent<MeshRenderer>().enabled = true;
		grafikaKuglaObicna.SetActive(true);
		grafikaKuglaBomba.SetActive(false);
		brojMetkova = 0;
		scoreBroj = brojMetkova;
		coinsBroj = brojMetkova;
		HudScoreTXT.text = scoreBroj.ToString();
		HudCoinsTXT.text = coinsBroj.ToString();
		brojMetkovatxt.text = brojMetkova.ToString ();
		// This runs after the shot text was written, so the display shows 0 until the next shot.
		if (testmod == true && KojiSvet != 9) {
			brojMetkova = 2;
			
		}	
		
		smer = -1;
		
		brzinaOkretanja = 130f;
		
		brojPogodakaMajmunDole = 0;
		brojPogodakaMajmunGore = 0;
		kretanjeMajmunaDole.brzinaMajmunaDole = 1F;
		kretanjeMajmunaGore.brzinaMajmunaGore = 1F;
		
		verovatnocaSmanjivanja = 15;
		verovatnocaPojavljivaljaBombe = 10;	
	}

	/// <summary>
	/// Rotation stops while stani is set (briefly after each shot), during pause or the tutorial,
	/// and outside gameplay. Inside FixedUpdate, Time.deltaTime equals the fixed timestep.
	/// </summary>
	void FixedUpdate () {
		if (stani == false && gamePlay == true && pauza == false && tutorijal == false ) {
			sfera.transform.Rotate (0, 0, brzinaOkretanja * Time.deltaTime * smer);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// After game over, each frame removes speed × 5 × deltaTime, which is an exponential
		// slowdown. At 60 fps each frame keeps about 1 − 5/60 ≈ 92% of the speed. The clamp stops
		// a long frame (deltaTime above 0.2) from turning the speed negative.
		if(krajIgre == true && brzinaOkretanja > 0){
			if(brzinaOkretanja > 0){	
				brzinaOkretanja -= Time.deltaTime * brzinaOkretanja * 5;
				if(brzinaOkretanja < 0){
					brzinaOkretanja = 0;
				}
			}else{
				brzinaOkretanja = 0;
			}
			
			if(brzinaOkretanjaSarene > 0){	
				brzinaOkretanjaSarene -= Time.deltaTime * brzinaOkretanjaSarene * 5;
				if(brzinaOkretanjaSarene < 0){
					brzinaOkretanjaSarene = 0;
				}
			}else{
				brzinaOkretanjaSarene = 0;
			}
		}
		if(Input.GetMouseButtonDown(0)){ //ovde kontrolisem samo cime mogu da udjem u odredjene metode
			rez2dKamera = RaycastFunct(Input.mousePosition);
			if(rez2dKamera != "PauzaDugme"){
				// A shot is fired only during live play with no pause, game over, tutorial or open
				// PauzaEkran object, and only once blokirajPucanje has been cleared since the last
				// shot.
				if(gamePlay && pauza == false && krajIgre == false  && tutorijal == false  && blokirajPucanje == false  && GameObject.Find("PauzaEkran") == null){
					// The block is set before firing, so extra taps are ignored until
					// ProveriKojiJeSledeciMetak clears it.
					blokirajPucanje = true;
					Pucaj();
				}
			}else{
				// Pressing the pause button only shows its pressed state here; the pause itself
				// opens on release.
				AnimacijaDugmeta(rez2dKamera,0);
			}	
		}else if(Input.GetMouseButtonUp(0)){		      
				string rez2dKamera1 = RaycastFunct(Input.mousePosition);
				// The pause opens only if both press and release land on PauzaDugme, so dragging
				// off the button cancels it.
				if(rez2dKamera == rez2dKamera1 && rez2dKamera1 == "PauzaDugme"){
					if(pustiZvuk != null){ 
						pustiZvuk.PustiZvuk(1);
					}
					UpaliPauzu(); 
					AnimacijaDugmeta(rez2dKamera,1);
				} 
        }
		
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			// While Konstante.Chartboost is true, Escape sends SkloniChartboost to the
			// Komunikacija object instead of pausing.
			if(Konstante.Chartboost == true){ // ako Chartboost Pokazi ga sakri ga
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else if(gamePlay  && pauza == false  && krajIgre == false  && tutorijal == false  && GameObject.Find("PauzaEkran") == null){
				Debug.Log("Palim Pauzu iz gameplay");
				UpaliPauzu();
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Counts a shot, which is also the score, and reports it to AchCounter. It then spawns the
	/// projectile matching the armed type at pozNisana and launches it with the sphere's current z
	/// angle. The roll for the next shot type is taken here but only read in
	/// ProveriKojiJeSledeciMetak.
	/// </summary>
	private void Pucaj () 
	{
		brojMetkova++;
		scoreBroj++;
		HudScoreTXT.text = scoreBroj.ToString();
		
		var achcounter = GameObject.Find("AchCounter"); 
        if (achcounter != null){    // pusti sve metke 
            achcounter.GetComponent<AchCounter>().IspunjenZadatak(5, 1, 5);
        }
 
		if (brojMetkova >= 0) {
			brojMetkovatxt.text = brojMetkova.ToString();
			rand = Random.Range(0,100);
			// Freezing the sphere first makes the angle read next match the direction the shot
			// leaves in. Nastavi releases the freeze 0.03 s later.
			stani = true;
			ugao= sfera.transform.eulerAngles.z;
			// A bomb wins over shrinking when both flags are set. A shrinking shot plays no launch
			// sound.
			if(aktivnaBomba){
				metak = Instantiate (bombaPrefab) as GameObject;
				metak.transform.position = pozNisana.position;
				if(pustiZvuk != null){ 
					pustiZvuk.PustiZvuk(6);
				}
			}else if(aktivnoSmanjivanje){
				metak = Instantiate (metakSmanjivanjePrefab) as GameObject;
				metak.transform.position = pozNisana.position;
			
			}else{
				if(pustiZvuk != null){ 
					pustiZvuk.PustiZvuk(2);
				}
				metak = Instantiate (metakPrefab) as GameObject;
				metak.transform.position = pozNisana.position;
			}
			metak.GetComponent<KretanjeBanana>().KreciSe(ugao);
			
			sfera.GetComponent<Animation>().Play("pucanjeAnim");
			if(brojMetkova >0)
			StartCoroutine("Nastavi");

			// This runs after the counter was incremented, so its thresholds count the current
			// shot.
			PovecajBrzinuOkretanjaSfereiMajmuna();

		}
	}
	
	/// <summary>
	/// After 0.03 s this resumes sphere rotation and turns off the camera shake object that a bomb
	/// turns on.
	/// </summary>
	IEnumerator Nastavi()
	{	
		
		 
		yield return new WaitForSeconds(0.03f);
		stani = false;
		if(shakeCamera.activeInHierarchy) shakeCamera.SetActive(false);
	}

	/// <summary>
	/// Public. It clears the bomb, shrink and firing-block flags, then picks the next shot from
	/// rand: with threshold 10, rand 0–9 arms a bomb. After 12 shots, two separate 0–99 rolls below
	/// verovatnocaSmanjivanja (15 after reset) arm a shrinking shot and StartStopNivo. The later
	/// shrink roll can be true even when a bomb is armed.
	/// </summary>
	public void ProveriKojiJeSledeciMetak () {
		
		aktivnaBomba = false;
		aktivnoSmanjivanje = false;
		blokirajPucanje = false;
		if(pustiZvuk != null){ 
			// PustiZvuk skips a source that is already playing, so stopping sound 7 first lets the
			// bomb cue start again.
			pustiZvuk.ZaustaviZvuk(7);
		}
		if(rand < verovatnocaPojavljivaljaBombe){
			aktivnaBomba = true;
			aktivnoSmanjivanje = false;
			if(pustiZvuk != null && krajIgre == false){ 
				 pustiZvuk.PustiZvuk(7);
			}
		}
		
		if(brojMetkova>12){
			int rand2 = Random.Range(0,100);
			if(rand2 < verovatnocaSmanjivanja) aktivnoSmanjivanje = true; 
			else aktivnoSmanjivanje = false;
		}
		
		if(brojMetkova>12){
			int rand2 = Random.Range(0,100);
			if(rand2 < verovatnocaSmanjivanja) StartStopNivo = true; 
			else StartStopNivo = false;
		}
		
		// Switches the visible ball to the bomb graphic and turns on camera shake unless the game
		// is over. The second request for sound 7 is skipped while the first is still playing.
		if(brojMetkova > 0){ // Ovde promeniti boje spriteova zadnjeg metka
			if(aktivnaBomba){
				grafikaKuglaObicna.SetActive(false);
				grafikaKuglaBomba.SetActive(true);
				if(krajIgre == false){
					shakeCamera.SetActive(true);
				}
				if(pustiZvuk != null && krajIgre == false){
					pustiZvuk.PustiZvuk(7);
				}
			}else{
				grafikaKuglaObicna.SetActive(true);
				grafikaKuglaBomba.SetActive(false);
			}
		}

	}

	/// <summary>
	/// The sphere speeds up by ×1.12 every fifth shot: 130 becomes 145.6 at shot 5 and about 163.1
	/// at shot 10. At shot 10 both monkeys start moving at 1.8. From shot 25, every fifth shot
	/// multiplies their speed by 1.1 (25 → 1.98, 30 → 2.178). Every tenth shot raises the pitch of
	/// Zvuci[0] by 0.025.
	/// </summary>
	private void PovecajBrzinuOkretanjaSfereiMajmuna(){
		if(brojMetkova % 10 == 0  &&  pustiZvuk != null){ //povecaj pitch zvuka sinhronicno sa brzinom sfere
			pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch += 0.025f;
		}	
		if(brojMetkova % 5 == 0){
				brzinaOkretanja *= 1.12f;
		}
		
		if(brojMetkova == 10){
			kretanjeMajmunaDole.brzinaMajmunaDole = 1.8f;
			kretanjeMajmunaGore.brzinaMajmunaGore = 1.8f;
			KretanjeMajmuna = true;
			KretanjeMajmunaAnim(KretanjeMajmuna);
		}
		
		if(brojMetkova > 20 && brojMetkova % 5 == 0){
			kretanjeMajmunaDole.brzinaMajmunaDole *= 1.10f; 
			kretanjeMajmunaGore.brzinaMajmunaGore *= 1.10f; 
		}
	}
	
	/// <summary>
	/// arg is the monkey's name, and any other string does nothing. A bomb hit plays the hit
	/// animation matching the monkey's size, shows smoke, gives no coins and reports achievement
	/// 38. A normal hit gives 2 coins, restores a shrunk monkey's animation, collider and speed,
	/// counts the hit and reports achievement 88.
	/// </summary>
	public void PogodjenMajmun(string arg){
		if(arg == "MajmunGore"){
			if(aktivnaBomba){
				if(smanjenMajmunGore){
					MajmunGore.GetComponent<Animation>().Play("MajmunEfekatMali");
				}else{
					MajmunGore.GetComponent<Animation>().Play("MajmunEfekat");
				}			
				dimGoreEfekat.SetActive(true);
				
				var achcounter = GameObject.Find("AchCounter"); 
				if (achcounter != null){  			// pogodi kebabom 
					achcounter.GetComponent<AchCounter>().IspunjenZadatak(38, 1, 38);
				} 
			}else{
				if(smanjenMajmunGore){
					smanjenMajmunGore = false;
					MajmunGore.GetComponent<Animation>().Play("MajmunPovecanje");
					MajmunGore.GetComponent<kretanjeMajmunaGore>().PodesiBrzinuGore("povecaj");
					
					if(pustiZvuk != null){ 
						pustiZvuk.PustiZvuk(8);
					}
					
					coinsBroj += 2;
					HudCoinsTXT.text = coinsBroj.ToString();
				}else{
					MajmunGore.GetComponent<Animation>().Play("MajmunEfekat");
					
					if(pustiZvuk != null){ 
						pustiZvuk.PustiZvuk(3);
					}
					coinsBroj += 2; 
					HudCoinsTXT.text = coinsBroj.ToString();
				}
				brojPogodakaMajmunGore ++;	
				// The per-monkey hit counter wraps from 10 back to 0, so it stays within 0–9.
				if(brojPogodakaMajmunGore == 10) brojPogodakaMajmunGore = 0;
				efekatGore.SetActive(true);		
				
				var achcounter = GameObject.Find("AchCounter"); 
				if (achcounter != null){  			// pogodi 250 puta majmuna 
					achcounter.GetComponent<AchCounter>().IspunjenZadatak(88, 1, 88);
				} 
			}
		}else if(arg == "MajmunDole"){
			if(aktivnaBomba){
				if(smanjenMajmunDole){
					MajmunDole.GetComponent<Animation>().Play("MajmunEfekatMali");
				}else{
					MajmunDole.GetComponent<Animation>().Play("MajmunEfekat");
				}
				dimDoleEfekat.SetActive(true);
				
				var achcounter = GameObject.Find("AchCounter"); 
				if (achcounter != null){  			// pogodi kebabom 
					achcounter.GetComponent<AchCounter>().IspunjenZadatak(38, 1, 38);
				} 
			}else{
				if(smanjenMajmunDole){
					smanjenMajmunDole = false;
					MajmunDole.GetComponent<Animation>().Play("MajmunPovecanje");
					MajmunDole.GetComponent<kretanjeMajmunaDole>().PodesiBrzinuDole("povecaj");
					
					if(pustiZvuk != null){ 
						pustiZvuk.PustiZvuk(8);
					}
					coinsBroj += 2;
					HudCoinsTXT.text = coinsBroj.ToString();
				}else{
					MajmunDole.GetComponent<Animation>().Play("MajmunEfekat");
					
					if(pustiZvuk != null){ 
						pustiZvuk.PustiZvuk(3);
					}
					coinsBroj += 2; 		
					HudCoinsTXT.text = coinsBroj.ToString();
				}
				brojPogodakaMajmunDole ++;	
				if(brojPogodakaMajmunDole == 10) brojPogodakaMajmunDole = 0;
				efekatDole.SetActive(true);
				
				var achcounter = GameObject.Find("AchCounter"); 
				if (achcounter != null){  			// pogodi 250 puta majmuna 
					achcounter.GetComponent<AchCounter>().IspunjenZadatak(88, 1, 88);
				} 
			}
		}
	}
	
	/// <summary>
	/// Each shrinking hit on a known monkey gives 2 coins. The first one shrinks the monkey through
	/// PodesiBrzinu…("smanji"), and a repeat on an already shrunk monkey only plays the small-hit
	/// animation. Achievement 17 is reported for any arg, including an unknown one.
	/// </summary>
	public void SmanjiMajmuna(string arg){
		if(arg == "MajmunGore"){
			coinsBroj += 2;
			HudCoinsTXT.text = coinsBroj.ToString();
			if(smanjenMajmunGore == false){
				MajmunGore.GetComponent<Animation>().Play("MajmunSmanjivanje");
				smanjenMajmunGore = true;
				MajmunGore.GetComponent<kretanjeMajmunaGore>().PodesiBrzinuGore("smanji");
				if(pustiZvuk != null){ //pusti zvuk
					pustiZvuk.PustiZvuk(5);
				}
			}else{
				MajmunGore.GetComponent<Animation>().Play("MajmunEfekatMali");
				if(pustiZvuk != null){ 
					pustiZvuk.PustiZvuk(3);
				}
			}
		}else if(arg == "MajmunDole"){
			coinsBroj += 2;
			HudCoinsTXT.text = coinsBroj.ToString();
			if(smanjenMajmunDole == false){
				MajmunDole.GetComponent<Animation>().Play("MajmunSmanjivanje");
				smanjenMajmunDole = true;
				MajmunDole.GetComponent<kretanjeMajmunaDole>().PodesiBrzinuDole("smanji");
				if(pustiZvuk != null){ //pusti zvuk
					pustiZvuk.PustiZvuk(5);
				}
			}else{
				MajmunDole.GetComponent<Animation>().Play("MajmunEfekatMali");
				if(pustiZvuk != null){ 
					pustiZvuk.PustiZvuk(3);
				}
			}
		}
		
		
		
		
		var achcounter = GameObject.Find("AchCounter"); 
		if (achcounter != null){  		// 	pogodi nesto puta	
			achcounter.GetComponent<AchCounter>().IspunjenZadatak(17, 1, 17);
		} 
	}

	/// <summary>
	/// Plays the miss animation on both monkeys together.
	/// </summary>
	public void Promasen () {
		
		MajmunDole.GetComponent<Animation>().Play("MajmunPromasen");
		MajmunGore.GetComponent<Animation>().Play("MajmunPromasen");

	}
	
	
	/// <summary>
	/// Toggles the Animation component on MajmuniAnimacija, which Pucaj turns on once the shot
	/// count reaches 10.
	/// </summary>
	public void KretanjeMajmunaAnim (bool kretanje) {
		if(kretanje == true){
			MajmuniAnimacija.GetComponent<Animation>().enabled = true;
		}else{
			MajmuniAnimacija.GetComponent<Animation>().enabled = false;
		}
	}
	
	/// <summary>
	/// A bomb hitting the boundary is also worth 2 coins.
	/// </summary>
	public void PogodjenaGranicaBombom () {
	
		coinsBroj += 2;
		HudCoinsTXT.text = coinsBroj.ToString();
	}
	
	/// <summary>
	/// Disables both monkey colliders so no more hits register. After 1 s, AnimKrajIgre sets
	/// animacijaZaKrajIgre, which makes the movement scripts push the monkeys at 6 units/s.
	/// </summary>
	public void KrajIgreAnimacija () {
		
		shakeCamera.SetActive(false);
		MajmunDole.GetComponent<BoxCollider2D>().enabled = false;
		MajmunGore.GetComponent<BoxCollider2D>().enabled = false;
		
		
		StartCoroutine(AnimKrajIgre());
	}
	
	IEnumerator AnimKrajIgre(){
		yield return new WaitForSeconds(1f);
		animacijaZaKrajIgre = true;
	}
	
	private void UpaliPauzu(){
		upaliEkran.UpaliEkran(2);	
	}
	
	/// <summary>
	/// When the app is sent to the background during live play, outside the tutorial and game over,
	/// the pause screen opens.
	/// </summary>
	private void OnApplicationPause( bool pause ) {
		if( pause ) {
		
			//game was put on pause
			if(gamePlay  && krajIgre == false && tutorijal == false){
				UpaliPauzu();
			}
		}
	}
	
	/// <summary>
	/// With on == 0, the pressed name is stored in pom and dugmePritisnuto is set. Any other value
	/// clears the bool on the object stored in pom, so the release targets the object that was
	/// pressed.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Casts a 3D physics ray from the HUD camera through the screen point, up to 30 units. It
	/// returns the hit transform's name, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}

	
	
}
