/*
 * Runs the main-scene tutorial as a chain of steps. Each public step method records a step number
 * and three indices that choose which pointing hand and which 2D and 3D blocker are shown, then
 * PodesiStanja applies them. Some steps also open a speech bubble, change energy or schedule the
 * next step with Invoke. The static flag and instance reference expose the tutorial to other
 * scripts. The last step clears the flag and deactivates the object.
 */
using UnityEngine;

public class TutorijalGlavnaScena : MonoBehaviour {

      /// <summary>
      /// True from Start until the final step; static, so it is shared across the scene.
      /// </summary>
      public static bool tutorijalAktivan=false;

    public static TutorijalGlavnaScena tutorijalGlavnaSkripta;
    public KontrolaEnergija energije;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public GameObject[] rukeTutorijal;

    public GameObject[] blokeri2D;
    public GameObject[] blokeri3D;

    public LevelKontroler levelKont;
  

    /// <summary>
    /// Current step, rising from 1 to 27 as steps complete.
    /// </summary>
    int stanjeTutorijala=1;
    /// <summary>
    /// These three values index rukeTutorijal, blokeri2D and blokeri3D. A value of -1 matches no
    /// element, so every object in that array is hidden.
    /// </summary>
    int stanjeRuka=-1;
    int stanjeBlokeri2D = -1;
    int stanjeBlokeri3D = -1;


	// Use this for initialization
	void Start () {
        tutorijalAktivan = true;
        // Stored in the static field so other scripts can reach this component.
        tutorijalGlavnaSkripta = GetComponent<TutorijalGlavnaScena>();
       
        PrikaziMazenje();
	}

    void PrikaziMazenje()
    {
        stanjeRuka = 0;
        stanjeBlokeri2D = 0;
        stanjeBlokeri3D = 1;
        kontrolaProtoka.UpaliBubble(0);
        PodesiStanja();
    }

    public void ZavrshioMazenjeTutorijal()
    {
        
        // Step 2 is replaced at once, because PrikaziGladanSam moves to step 3 and applies the
        // states itself.
        stanjeTutorijala = 2;
        PrikaziGladanSam();
        PodesiStanja();
    }

    void PrikaziGladanSam()
      {
          stanjeTutorijala = 3;
        stanjeRuka = 1;
        stanjeBlokeri3D = -1;
        stanjeBlokeri2D = 1;
        kontrolaProtoka.UpaliBubble(1);
        PodesiStanja();
    }

    public void PresaoUKuhinjuTutorijal()
    {
        stanjeTutorijala = 4;
        stanjeRuka = 2;
        stanjeBlokeri2D = 2;
        PodesiStanja();
    }

    public void PojeoHranuTutorijal()
    {
        stanjeTutorijala = 5;
        stanjeRuka = 3;
        stanjeBlokeri2D = 3;
        kontrolaProtoka.UpaliBubble(2);
        PodesiStanja();
    }


    public void PresaoUKupatiloTutorijal()
    {
        energije.SmanjiEnergijuKupatilo(100);
        stanjeTutorijala = 6;
        stanjeRuka = 4;

        stanjeBlokeri2D = 0;
        stanjeBlokeri3D = 2;
        PodesiStanja();
    }

    public void UsaoUWCTutorijal()
    {
        stanjeTutorijala = 7;
        stanjeRuka = -1;
        stanjeBlokeri2D = 0;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void ZavrshioWCTutorijal()
    {
        stanjeTutorijala = 8;
        stanjeRuka = -1;
        stanjeBlokeri2D = 0;
        stanjeBlokeri3D = 0;
        kontrolaProtoka.UpaliBubble(4);
        // Invoke looks the method up by name, so renaming ShvatioSamDaSamNudistaTutorijal breaks
        // this 3-second follow-up; until it runs, the bubble shows and no hand is visible.
        Invoke("ShvatioSamDaSamNudistaTutorijal", 3);
        PodesiStanja();
    }

    public void ShvatioSamDaSamNudistaTutorijal()
    {
        stanjeTutorijala = 9;
        stanjeRuka = 5;
        stanjeBlokeri2D = 4;
        stanjeBlokeri3D = 0;
        PodesiStanja();
        kontrolaProtoka.UpaliBubble(5);
    }

    public void PresaoUDressUpSobuTutorijal()
    {
        stanjeTutorijala = 10;
        stanjeRuka = 6;
        stanjeBlokeri2D = 5;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void KliknuoNaBoysDugmeTutorijal()
    {
        stanjeTutorijala = 11;
        stanjeRuka = 7;
        stanjeBlokeri2D = 6;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void KliknuoNaBuyDugmeDressTutorijal()
    {
        stanjeTutorijala = 12;
        stanjeRuka = 8;
        stanjeBlokeri2D = 7;
        stanjeBlokeri3D = 0;
        PodesiStanja();
        kontrolaProtoka.UpaliBubble(6);
    }

    public void ZatvorioDressUpDeoTutorijal()
    {
        stanjeTutorijala = 13;
        stanjeRuka = 9;
        stanjeBlokeri2D = 8;
        stanjeBlokeri3D = 0;
        PodesiStanja();
        kontrolaProtoka.UpaliBubble(7);
    }

    public void PresaoUSpavacuTutorijal()
    {
        stanjeTutorijala = 14;
        stanjeRuka = 10;
        stanjeBlokeri2D=0;
        stanjeBlokeri3D = -1;
        PodesiStanja();
    }

    public void KliknuoNaLampuTutorijal()
    {
        // Hides all hands and shows 2D and 3D blocker 0 at once, then moves to step 15 after 0.1
        // s.
        stanjeRuka = -1;
        stanjeBlokeri2D = 0;
        stanjeBlokeri3D = 0;
        Invoke("PresaoUDeoZaSpavanje", 0.1f);
        PodesiStanja();
    }

    void PresaoUDeoZaSpavanje()
    {
        stanjeTutorijala = 15;
        stanjeRuka = 11;
        stanjeBlokeri2D = 9;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void PresaoUShopTutorijal()
    {
        stanjeTutorijala = 16;
        stanjeRuka = 12;
        stanjeBlokeri2D = 10;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void KupioFreeDiamondsTutorijal()
    {
        stanjeTutorijala = 17;
        stanjeRuka = 13;
        stanjeBlokeri2D = 11;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void ZatvorioShopTutorijal()
    {
        stanjeTutorijala = 18;
        stanjeRuka = 14;
        stanjeBlokeri2D = 12;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void KliknuoSkipSleepTutorijal()
    {
        stanjeRuka = -1;
        stanjeBlokeri2D = 0;
        stanjeBlokeri3D = 0;
        // Stores "ne" under OstavljenDaSpava. Step 19 follows 2 s later, and the level increase
        // comes 1 s after that, 3 s after the tap.
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        Invoke("ZavrshioSeSkip", 2f);
        PodesiStanja();
    }

    void ZavrshioSeSkip()
    {
        stanjeTutorijala = 19;
        stanjeRuka = -1;
        stanjeBlokeri2D = 0;
        stanjeBlokeri3D = 0;
        PodesiStanja();
        Invoke("PovecajLevel", 1);
    }

    void PovecajLevel()
    {
        // Runs 1 s after step 19, through Invoke by name.
        levelKont.PovecajLevel();
    }

    public void PrikazaoLevelUpTutorijal()
    {
        stanjeTutorijala = 20;
        stanjeRuka = 15;
        stanjeBlokeri2D = 13;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void SklonioLevelUpTutorijal()
    {
        // Hides all hands and all 2D blockers between the level-up and the next dialog.
        stanjeTutorijala = 21;
        stanjeRuka = -1;
        stanjeBlokeri2D = -1;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void ZatvorioEarlyBirdDijalogTutorijal()
    {
        stanjeTutorijala = 22;
        stanjeRuka = 16;
        stanjeBlokeri2D = 14;
        stanjeBlokeri3D = 0;
        PodesiStanja();

        if (GameObject.Find("AchCounter") != null)
        {
            // Reports a completed task to an AchCounter object, if one exists in the scene.
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(-1, 1, 1);
        }

    }

    public void OtvorioMisijeTutorijal()
    {
        stanjeTutorijala = 23;
        stanjeRuka = 17;
        stanjeBlokeri2D = 15;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void UzeoDijamanteTutorijal()
    {
        stanjeTutorijala = 24;
        stanjeRuka = 18;
        stanjeBlokeri2D = 16;
        stanjeBlokeri3D = 0;
        PodesiStanja();
    }

    public void ZatvorioMisijeTutorijal()
    {
        // Jumps straight to step 26.
        PokazujeNaMiniGamesTutorijal();

    }

    public void PokazujeNaMiniGamesTutorijal()
    {
        stanjeTutorijala = 26;
        stanjeRuka = 19;
        stanjeBlokeri2D = 0;
        stanjeBlokeri3D = 3;
        PodesiStanja();
        kontrolaProtoka.UpaliBubble(8);
    }

    public void ZavrsioMiniGamesTutorijal()
    {
        stanjeTutorijala = 27;
        stanjeRuka = -1;
        stanjeBlokeri2D = -1;
        stanjeBlokeri3D = -1;
        PodesiStanja();
        // Ends the tutorial: clears the flag, lowers two energies by 50 each and deactivates this
        // object, which also stops Update.
        tutorijalAktivan = false;
        energije.SmanjiEnergijuKrpelji(50);
        energije.SmanjiEnergijuBuve(50);
        gameObject.SetActive(false);

        
    }

    /// <summary>
    /// Activates only the element at each current index in the three arrays and deactivates the
    /// rest, so stanjeRuka 3 shows only rukeTutorijal[3]. An index beyond the array end hides that
    /// whole array.
    /// </summary>
    void PodesiStanja()
    {
         for (int i = 0; i < rukeTutorijal.Length; i++)
        {
             if (i == stanjeRuka)
             {
                 rukeTutorijal[i].SetActive(true);
             }
             else
             {
                 rukeTutorijal[i].SetActive(false);
             }
        }

         for (int i = 0; i < blokeri2D.Length; i++)
         {
             if (i == stanjeBlokeri2D)
             {
                 blokeri2D[i].SetActive(true);
             }
             else
             {
                 blokeri2D[i].SetActive(false);
             }
         }

         for (int i = 0; i < blokeri3D.Length; i++)
         {
             if (i == stanjeBlokeri3D)
             {
                 blokeri3D[i].SetActive(true);
             }
             else
             {
                 blokeri3D[i].SetActive(false);
             }
         }

    }

    void Update()
    {
       
        // Hands hide while the button is held and come back 0.5 s after release. Cancelling on
        // each press stops an earlier release's timer from showing them mid-press.
        if (Input.GetMouseButtonDown(0))
        {
            CancelInvoke("UpaliPravuRuku");


            UgasiSveRuke();
        }
        else if(Input.GetMouseButtonUp(0)){
            
            Invoke("UpaliPravuRuku", 0.5f);
        }
    }

    void UgasiSveRuke()
    {
        for (int i = 0; i < rukeTutorijal.Length; i++)
            
        {
            rukeTutorijal[i].SetActive(false);
        }
    }

    /// <summary>
    /// Restores only the hand for the current step; blockers are left alone because a press never
    /// hides them.
    /// </summary>
    void UpaliPravuRuku(){
        
         for (int i = 0; i < rukeTutorijal.Length; i++)
        {
             if (i == stanjeRuka)
             {
                 rukeTutorijal[i].SetActive(true);
             }
             else
             {
                 rukeTutorijal[i].SetActive(false);
             }
        }
        }
}
