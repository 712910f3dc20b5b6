/*
 * Runs a two-sided tap game: each round one side's part is large and the other small, chosen at
 * random, and the two move toward each other. A tap on a screen half plays that side's jump once
 * per round, and half a second later ProveriSkok adds two points and speeds things up if the
 * active left part is past the active right one in x. KrajJedne, the message SkriptaOpet sends on
 * a trigger, starts Nova, which waits a score-dependent delay before the next round. Poginuo ends
 * the run once, through the revive screen or by saving coins and the best score.
 */
using UnityEngine;
using System.Collections;

public class KontrolaWatchOut : MonoBehaviour {
	public AudioSource NovcicSound;
	public AudioSource GameOver;
	public AudioSource Jump;
	public AudioSource dugme;

	/// <summary>
	/// Scales Brzina into units per second for the movement in Update: at the start 0.2 × 50 = 10
	/// units per second.
	/// </summary>
	private float Mnozi=50f;

	public SpriteRenderer Belo;
	public SpriteRenderer Sivo;
	public SpriteRenderer Belo2;
	public SpriteRenderer Sivo2;
	public GameObject PrvaPozadina;
	public GameObject DrugaPozadina;
	public Color[] Boje;
	private float Brzina=0.2f;

	public TextMesh Brojka;
	public TextMesh BrojkaCoins;
	public TextMesh BrojkaCoinsFinal;
	/// <summary>
	/// The run's score: each scored round adds 2, and the whole score is added to the saved coin
	/// total when the run is settled.
	/// </summary>
	int broj=0;

	public Transform Levo;
	public Transform Desno;

	/// <summary>
	/// Indexed by role: 0 large left, 1 small left, 2 large right, 3 small right; PustiLevoVeliki
	/// shows 0 and 3, PustiDesnoVeliki shows 1 and 2.
	/// </summary>
	public GameObject[] Delovi;
	/// <summary>
	/// Taps accepted on each side this round, 0 or 1; Nova and PocniOpet set both back to 0.
	/// </summary>
	int BrojKlikaLevo=0;
	int BrojKlikaDesno=0;

	/// <summary>
	/// True when the left part is the large one this round; it picks which Delovi entries are shown
	/// and animated, and which side keeps moving after the run ends.
	/// </summary>
	bool LevoVeliki;
	/// <summary>
	/// Set when the run ends; it blocks taps, scoring and new rounds, and Update then moves only
	/// the large part.
	/// </summary>
	bool Kraj=false;
	public GameObject KrajEkran;
	public TextMesh ScoreText;
	public TextMesh HighscoreText;
	bool prva=true;

	int BojaPoRedu=0;

	private string rez;

	bool Pauza=false;
	public GameObject PauzaEkran;
	public GameObject HUD;

	Komunikacija kom;

	/// <summary>
	/// Lets Poginuo act only on its first call; PocniOpet does not reset it.
	/// </summary>
	bool jednomUpaliKraj=true;

	public GameObject revievEkran;

	public GameObject novcic;
	public GameObject Levo1;
	public GameObject Levo2;
	public GameObject Desno1;
	public GameObject Desno2;
	public GameObject zvezdice;
	public Animator leviAnimatorMali;
	public Animator leviAnimatorVeliki;
	public Animator desniAnimatorMali;
	public Animator desniAnimatorVeliki;

	int brojacSkokovaLevo;
	int brojacSkokovaDesno;
	public Camera hudKamera;

	// Use this for initialization
	void Start () {

		// Random.Range with ints excludes 100, so 50 of the 100 values pick the large left part,
		// an even chance.
		if(Random.Range(0,100)<50){
			PustiLevoVeliki();
		}else{
			PustiDesnoVeliki();}

		if(GameObject.Find("Komunikacija")!= null){
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();}
	}

	public void PromeniBoju()
	{
		// The index is raised before use, so the first call shows Boje[1] and this method never
		// uses Boje[0]; n calls need more than n entries.
		BojaPoRedu++;
		Belo.color = Boje [BojaPoRedu];
	
	}

	public void Poginuo()
	{
		
		
		
		// Repeated death calls in the same run do nothing after the first.
		if(jednomUpaliKraj)
		{	
	
			jednomUpaliKraj=false;
			

			// With video ads on and no KupioIgru key, the score is not settled here; the revive
			// screen is shown instead, and its input later leads to PoginuoSigurno.
			if(Konstante.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru"))
			{

			HUD.SetActive(false);
			Debug.Log("Kraj");
			GameOver.Play();
			Kraj=true;
				revievEkran.SetActive(true);
				
				if(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)")!=null)
				{
					Destroy(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)"));
				}
			}
			else{
				revievEkran.SetActive(false);
				
				HUD.SetActive(false);
				Debug.Log("Kraj");
				GameOver.Play();
				Kraj=true;
				ScoreText.text=broj.ToString();
				BrojkaCoinsFinal.text=broj.ToString();
				// GetInt returns 0 when no coin total is stored, so the first run stores just
				// broj.
				int temp=PlayerPrefs.GetInt("brojKoina");
				int temp2=temp+broj;
				PlayerPrefs.SetInt("brojKoina",temp2);
				
				// The shown and reported value is the larger of the stored best and broj: stored
				// 12 and broj 14 saves and shows 14; stored 20 and broj 14 shows 20 and keeps it.
				if(PlayerPrefs.HasKey("HighScoreWatch"))
				{
					
					int temp5=PlayerPrefs.GetInt("HighScoreWatch");
					if(temp5<broj )
					{
						
						HighscoreText.text=broj.ToString();
						PlayerPrefs.SetInt("HighScoreWatch",broj);
						
						if (GameObject.Find("Komunikacija")){GameObject.Find ("Komunikacija").SendMessage("ScoreZaWatchOut",broj,SendMessageOptions.DontRequireReceiver);} 
					}else{
						HighscoreText.text=temp5.ToString();
						if (GameObject.Find("Komunikacija")){GameObject.Find ("Komunikacija").SendMessage("ScoreZaWatchOut",temp5,SendMessageOptions.DontRequireReceiver);} 
					}
				}else{
					
					
					HighscoreText.text=broj.ToString();
					PlayerPrefs.SetInt("HighScoreWatch",broj);
					
					if (GameObject.Find("Komunikacija")){GameObject.Find ("Komunikacija").SendMessage("ScoreZaWatchOut",broj,SendMessageOptions.DontRequireReceiver);} 
				}
				
				// The end screen appears half a second later, when UpaliZadnji also hides the
				// revive screen.
				StartCoroutine("UpaliZadnji");

				//ACH 
				if(GameObject.Find ("AchCounter")!= null){GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(50,1,50);}	
				
				if(GameObject.Find ("AchCounter")!= null){GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(6,broj,6);}
				
				// Removes one instantiated copy named HolderZaZvezdiceWatchOut if found;
				// Instantiate adds the (Clone) suffix to copies.
				if(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)")!=null)
				{
					Destroy(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)"));
				}

			}
		}
		
	}

	public void OdgledaoVideoWatchOut()
	{
		// Sets the shared flag first, then settles the run the same way as a run without revive.
		Konstante.odgledaoVideoMiniIgre=true;
		PoginuoSigurno();
	}
	
	/// <summary>
	/// Settles the run without the once-only guard: each call adds broj to brojKoina again, updates
	/// the best score as Poginuo does and schedules the end screen. Unlike Poginuo's settle branch
	/// it plays no game-over sound.
	/// </summary>
	public void PoginuoSigurno()
	{
			
			
			HUD.SetActive(false);
			Debug.Log("Kraj");
			Kraj=true;
			ScoreText.text=broj.ToString();
			BrojkaCoinsFinal.text=broj.ToString();
			int temp=PlayerPrefs.GetInt("brojKoina");
			int temp2=temp+broj;
			PlayerPrefs.SetInt("brojKoina",temp2);
			
			if(PlayerPrefs.HasKey("HighScoreWatch"))
			{
				
				int temp5=PlayerPrefs.GetInt("HighScoreWatch");
				if(temp5<broj )
				{
					
					HighscoreText.text=broj.ToString();
					PlayerPrefs.SetInt("HighScoreWatch",broj);
					
					if (GameObject.Find("Komunikacija")){GameObject.Find ("Komunikacija").SendMessage("ScoreZaWatchOut",broj,SendMessageOptions.DontRequireReceiver);} 
				}else{
					HighscoreText.text=temp5.ToString();
					if (GameObject.Find("Komunikacija")){GameObject.Find ("Komunikacija").SendMessage("ScoreZaWatchOut",temp5,SendMessageOptions.DontRequireReceiver);} 
				}
			}else{
				
				
				HighscoreText.text=broj.ToString();
				PlayerPrefs.SetInt("HighScoreWatch",broj);
				
				if (GameObject.Find("Komunikacija")){GameObject.Find ("Komunikacija").SendMessage("ScoreZaWatchOut",broj,SendMessageOptions.DontRequireReceiver);} 
			}
			
			StartCoroutine("UpaliZadnji");
			
			//ACH 
			if(GameObject.Find ("AchCounter")!= null){GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(50,1,50);}	
			
			if(GameObject.Find ("AchCounter")!= null){GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(6,broj,6);}
			
			if(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)")!=null)
			{
				Destroy(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)"));
			}
	}


	IEnumerator UpaliZadnji()
	{
		// WaitForSeconds counts scaled time, so this delay runs out only while Time.timeScale is
		// above zero.
		yield return new WaitForSeconds (0.5f);
		revievEkran.SetActive(false);
		KrajEkran.SetActive(true);
	
	}

	IEnumerator ProveriSkok()
	{
		
		// Positions are compared 0.5 s after the tap, not at tap time.
		yield return new WaitForSeconds(0.5f);
		if(!Kraj)
		{
			bool poen=false;
			
			// Uses Levo1 if active, else Levo2, and likewise Desno1, else Desno2; a point is
			// earned when the left x is greater than the right x, for example 1.2 against 0.8.
			if(Levo1.activeInHierarchy)
			{
				if(Desno1.activeInHierarchy)
				{
					if( Levo1.transform.position.x>Desno1.transform.position.x)
					{poen=true;}
				}else
				{
					if( Levo1.transform.position.x>Desno2.transform.position.x)
					{poen=true;}
				}
			}else{
				if(Desno1.activeInHierarchy)
				{
					if( Levo2.transform.position.x>Desno1.transform.position.x)
					{poen=true;}
				}else
				{
					if( Levo2.transform.position.x>Desno2.transform.position.x)
					{poen=true;}
				}
			}
			
			if(poen)
			{
				StopCoroutine("ProveriSkok");
				// Turning the coin off and on restarts it even if it is still showing from the
				// last point.
				novcic.SetActive(false);
				novcic.SetActive(true);
				// Restarting Novcic drops a pending hide, so the new coin gets its full 0.7 s.
				StopCoroutine("Novcic");
				StartCoroutine("Novcic");
				NovcicSound.Play();
				broj=broj+1;
				broj=broj+1;
				
				// The step depends on the score after the +2: the first point takes Brzina from
				// 0.2 to 0.205, going from 8 to 10 adds 0.006, and going from 18 to 20 adds 0.007.
				if(broj<10)
				{
					Brzina=Brzina+0.005f;
				}
				else if(broj<20)
				{
					Brzina=Brzina+0.006f;
				}else{Brzina=Brzina+0.007f;}
				
				
				
				
				Brojka.text=broj.ToString();
				
				BrojkaCoins.text=broj.ToString();
			}
			yield return new WaitForSeconds(0.5f);
		}
		
	}

	IEnumerator Novcic()
	{
		// After 0.7 s the star effect is spawned at the coin's first child and the coin is hidden.
		yield return new WaitForSeconds(0.7f);
		GameObject zvez=Instantiate(zvezdice) as GameObject;
		zvez.transform.position=novcic.transform.GetChild(0).transform.position;
		novcic.SetActive(false);
	}

	/// <summary>
	/// When the app goes to the background mid-run, it pauses as the pause button does, unless the
	/// pause screen is already up.
	/// </summary>
	void OnApplicationPause(bool paused) {

		if(paused)
		{
			if(!Kraj)
			{
				
				if(!this.PauzaEkran.activeInHierarchy)
				{
					Debug.Log("pauza");
					Pauza=true;
					Time.timeScale=0f;
					this.PauzaEkran.SetActive(true);
					HUD.SetActive(false);
				}
				
			}
		}
		
	}



	// Update is called once per frame
	void Update () {
	
	



		//KRETANJE POZADINA
		if(Input.GetMouseButtonDown(0) && (BrojKlikaLevo!=1 || BrojKlikaDesno!=1) && !Kraj && !this.PauzaEkran.activeInHierarchy)
		{
					// Presses count only while at least one side is still untapped this round, the
					// run is on and the pause screen is hidden.
					rez=RaycastFunct(Input.mousePosition);
					
					// A press on the pause button only shows its pressed state; the pause itself
					// comes on release.
					if( rez=="PauzaDugme")
					{
						AnimacijaDugmeta(rez,0);
					}else{
						
						
						
						// The side is chosen by the tap's world x under the main camera: left of x
						// = 0 is the left part, otherwise the right.
						if( Camera.main.ScreenToWorldPoint(Input.mousePosition).x<0f )
						{
							
							
							// Each side takes one tap per round; a second tap on the same side is
							// ignored until Nova clears the counts.
							if(BrojKlikaLevo==0)
							{
								Jump.Play();
								KlikLevo();
								BrojKlikaLevo++;
								// On the first tap of a round, any earlier check is stopped before
								// a new one starts; a second tap starts another check without
								// stopping the first, and the check that scores stops the other.
								if (BrojKlikaDesno+BrojKlikaLevo==1) {
									StopCoroutine("ProveriSkok");
								}
								StartCoroutine("ProveriSkok");
							}
						}else{
							if(BrojKlikaDesno==0)
							{
								Jump.Play();
								KlikDesno();
								BrojKlikaDesno++;
								if (BrojKlikaDesno+BrojKlikaLevo==1) {
									StopCoroutine("ProveriSkok");
								}
								StartCoroutine("ProveriSkok");
							}
						}
					}
		}
		
		
		else if (Input.GetMouseButtonUp (0)) {
			  
			// The release uses its own raycast: ending over the pause button freezes time and
			// swaps the HUD for the pause screen.
			rez=RaycastFunct(Input.mousePosition);
			
			if( rez=="PauzaDugme"){
				
				Debug.Log("pauza");
				dugme.Play();
				Pauza=true;
				Time.timeScale=0f;
				this.PauzaEkran.SetActive(true);
				HUD.SetActive(false);
			}
			
			// Clears the pressed look of the name stored at the last press, whatever rez is now.
			AnimacijaDugmeta(rez,1);
			
		}
		
		 
		
		// Movement stops while the pause screen shows; after the run ends only the large part
		// keeps moving.
		if(!this.PauzaEkran.activeInHierarchy)
		{
			if(!Kraj)
			{
				// MoveTowards stops exactly at its target, so each part keeps heading toward its
				// far x of 1000 or -1000 without overshooting.
				Levo.transform.position=Vector3.MoveTowards(Levo.transform.position,new Vector3(1000f,Levo.transform.position.y,0f),Brzina  * Time.deltaTime *Mnozi);
				Desno.transform.position=Vector3.MoveTowards(Desno.transform.position,new Vector3(-1000f,Desno.transform.position.y,0f),Brzina * Time.deltaTime *Mnozi);
			}else{
				
				if(LevoVeliki){
					Levo.transform.position=Vector3.MoveTowards(Levo.transform.position,new Vector3(1000f,Levo.transform.position.y,0f),Brzina * Time.deltaTime *Mnozi);
				}
				else{
					Desno.transform.position=Vector3.MoveTowards(Desno.transform.position,new Vector3(-1000f,Desno.transform.position.y,0f),Brzina * Time.deltaTime *Mnozi);
				}
				
			}

		}
		
		}
	
	
	public void PocniOpet()
	{
		// Kraj must be cleared before VratiPozicije, which does nothing while the run is over;
		// Brzina and jednomUpaliKraj are not reset here.
		Kraj=false;
		VratiPozicije();
		broj=0;
		Brojka.text="0";
		BrojKlikaLevo=0;
		BrojKlikaDesno=0;
	}
	
	
	
	public void KlikLevo()
	{
		Debug.Log("KlikLevo");
		
		if(LevoVeliki)
		{
			Delovi[0].GetComponent<Animation>().Play("Skok");
			leviAnimatorVeliki.SetBool("LevoAnimSkok",true);
			// Only a jump of the large left part reports to AchCounter here.
			if(GameObject.Find ("AchCounter")!= null){GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(20,1,20);}
		}
		else
		{
			Delovi[1].GetComponent<Animation>().Play("Skok");
			leviAnimatorMali.SetBool("LevoAnimSkok",true);
		}
	}
	
	public void KrajJedne()
	{
		// Clears all four jump flags before the next round is scheduled.
		leviAnimatorMali.SetBool("LevoAnimSkok",false);
		desniAnimatorMali.SetBool("DesnoAnimSkok",false);
		leviAnimatorVeliki.SetBool("LevoAnimSkok",false);
		desniAnimatorVeliki.SetBool("DesnoAnimSkok",false);
		// Stopping first leaves at most one pending Nova when several triggers fire close
		// together.
		StopCoroutine("Nova");
		if(!Kraj)
		{
		StartCoroutine("Nova");
		}
	}
	
	
	IEnumerator Nova()
	{
		// The gap shrinks with the score: broj 3 waits 0.5 s, 7 waits 0.4 s, 12 waits 0.3 s, and
		// 20 or more waits 0.2 s.
		if(broj<5){
			yield return new WaitForSeconds(0.5f);
		}else if(broj<10){
		yield return new WaitForSeconds(0.4f);
		}else if(broj<20){
			yield return new WaitForSeconds(0.3f);
		}
		else {
			yield return new WaitForSeconds(0.2f);}
		
		// Checked again after the wait, since the run may have ended in the meantime.
		if(!Kraj)
		{
			BrojKlikaLevo=0;
			BrojKlikaDesno=0;
			if(Random.Range(0,100)<50){
				
				PustiLevoVeliki();
			}else{
				
				PustiDesnoVeliki();}
		}
		
	}
	
	
	public void KlikDesno()
	{
		
		Debug.Log("KlikDesno");
		
		// With the left part large, the right one is small, Delovi[3]; otherwise the large right
		// part, Delovi[2], jumps.
		if(LevoVeliki)
		{
			Delovi[3].GetComponent<Animation>().Play("Skok");
			desniAnimatorMali.SetBool("DesnoAnimSkok",true);
			if(GameObject.Find ("AchCounter")!= null){GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(56,1,56);}
		}
		else
		{
			Delovi[2].GetComponent<Animation>().Play("Skok");
			desniAnimatorVeliki.SetBool("DesnoAnimSkok",true);
		}
	}
	
	
	
	
	public void VratiPozicije()
	{
		
		if(!Kraj)
		{
			Delovi[0].transform.localPosition=new Vector3(0f,0f,0f);
			Delovi[1].transform.localPosition=new Vector3(0f,0f,0f);
			Delovi[2].transform.localPosition=new Vector3(0f,0f,0f);
			Delovi[3].transform.localPosition=new Vector3(0f,0f,0f);
			
			
			// Takes the world x that hudKamera maps screen point (0, 0) to; Levo starts there and
			// Desno at its negation, for example -5 and 5.
			float pomX=hudKamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x;
			Levo.transform.localPosition=new Vector3(pomX,1.01f,0f);
			Desno.transform.localPosition=new Vector3(-pomX,1.01f,0f);
		}
	}
	
	
	
	public void PustiDesnoVeliki()
	{
		// LevoVeliki is set before the reset and the swap; this shows the small left part (1) and
		// the large right part (2).
		LevoVeliki=false;
		VratiPozicije();
		Delovi[0].SetActive(false);
		Delovi[1].SetActive(true);
		Delovi[2].SetActive(true);
		Delovi[3].SetActive(false);
		
	}
	
	public void PustiLevoVeliki()
	{
		LevoVeliki=true;
		VratiPozicije();
		
		Delovi[0].SetActive(true);
		Delovi[1].SetActive(false);
		Delovi[2].SetActive(false);
		Delovi[3].SetActive(true);
	}
	

	
	/// <summary>
	/// Name of the last pressed button; the release call clears the animation on this stored name,
	/// not on its argument.
	/// </summary>
	string pom=string.Empty;
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);		
			}
			
		}
		
	}
	
	
	
	
	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the main camera's ray
	/// through the screen point, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		
		Ray ray = Camera.main.ScreenPointToRay(tach + 4.71f * Vector3.forward);
		
		if(Physics.Raycast(ray,out hit, 30f))
		{
			
			return (hit.transform.name);
		}
		
		return string.Empty;
	}
	
	
	}
