/*
 * Tracks experience points and level, both kept in PlayerPrefs, and drives the level progress bar
 * and a timed special offer. PovecajPoene adds points. Update eases the bar toward points divided
 * by the current threshold, and once the bar is nearly full ProveriPoene starts the level-up. That
 * gate closes on each check and reopens only through OmoguciPovecanjeLevela. The offer starts at
 * level 5 and stores its end time, so its countdown survives restarts and pauses; it turns off
 * when the time runs out.
 */
using UnityEngine;
using System.Collections;
using System;

public class LevelKontroler : MonoBehaviour {

	public TextMesh levelNumberText;
	public TextMesh levelNumberTextIspred;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public UnityEngine.UI.Image progressFillImage;

	private int Poeni;

	private float pomlevel; 
	private float OdnosTemp;

	private bool test;

	private bool zaTestiranje;

	private bool PointsAddedAnimationRunning;
	private bool RasteSad;

	public DnevnaSoba dnevnaScript;

	private float vremetrajanja;

	public Animator levelAnim;
	public UnityEngine.UI.Text vreme;
	public UnityEngine.UI.Text vreme2;
	public TextMesh vreme3;
	float hour;
	float min;
	float sec;

	/// <summary>
	/// Seconds left on the special offer, counted down in Update while pokreniBrojac is set.
	/// </summary>
	private float brojac;
	private bool pokreniBrojac;

	private bool testSpecialOffer;
	/// <summary>
	/// Gate for ProveriPoene; it is closed after each check.
	/// </summary>
	private bool dozvoljenoPovecanjeLevela = true;
	public GameObject specialOfferDugme;

	private bool pauza;

	/// <summary>
	/// The points needed to leave level n are at index n-1. There are 50 entries, so
	/// maksimalniLevel must not exceed 51.
	/// </summary>
	private float[] MaxPoeniLevel = new float[]{   200f,
														400f,
														400f,
														500f,
														500f,
														550f,
														600f,
														600f,
														650f,
														700f,
														700f,
														750f,
														750f,
														800f,
														800f,
														800f,
														800f,
														800f,
														900f,
														900f,
														900f,
														900f,
														1000f,
														1000f,
														1000f,
														1000f,
														1100f,
														1100f,
														1200f,
			                                            1200f,
														1200f,
														1200f,
														1200f,
														1300f,
														1300f,
														1300f,
														1400f,
														1400f,
														1400f,
														1500f,
														1500f,
														1500f,
														1500f,
														1500f,
														1600f,
														1600f,
														1600f,
														1600f,
														1600f,
														1600f};

	private bool mozeAnimacija=true;
	void Awake()
	{
		Poeni=PlayerPrefs.GetInt("TrenutniPoeni");
		Konstante.level =PlayerPrefs.GetInt("TrenutniLevel", 1);
	}

	void OnDisable()
	{
	}


	// Use this for initialization
	void Start () {

		// Lets OnApplicationPause act only after Start has run.
		pauza=true;
		progressFillImage.fillAmount=0;
		dozvoljenoPovecanjeLevela=true;
		levelNumberText.text= Konstante.level+"";
		levelNumberTextIspred.text=Konstante.level+"";
	}

	IEnumerator PointsAddedAnimation()
	{
		levelAnim.SetBool("AnimacijaAktivna", true);

		PointsAddedAnimationRunning = true;
		
		
		// Each WaitForSeconds yields for at least one frame, so the animator flag stays on for
		// about 50 frames.
		for(int i=0;i<50;i++)
		{
			yield return new WaitForSeconds(0.0005f);
		}

		levelAnim.SetBool("AnimacijaAktivna", false);

		PointsAddedAnimationRunning = false;
	}

	
	public void PovecajPoene(int broj)
	{
		// The animation is not restarted while it runs, so rapid gains share one animation.
		if (!PointsAddedAnimationRunning){
			StartCoroutine("PointsAddedAnimation");
		}
		Poeni+=broj;
		PlayerPrefs.SetInt("TrenutniPoeni", Poeni);
	}

	private void ProveriPoene()
	{
		if(dozvoljenoPovecanjeLevela==true)
		{
			dozvoljenoPovecanjeLevela=false;
			float timepovecaj=0;
			if(Konstante.level<Konstante.maksimalniLevel)
			{
				// The threshold for level n is at index n−1, e.g. level 3 needs 400 points.
				if(Poeni>=MaxPoeniLevel[Konstante.level-1])
				{
					StartCoroutine("PovecaLevelZa",timepovecaj);
				}
			}
			else if(Poeni>=1600)
			{
				// At or beyond maksimalniLevel the threshold stays at 1600.
				StartCoroutine("PovecaLevelZa",timepovecaj);
			}

			// The bar resets after every check.
			progressFillImage.fillAmount=0;
		}else
		{
			Debug.Log ("Ne moze da poveca Level nije dozvoljeno");
		}
	}

	public void OsveziTekstove()
	{
		levelNumberText.text= Konstante.level+"";
		levelNumberTextIspred.text= Konstante.level+"";
	}

	IEnumerator PovecaLevelZa(float timme)
	{
		yield return new WaitForSeconds(timme);
		pomlevel=0;
		PovecajLevel();
	}

	public void OmoguciPovecanjeLevela()
	{
		dozvoljenoPovecanjeLevela=true;
	}

	// DONJI DEO SKRIPTE ZADUZEN JE ZA PRESTUP U SLEDECI LEVEL
	public void PovecajLevel()
	{
		// Points above the threshold are dropped, not carried over.
		Poeni=0;
		Konstante.level++;
		levelNumberText.text= Konstante.level+"";
		levelNumberTextIspred.text= Konstante.level+"";
		PlayerPrefs.SetInt("TrenutniLevel", Konstante.level);
		PlayerPrefs.SetInt("TrenutniPoeni", 0);
		OdnosTemp=0;
		progressFillImage.fillAmount= OdnosTemp;

		if(dnevnaScript!=null)
		{
			dnevnaScript.PrekiniMazenjeZbogLevelUp();
		}

		// Up to maksimalniLevel the regular level-up screen is shown, and past it
		// UpaliLevelUpNovi. Levels below 6 outside the tutorial also report progress through
		// AchCounter.IspunjenZadatak.
		if(Konstante.level<=Konstante.maksimalniLevel)
		{
			kontrolaProtoka.UpaliLevelUp();

			if(TutorijalGlavnaScena.tutorijalAktivan==false && Konstante.level<6 && GameObject.Find("AchCounter")!=null)
			{
				GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(3, 1, 3);
			}
		}else
		{
			kontrolaProtoka.UpaliLevelUpNovi();
		}

		// The offer starts once, at level 5, only if it was never shown and neither purchase key
		// exists; with testSpecialOffer set it starts on every level-up instead.
		if(testSpecialOffer==false && PlayerPrefs.HasKey("IkadBioSpecialOffer")==false)
		{
			if(Konstante.level==5 && PlayerPrefs.HasKey("KupioIgru")==false && PlayerPrefs.HasKey("KupioIgruSpecial")==false)
			{
				PlayerPrefs.SetString("UpaliSpecialOffer","sss");
				ProveriSpecialOffer();
			}
		}
		else if(testSpecialOffer==true && PlayerPrefs.HasKey("KupioIgru")==false && PlayerPrefs.HasKey("KupioIgruSpecial")==false)
		{
			PlayerPrefs.SetString("UpaliSpecialOffer","sss");
			ProveriSpecialOffer();
		}


	}

	// Update is called once per frame
	void Update () {
		// Pressing y raises the level at once.
		if(Input.GetKeyUp("y"))
		{
			PovecajLevel();
		}

		if(pokreniBrojac==true)
		{
			brojac-=Time.deltaTime;
			// Shows the counter as hh:mm:ss, e.g. 3725 s gives 01:02:05; the integer division
			// happens before the value is stored as float.
			int rttime = Mathf.CeilToInt(brojac);
			hour = rttime / 3600;
			min = (rttime / 60) % 60;
			 sec = rttime % 60;
			vreme.text = string.Format ("{0:00}:{1:00}:{2:00}", hour, min, sec);
			vreme2.text = string.Format ("{0:00}:{1:00}:{2:00}", hour, min, sec);
			vreme3.text = string.Format ("{0:00}:{1:00}:{2:00}", hour, min, sec);
			if(brojac<=0)
			{
				pokreniBrojac=false;
				UgasiSpecialOffer();
			}
		}


		// Fill ratio, clamped to 0–1.03 so extra points cannot push it further.
		if(Konstante.level<Konstante.maksimalniLevel)
		{
			pomlevel=((float)Poeni/MaxPoeniLevel[Konstante.level-1]);
		}
		else
		{
			pomlevel=((float)Poeni/1600f);
		}
		
		pomlevel = Mathf.Clamp (pomlevel, 0f, 1.03f);
		
		// Moves 5% of the remaining gap each frame; the level check runs at 0.99, so points must
		// reach roughly 99% of the threshold.
		OdnosTemp = Mathf.Lerp(OdnosTemp, pomlevel, 0.05f);
		if (OdnosTemp >= 0.99f) {
			ProveriPoene();
		}
		// The image is only updated while the eased value trails the target.
		if (pomlevel - OdnosTemp > 0.001f) {
			progressFillImage.fillAmount=OdnosTemp;
		}
	}

	void OnEnable()
	{
		// OnEnable runs before Start, so the offer state is restored as soon as the object is
		// enabled.
		ProveriSpecialOffer();
	}

	private void ProveriSpecialOffer()
	{

		// The UpaliSpecialOffer key marks an active offer. An unexpired stored end time resumes
		// it; if IkadBioSpecialOffer is missing a new offer starts; otherwise the offer is turned
		// off.
		if(PlayerPrefs.HasKey("UpaliSpecialOffer")==true)
		{
			if(ProveriVreme()==true)//posto je vracena razlika izmedju sadasnjeg vremena i unetog vremena
			{
				NastaviSpecialOffer();
			}
			else if(PlayerPrefs.HasKey("IkadBioSpecialOffer")==false)
			{
				UpaliSpecialOffer();
			}
			else
			{
				UgasiSpecialOffer();
			}
		}else
		{
			UgasiSpecialOffer();
		}
	}

	private bool ProveriVreme()
	{

		DateTime temptime = DateTime.Now;
		
		// The end time is stored as DateTime.ToBinary; a missing key falls back to now, which
		// counts as expired.
		long temp = Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
		
		DateTime motkadaIsteci= DateTime.FromBinary(temp);
		TimeSpan Razlika = motkadaIsteci.Subtract(temptime);

		int endBrojac=(int)Razlika.TotalSeconds;
		Debug.Log(" Special Offer ################ " +endBrojac);
		if(endBrojac<=0)
		{
			return false;
		}

		// Sets the countdown to the remaining seconds.
		PodesiSpecialOfferBrojac(endBrojac);

		return true;
	}

	private void UpaliSpecialOffer()
	{

		DateTime TrenutnoUtreme;
		int trajanje=0;
		if(testSpecialOffer==false)
		{
			// 24 hours normally, one minute with testSpecialOffer.
			TrenutnoUtreme= DateTime.Now.AddHours(24);
			trajanje=(int)86400;
		}
		else
		{
			TrenutnoUtreme= DateTime.Now.AddMinutes(1);
			trajanje=(int)60;
		}
		PlayerPrefs.SetString("VremeGasenjaSpecialOffera", TrenutnoUtreme.ToBinary().ToString());

		// Recorded so the offer does not start again at level 5 once it ends.
		PlayerPrefs.SetString("IkadBioSpecialOffer", "sss");
		PodesiSpecialOfferBrojac(trajanje);

		pokreniBrojac=true;
		Konstante.prikaziSpecial=true;
		specialOfferDugme.SetActive(true);
	}

	private void NastaviSpecialOffer()
	{
		pokreniBrojac=true;
		Konstante.prikaziSpecial=true;
		specialOfferDugme.SetActive(true);
	}
	public void UgasiSpecialOffer()
	{
		Konstante.prikaziSpecial=false;
		pokreniBrojac=false;
		if(specialOfferDugme!=null)
		{
			specialOfferDugme.SetActive(false);
		}

		// With this key gone, ProveriSpecialOffer keeps the offer off on later checks.
		PlayerPrefs.DeleteKey("UpaliSpecialOffer");

	}

	private void PodesiSpecialOfferBrojac(int trenutnibrojac)
	{
		brojac = trenutnibrojac;
		int rttime = Mathf.CeilToInt(trenutnibrojac);
		hour = rttime / 3600;
		min = (rttime / 60) % 60;
		sec = rttime % 60;
		vreme.text = string.Format ("{0:00}:{1:00}:{2:00}", hour, min, sec);
		vreme2.text = string.Format ("{0:00}:{1:00}:{2:00}", hour, min, sec);
		vreme3.text = string.Format ("{0:00}:{1:00}:{2:00}", hour, min, sec);
	}

	private void PodesiPoslePause()
	{
		DateTime temptime = DateTime.Now;
		
		long temp = Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
		
		DateTime motkadaIsteci= DateTime.FromBinary(temp);
		TimeSpan Razlika = motkadaIsteci.Subtract(temptime);
		
		int endBrojac=(int)Razlika.TotalSeconds;
		// An expired offer is turned off here, so ProveriSpecialOffer finds no key and keeps it
		// off; an unexpired one resumes.
		if(endBrojac<=0)
		{
			UgasiSpecialOffer();
		}
		ProveriSpecialOffer();
	}

	private void OnApplicationPause(bool arg) {
		if(pauza==true)
		{
			// Acts only on resume (arg false), to catch an offer that expired in the background.
			if(arg==false)
			{
				PodesiPoslePause();
				//Kada je botn promenjen napolje i vratimo se u aplikaciju
			}
		}
	}

}
