/*
 * Runs one room screen in which the avatar can be put to sleep and woken, and routes taps on the
 * HUD and on 3D objects. On enable it sets the avatar pose, the options button and a day or night
 * window, then rebuilds whether the avatar is still asleep from the PlayerPrefs key
 * "OstavljenDaSpava" and the sleeper energy. On disable it restores white light and stops the
 * sleep coroutines. Update raycasts through HudCamera and MainCamera on both press and release,
 * and a tap counts only when both raycasts hit the same object name. Sleep state lives in
 * Konstante.spavaAvatar, the PlayerPrefs flag, UgasenoSvetlo, OnemoguciKlik and the ambient light,
 * and KlikNaLampu, Zaspi and the wake methods change these together.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSoba : MonoBehaviour 
{
	public Transform Model;
	public KontrolaAnimacija animacije;
	public Camera HudCamera;
	public Camera MainCamera;
	public DecorSpavaca logicSpavaca;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaTajmeraSpavanje kontrolaTajmeraSpavanje;
	public ScreenShotKontroler screenShootKontroler;
	public CoinsKontroler kontrolaNovcica;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public DugmeSoba stanjeDugmeta;
	public GameObject AktivnoDugmeZaSobu;
	public GameObject zvezdiceSpavanje;

	/// <summary>
	/// Names hit by the raycasts when the pointer went down, kept until release so Update can
	/// compare the press hit with the release hit.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	
	/// <summary>
	/// True while the ambient light is gray; KlikNaLampu uses it to decide whether a lamp tap dims
	/// or restores the light.
	/// </summary>
	private bool UgasenoSvetlo;
	private bool drziPristisnuto = false;
	/// <summary>
	/// While true, every 3D tap and every HUD tap except "DijamantDugme" is ignored; it is set for
	/// as long as the avatar sleeps.
	/// </summary>
	private bool OnemoguciKlik;
	
	private float Sirina;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	public GameObject OptionsDugme;
	public GameObject OptionsDugme2;
	/// <summary>
	/// Whether the options menu is open, so a second tap on the options button plays its animation
	/// backwards instead of forwards.
	/// </summary>
	private bool spusteneOptions;
	
	/// <summary>
	/// PodesiProzor shows index 0 by day and index 1 by night, so the array needs at least two
	/// entries.
	/// </summary>
	public GameObject[] pozProzora;

	/// <summary>
	/// Name of the last pressed HUD button, so the release resets the same Animator even if the
	/// pointer has moved off it.
	/// </summary>
	private string pom = string.Empty;

	void OnEnable()
	{
		energije.UsaoUSpavacu();
		
		stanjeDugmeta.PodesiStanjeDugmeta(true);
		OtvoriZatvoriOptionsDugme(false);
		PodesiProzor();
		logicSpavaca.SetNewElementsBadgeMainInterface();
		
		// Assumes the model has at least three nested first children; the outer one is positioned,
		// the next scaled and the innermost rotated, all from Konstante.
		Model.GetChild(0).transform.position = Konstante.PozAvataraSpavacaSoba;
		Model.GetChild(0).GetChild(0).transform.localScale = Konstante.ScaleAvataraSpavacaSoba;
		Model.GetChild(0).GetChild(0).GetChild(0).transform.eulerAngles = Konstante.RotAvataraSpavacaSoba;

		OnemoguciKlik = false;
		UgasenoSvetlo = false;

		if(AktivnoDugmeZaSobu != null)
		{
			AktivnoDugmeZaSobu.SetActive(true);
		}

		// Runs last so the sleep check can override the OnemoguciKlik and UgasenoSvetlo values
		// reset just above.
		ProveriSpavanje();
	}
	
	void OnDisable()
	{
		stanjeDugmeta.PodesiStanjeDugmeta(false);
		RenderSettings.ambientLight = Color.white;

		if(zvezdiceSpavanje != null)
		{
			zvezdiceSpavanje.SetActive(false);
		}

		animacije.StopirajKoritinuKodPrekidaSpavanja();

		// Stopping by name only affects coroutines started with the string form of StartCoroutine,
		// which is how Zaspi is started.
		StopCoroutine("Zaspi");
		StopCoroutine("ZaspiSam");

		if(AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
		{
			AktivnoDugmeZaSobu.SetActive(false);
		}
	}
	
	void Start()
	{
		Sirina = Screen.width;
		logicSpavaca.GetActiveData();
	}
	
	/// <summary>
	/// Example: with the flag "da" and energy 40, clicks are blocked, the timer runs, the light
	/// goes gray and the sleep loop and stars show; with the flag "da" and energy 100, the timer
	/// stops, the light stays gray, the avatar is marked awake and NaspavaoSe plays.
	/// </summary>
	void ProveriSpavanje()
	{
		if(PlayerPrefs.GetString("OstavljenDaSpava") == "da")
		{
			Konstante.spavaAvatar = true;
		}
		else
		{
			Konstante.spavaAvatar = false;
		}
		
		OnemoguciKlik = false;
		
		if(Konstante.spavaAvatar)
		{
			if(energije.VratiEnergijuSpavaca() >= 100f)
			{
				kontrolaTajmeraSpavanje.UkljuciTajmer(false);

				if(zvezdiceSpavanje != null)
				{
					zvezdiceSpavanje.SetActive(false);
				}
				
				RenderSettings.ambientLight = Color.gray;
				
				Konstante.spavaAvatar = false;
				
				UgasenoSvetlo = true;
				
				animacije.NaspavaoSe();
			}
			else
			{
				OnemoguciKlik = true;
				
				RenderSettings.ambientLight = Color.gray;
				
				Konstante.spavaAvatar = true;
				
				UgasenoSvetlo = true;
				
				kontrolaTajmeraSpavanje.UkljuciTajmer(true);
				
				animacije.SpavaLoop();
				if(zvezdiceSpavanje != null)
				{
					zvezdiceSpavanje.SetActive(true);
				}
			}
		}
		else
		{
			// With the avatar awake, at most one pending Konstante flag picks the animation,
			// checked in the order outfit change, decor change, level-up. Each flag is cleared as
			// it is used, so its animation plays only once.
			if(energije.VratiEnergijuSpavaca() == 100)
			{
				kontrolaTajmeraSpavanje.UkljuciTajmer(false);
				
				RenderSettings.ambientLight = Color.white;

				if(zvezdiceSpavanje != null)
				{
					zvezdiceSpavanje.SetActive(false);
				}
				animacije.PustiIdle("promenaSobe");
			}
			else 
			{
				if(zvezdiceSpavanje != null)
				{
					zvezdiceSpavanje.SetActive(false);
				}
				kontrolaTajmeraSpavanje.UkljuciTajmer(false);

				if(Konstante.promenioOutFit)
				{
					Konstante.promenioOutFit = false;
					animacije.PromenioOutFit();
				}
				else if(Konstante.promenioDecorSobe)
				{
					Konstante.promenioDecorSobe = false;
					animacije.PromenioDekorSobe();
				}
				else if(!Konstante.posleLevelUp)
				{
					animacije.PustiIdle("promenaSobe");
				}
				else
				{
					Konstante.posleLevelUp = false;
					animacije.PosleLevelUpAnim();
				}
			}
		}
		Debug.Log("Provera Spavaanje " + Konstante.spavaAvatar);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape is ignored during the tutorial; when that Konstante flag is set a message goes to
		// the "Komunikacija" object, and otherwise the quit dialog opens unless a dialog is
		// already showing.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(TutorijalGlavnaScena.tutorijalAktivan)
			{
				return;
			}

			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(!Konstante.dialogActive)
			{
				Debug.Log("ugasi igricu iz Kuhinje");
				kontrolaProtoka.UpaliQuitDijalog();
			}
		}
		
		// On press, the HUD button hit is only animated; a miss or a "BlokerSve" hit does nothing
		// more until release.
		if(Input.GetMouseButtonDown(0))
		{
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			if(rez2dKamera == string.Empty || rez2dKamera.Contains("BlokerSve"))
			{
				return;
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			
			// With no HUD hit at press, a 3D tap fires only if press and release hit the same 3D
			// name and clicks are allowed. Example: pressing "DecorDugme" and releasing over empty
			// space fires no HUD action, but the button's pressed animation is still cleared.
			if(rez2dKamera == string.Empty || rez2dKamera.Contains("BlokerSve"))
			{
				if(rez3dKamera == rez3dKamera2 && !OnemoguciKlik && !Konstante.zabranaKlika)
				{
					KlikNa3DObjekat(rez3dKamera2);
				}
			}
			else
			{
				if(rez2dKamera == rez2dKamera2)
				{
					KlikNa2DObjekat(rez2dKamera2);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}
	
	/// <summary>
	/// If the light is on and energy is below 100 with no pishkiMuSe flag, Zaspi starts and,
	/// outside the tutorial, an ad message is sent; otherwise the tap only dims the light. With the
	/// light off, the tap restores it and, if the avatar sleeps, wakes it: energy below 10 plays
	/// NijeSeNaspavao, otherwise NaspavaoSe, and the flag is saved as "ne".
	/// </summary>
	void KlikNaLampu()
	{
		if(!UgasenoSvetlo)
		{
			if(energije.VratiEnergijuSpavaca() < 100f && !Konstante.pishkiMuSe)
			{
				StartCoroutine("Zaspi");
				if(!TutorijalGlavnaScena.tutorijalAktivan)
				{
					PozoviReklame();
				}
			}
			else
			{
				RenderSettings.ambientLight = Color.gray;
				UgasenoSvetlo = true;
				
				if(Konstante.pishkiMuSe)
				{
				}
			}
		}
		else
		{
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;

			if(zvezdiceSpavanje != null)
			{
				zvezdiceSpavanje.SetActive(false);
			}

			if(Konstante.spavaAvatar)
			{
				StopCoroutine("Zaspi");
				Konstante.spavaAvatar = false;
				if(energije.VratiEnergijuSpavaca() < 10f)
				{
					animacije.NijeSeNaspavao();
				}
				else
				{
					animacije.NaspavaoSe();
				}
				
				PlayerPrefs.SetString("OstavljenDaSpava", "ne");
			}
		}
	}
	
	/// <summary>
	/// All sleep state, including the persisted "da", is set before the three second wait, so
	/// leaving the room during the wait still counts as asleep. Only after the wait do the sleep
	/// loop, the stars, the AchCounter progress and the analytics event follow.
	/// </summary>
	IEnumerator Zaspi()
	{
		RenderSettings.ambientLight = Color.gray;
		
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		
		UgasenoSvetlo = true;
		Konstante.spavaAvatar = true;
		OnemoguciKlik = true;
		kontrolaTajmeraSpavanje.UkljuciTajmer(true);

		if(TutorijalGlavnaScena.tutorijalAktivan)
		{
			kontrolaProtoka.UgasiSveBubblove();
			TutorijalGlavnaScena.tutorijalGlavnaSkripta.KliknuoNaLampuTutorijal();
		}

		animacije.PripremaSpavanja();

		yield return new WaitForSeconds(3f);
		
		animacije.SpavaLoop();

		if(zvezdiceSpavanje != null)
		{
			zvezdiceSpavanje.SetActive(true);
		}

		if(GameObject.Find("AchCounter") != null)
		{
			GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(73, 1, 4);
		}
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "PoceoSpavanje");
		}
	}

	/// <summary>
	/// The head and both eyes wake a sleeping avatar through PrekidSpavanja and otherwise play a
	/// reaction; taps are dropped while drziPristisnuto is true.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta)
	{
		if(!Konstante.zabranaKlika)
		{
			if(imeObjekta == "GlavaKol")
			{
				if(!drziPristisnuto)
				{
					if(Konstante.spavaAvatar)
					{
						animacije.PrekidSpavanja();
					}
					else
					{
						animacije.SamoUdaracUGlavu();
					}
				}
			}
			else if (imeObjekta == "DesnoOkoKol")
			{
				if(!drziPristisnuto)
				{
					if(Konstante.spavaAvatar)
					{
						animacije.PrekidSpavanja();
					}
					else
					{
						animacije.KlikNaOKo(19);
					}
				}
			}
			else if (imeObjekta == "LevoOkoKol")
			{
				if(!drziPristisnuto)
				{
					if(Konstante.spavaAvatar)
					{
						animacije.PrekidSpavanja();
					}
					else
					{
						animacije.KlikNaOKo(20);
					}
				}
			}
			else if(imeObjekta == "PLANES_Lampe" && !Konstante.zabranaKlika)
			{
				Debug.Log("Kliknuo na lampu");
				KlikNaLampu();
			}
		}
	}
	
	/// <summary>
	/// Every accepted tap stops all sounds and plays a click, with a separate sound for the
	/// screenshot button. Any tap other than the options button closes the options menu.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(OnemoguciKlik && imeObjekta != "DijamantDugme")
		{
			return;
		}
		
		zvuci.ZaustaviSveZvuke();
		
		if(imeObjekta == "ScreenshotDugme")
		{
			zvuci.PustiZvuk(81);
		}
		else
		{
			zvuci.PustiZvuk(0);
		}
		
		if(imeObjekta != "OptionsDugme")
		{
			OtvoriZatvoriOptionsDugme(false);
		}
		
		if(imeObjekta == "DnevnaSobaDugme")
		{
			// Room-leaving buttons first save the flag as "ne", so ProveriSpavanje treats the
			// avatar as awake when this room is enabled again.
			ProbudiAvataraKadMenjasSobu();
			kontrolaProtoka.UpaliSobuDnevnu();
		}
		else if(imeObjekta == "KupatiloSobaDugme")
		{
			ProbudiAvataraKadMenjasSobu();
			kontrolaProtoka.UpaliSobuKupatilo();
		}
		else if(imeObjekta == "KuhinjaSobaDugme")
		{
			ProbudiAvataraKadMenjasSobu();
			kontrolaProtoka.UpaliSobuKuhinju();
		}
		else if(imeObjekta == "SalonDugme")
		{
			ProbudiAvataraKadMenjasSobu();
			kontrolaProtoka.SalonSoba();
		}
		else if(imeObjekta == "LevelDugme")
		{
			kontrolaProtoka.UpaliLevelInfo();
		}
		
		else if(imeObjekta == "ScreenshotDugme")
		{
			screenShootKontroler.Slikaj();
		}
		else if(imeObjekta == "SlikanjeKameromDugme")
		{
			ProbudiAvataraKadMenjasSobu();
			kontrolaProtoka.UpaliSlikanjeKameromSobu();
		}
		else if(imeObjekta == "CoinsHolderDugme")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ShopZaCoinsIzSpavaceSobe");
			}

			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if(imeObjekta == "DijamantHolderDugme")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ShopZaDijamanteIzSpavaceSobe");
			}

			kontrolaProtoka.UpaliShopZaDijamante();
		}
		else if(imeObjekta == "SettingsDugme")
		{
			kontrolaProtoka.UpaliSettings();
		}
		else if(imeObjekta == "DressUpDugme")
		{
			ProbudiAvataraKadMenjasSobu();
			kontrolaProtoka.UpaliDressUpSobu();
		}
		else if(imeObjekta == "DecorDugme")
		{
			kontrolaProtoka.UpaliDecorSobuSpavacu();
		}
		else if(imeObjekta == "ShopCoinsDugme")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "PremiumShopIzSpavaceSobe");
			}
			
			kontrolaProtoka.UpaliShopZaPremium();
		}
		else if(imeObjekta == "OptionsDugme")
		{
			OtvoriZatvoriOptionsDugme(true);
		}
		else if(imeObjekta == "DnevnaNagradaDugme")
		{
			kontrolaProtoka.UpaliDnevneNagradeEkran();
		}
		else if(imeObjekta == "MisijeDugme")
		{
			kontrolaProtoka.UpaliMisijeEkran();
		}
	}
	
	
	/// <summary>
	/// Konstante.treceDugmeUSettings chooses which of the two options buttons is visible and which
	/// clip names are used.
	/// </summary>
	void OtvoriZatvoriOptionsDugme(bool arg)
	{
		Animation anDugme;
		if(Konstante.treceDugmeUSettings)
		{
			OptionsDugme.SetActive(true);
			OptionsDugme2.SetActive(false);
			anDugme = OptionsDugme.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
		}
		else
		{
			OptionsDugme.SetActive(false);
			OptionsDugme2.SetActive(true);
			anDugme = OptionsDugme2.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
		}
		
		
		if(arg)
		{
			if(!spusteneOptions)
			{
				spusteneOptions = true;
				if(Konstante.treceDugmeUSettings)
				{
					anDugme["optionsDugme"].speed = 1f;
					anDugme.Play("optionsDugme");
				}
				else
				{
					anDugme["optionsDugmeDvaDugmeta"].speed = 1f;
					anDugme.Play("optionsDugmeDvaDugmeta");
				}
			}
			else
			{
				spusteneOptions = false;
				if(Konstante.treceDugmeUSettings)
				{
					// Closing reuses the opening clip: speed -1 with normalizedTime 1 plays it
					// backwards from its last frame.
					anDugme["optionsDugme"].speed = -1f;
					anDugme["optionsDugme"].normalizedTime = 1f;
					anDugme.Play("optionsDugme");
				}
				else
				{
					anDugme["optionsDugmeDvaDugmeta"].speed = -1f;
					anDugme["optionsDugmeDvaDugmeta"].normalizedTime = 1f;
					anDugme.Play("optionsDugmeDvaDugmeta");
				}
			}
		}
		else
		{
			// With false, the menu snaps to its idle clip without animating and is marked closed.
			spusteneOptions = false;
			if(Konstante.treceDugmeUSettings)
			{
				anDugme.Play("optionsDugmeIdle");
			}
			else
			{
				anDugme.Play("optionsDugmeIdleDvaDugmeta");
			}
		}
	}
	
	/// <summary>
	/// Public entry used when energy fills up; it wakes the avatar the same way a potion does.
	/// </summary>
	public void ProbudiAvataraKadJeEnergijaPuna()
	{
		ProbudiAvataraKadPopijePotion();
	}
	
	/// <summary>
	/// Stops the timer and the Zaspi coroutine, restores the light and saves "ne". NaspavaoSe plays
	/// only if the avatar was asleep, before spavaAvatar is cleared.
	/// </summary>
	void ProbudiAvataraKadPopijePotion()
	{
		kontrolaTajmeraSpavanje.UkljuciTajmer(false);
		
		StopCoroutine("Zaspi");
		RenderSettings.ambientLight = Color.white;
		UgasenoSvetlo = false;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
		if(Konstante.spavaAvatar)
		{
			animacije.NaspavaoSe();
		}
		zvuci.ZaustaviJedanZvuk(47);
		zvuci.ZaustaviJedanZvuk(73);
		zvuci.PustiZvuk(49);
		Konstante.spavaAvatar = false;
		OnemoguciKlik = false;
		
		if(zvezdiceSpavanje != null)
		{
			zvezdiceSpavanje.SetActive(false);
		}
	}
	
	/// <summary>
	/// Lighter wake used before leaving the room: it leaves light, timer and animation alone, since
	/// OnDisable restores the light.
	/// </summary>
	void ProbudiAvataraKadMenjasSobu()
	{
		if(zvezdiceSpavanje != null)
		{
			zvezdiceSpavanje.SetActive(false);
		}
		Konstante.spavaAvatar = false;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
		zvuci.ZaustaviJedanZvuk(47);
		zvuci.ZaustaviJedanZvuk(73);
	}
	
	void PozoviReklame()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("Reklame", "Sleep");
		}
	}

	/// <summary>
	/// Uses local hour: 20 to 6 count as night, so 19:59 still shows the day window and 6:59 the
	/// night one.
	/// </summary>
	void PodesiProzor()
	{
		int i = System.DateTime.Now.Hour; 
		
		if(i>19 || i< 7)
		{
			pozProzora[0].SetActive(false);
			pozProzora[1].SetActive(true);
		}
		else
		{
			pozProzora[0].SetActive(true);
			pozProzora[1].SetActive(false);
		}
	}

	/// <summary>
	/// With on equal to 0 it remembers the name and sets "dugmePritisnuto"; any other value clears
	/// that bool on the remembered object, if it exists and has an Animator.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg; 
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	
	/// <summary>
	/// Casts up to 30 units through the HUD camera and returns the hit transform's name, or an
	/// empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray myRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(myRay, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Same as the HUD raycast but through MainCamera, for objects in the room.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray myRay = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(myRay, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
