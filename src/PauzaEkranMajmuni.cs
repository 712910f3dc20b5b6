using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PauzaEkranMajmuni : MonoBehaviour
{
    #region public Fields
    public Camera HudCamera;
    private string rez2dKamera;
    public kontrolaEkrana upaliEkran;
    public kontrolaZvukaMajmuni zvuci;
    public GameObject shakeEfekat;
    public GameObject Loader;
    #endregion
    #region Private Fields
    private string pom = string.Empty;
    #endregion

    #region InutFunctions

    void Awake()
    {
    }

    void OnDisable()
    {
    }

    #endregion

    #region Mimikrija Enable i Disable
    /// <summary>
    /// Pausing stops the looping sound and the bomb sound (7), and hides the shake effect;
    /// UgasiPauzu restores all three.
    /// </summary>
    void OnEnable()
    {
        shakeEfekat.SetActive(false);
        if(zvuci != null)
		{
        	zvuci.PuzirajLoop(0); // Ako je bilo koji zvuk bio u Loop-u, ugasi ga.
		}
        if(zvuci != null)
		{
        	zvuci.ZaustaviZvuk(7); // Ugasi zvuk bombe ako se videlo da je aktivna
		}
        kontrolaMajmuni.pauza = true;
    }

    // Nastavak igre iz pauze
    private void UgasiPauzu()
    {
        kontrolaMajmuni.pauza = false;
        if(zvuci != null)
		{
		    zvuci.PustiLoop(0); // ponovo pusti zvuk u petlji
		}
        // The bomb sound and shake come back only if the bomb is still active, so resuming does
        // not replay them after it has ended.
        if (kontrolaMajmuni.aktivnaBomba)
        {
            if(zvuci != null)
			{
			    zvuci.PustiZvuk(7); // Pusti zvuk bombe ako je aktivna
		    }
        }
        // Screen 3 is activated and every other screen is turned off by UpaliEkran, which also
        // hides this pause screen.
        upaliEkran.UpaliEkran(3);

        if (kontrolaMajmuni.aktivnaBomba)
        {
            shakeEfekat.SetActive(true);
        }
    }

    #endregion
    
    #region Update/Input


    void Update()
    {
        #region Hendluj Enter i Esc tastere da se ugasi pauzu
        // Ovo je ukoliko hoce da teraju back dugme sa ostrva, da bi se omogucio back button u stvari
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Konstante.Chartboost == true)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                UgasiPauzu();
            }
        }
        #endregion

        #region UIDugmad
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2 = RaycastFunct(Input.mousePosition);
            if (rez2dKamera == rez2)
            {
                KlikNaObjekat(rez2);

            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
        #endregion
    }
    #endregion

    #region KlikNaObjekat

    private void KlikNaObjekat(string imeObjekta)
    {
        if (imeObjekta == "ExitDugme")
        {
            if(zvuci != null)
			{
				    zvuci.PustiZvuk(1);
		    }

            Loader.SetActive(true);
        }
        else if (imeObjekta == "ResumeDugme1")
        {
            if(zvuci != null)
			{
				    zvuci.PustiZvuk(1);
		    }
            UgasiPauzu();
        }
        // This is a new if, not an else if, so the names checked above are also compared here;
        // only one name can match.
        if (imeObjekta == "RestartDugme")
        {
            // Pusti zvuk klika dugmeta
			if(zvuci != null)
			{
				    zvuci.PustiZvuk(1);
		    }
			// The static restart flag survives the level reload; kontrolaEkrana.Start reads it to
			// skip the start screen.
			kontrolaMajmuni.restart = true; // posle ucitavanja igra krece odmah
			Application.LoadLevel(Application.loadedLevel);
        }
        else if (imeObjekta == "SoundOnOffDugme")
        {
            // Ukljuci/iskljuci zvuk
            if (MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null) 
            {
                MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
            }

            if(zvuci != null)
            {
                zvuci.PustiZvuk(1);
            }
        }
    }
    #endregion

    #region SetovanjeAnimacija
    // Animacija dugmeta - kada se pritisne dugme uradi malo skaliranje na dole
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    #endregion

    #region RaycastFunct
    // Ovo proverava preko raycast-a na sta se kliknulo (u ovom slucaju je kada se pritisne dugme)
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;

        // The 4.71 z offset is the depth of the screen point for the ray; hits are limited to 30
        // units.
        ray = HudCamera.ScreenPointToRay(tach + new Vector3(0, 0, 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            // Ima koliziju
            return hit.transform.name;
        }
        // nema kolizije
        return string.Empty;
    }
    #endregion
}
