/*
 * Runs the end-of-round screen for this mini game. When the object is enabled, it marks a mini
 * game as played, may request an ad on every second end, and logs the end through the Komunikacija
 * object. It then saves the best score, adds the round's coins to the stored total, and passes the
 * best score to the Komunikacija object for the leaderboard. While active, Update raycasts from
 * HudCamera on mouse press and release, animates the pressed button, and treats a release over the
 * same object as a click. Escape either goes to the Komunikacija object or shows the loader.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class KrajIgreEkran : MonoBehaviour
{
    public Camera HudCamera;
    private string rez2dKamera;
    public int KojaIgrica;
    public string reklameParametar;
    /// <summary>
    /// Set in OnEnable and cleared 0.3 seconds later by OdblokirajKlik; only the restart button
    /// checks it, so restart does nothing during that window.
    /// </summary>
    private bool blokirajKLik = false;
    public TextMesh lastScoreTXT;
    public TextMesh highScoreTXT;
    public TextMesh CoinsScoreTXT;
    
    public kontrolaZvukaMajmuni pustiZvuk;
    /// <summary>
    /// Name of the object under the last press, kept so the release resets that same button's
    /// animation even if the pointer has moved.
    /// </summary>
    private string pom = string.Empty;

    public GameObject loader;

    #region BlokirajKlik

    private IEnumerator OdblokirajKlik()
    {
        yield return new WaitForSeconds(0.3f);
        blokirajKLik = false;
    }

    #endregion

    #region UpaliPozadinsku

    // prebacuje zvuk 0 na podrazumevani ton i jacinu
    private IEnumerator UpaliPozadinsku() 
	{
	    yield return new WaitForSeconds(0.5f);
	    if(pustiZvuk != null)
	    {
		    pustiZvuk.Zvuci[0].GetComponent<AudioSource> ().pitch = 1.0f;
	    }
	    if(pustiZvuk != null)
	    {
		    pustiZvuk.Zvuci[0].GetComponent<AudioSource> ().volume = 1.0f;
	    }
    }

    #endregion

    void OnEnable()
    {
        // Boolean koji kazuje da je odigran bar jedan Mini-Game
        Konstante.odigraoMiniIgricu = true;
        Konstante.brojacPartijaMiniGames++;

        // Stays true until OnDisable; Update's Escape branch opens the loader only while it is
        // set.
        kontrolaMajmuni.krajIgre = true;

        //Prikazi Reklame
        Reklame();

        //salji flurry event o kraju igre
        if (GameObject.Find ("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KrajMiniIgre_" + Application.loadedLevelName.ToString());
        }
     
        // Blokiraj klik
        blokirajKLik = true;
        StartCoroutine(OdblokirajKlik());

        // HighScore
        int sacuvaniScore = PlayerPrefs.GetInt("ScoreMajmuni", 0);
        int poslednjiScore = kontrolaMajmuni.scoreBroj;
        if (poslednjiScore > sacuvaniScore)
        {
            sacuvaniScore = poslednjiScore;
            PlayerPrefs.SetInt("ScoreMajmuni", sacuvaniScore);
        }

        lastScoreTXT.text = poslednjiScore.ToString() + "PT";
        highScoreTXT.text = sacuvaniScore.ToString() + "PT";


        //Coins
        CoinsScoreTXT.text = kontrolaMajmuni.coinsBroj.ToString();
        // Adds this round's coins to the saved total, which counts as 0 when the key is absent;
        // the label above shows only this round's coins.
        int sacuvaniCoins = PlayerPrefs.GetInt("brojKoina");
        int poslednjiCoins = sacuvaniCoins + kontrolaMajmuni.coinsBroj;
        PlayerPrefs.SetInt("brojKoina", poslednjiCoins);
        
        //LeaderBoard Postavi Score I KojaIgrica
        int leadScore = sacuvaniScore;
        if (GameObject.Find ("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ScoreZaMajmune", leadScore);
        }

        Konstante.pustioVideoMiniIgre = false;     // bool da se moze pustiti reklamni video jednom u toku igranja minigame-a
    }

    void OnDisable()
    {
        kontrolaMajmuni.krajIgre = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Remember what was under the pointer at press; the release branch compares against
            // it.
            rez2dKamera = RaycastFunct(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2 = RaycastFunct(Input.mousePosition);
            // A click counts only when press and release hit the same object name; two misses give
            // two empty strings, which match no button below.
            if (rez2dKamera == rez2)
            {
                KlikNaObjekat(rez2);

            }
            // Always releases the button stored at press, whatever is under the pointer now.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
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
                // Escape opens the loader only while the round is marked over.
                if (kontrolaMajmuni.krajIgre)
                {
                    loader.SetActive(true);
                }
            }
        }
    }

    private void KlikNaObjekat(string imeObjekta)
    {
        if (imeObjekta == "RestartDugme")
        {
            if (!blokirajKLik)
            {
                // Pusti zvuk klika dugmeta
                if (pustiZvuk != null)
                    pustiZvuk.PustiZvuk(1);

                kontrolaMajmuni.restart = true; // posle ucitavanja igra krece odmah
                // Reloads the current level; kontrolaEkrana reads restart in its Start, clears it
                // and opens screen 3 directly instead of screen 0.
                Application.LoadLevel(Application.loadedLevel);
            }
        }
        else if (imeObjekta == "QuitDugme")
        {
            // Pusti zvuk klika dugmeta
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(1);
            
            loader.SetActive(true);
        }
        else if (imeObjekta == "LeaderboardDugme")
        {
            // Pusti zvuk klika dugmeta
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(1);

            if (GameObject.Find ("Komunikacija") != null) 
            {
                GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriLeaderBoard (KojaIgrica);
            }
        }
        else if (imeObjekta == "DoubleCoinsDugme")
        {
            // Pusti zvuk klika dugmeta
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(1);

            if (GameObject.Find ("Komunikacija") != null) 
            {
                GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().InAppKupovina("DoubleCoins"); //poziv iz Komunikacija skripte
            }
        }
    }

    #region ReklameFunkcije Pozivaju se iz funkcije Reklama()
    
    //Funkcija koja poziva reklame
    void Reklame()
    {
        // The end counter lives in KrajIgrice, so it keeps counting across rounds; an ad is
        // requested on every even count, such as the 2nd and 4th, unless
        // Konstante.pustioVideoMiniIgre is set. OnEnable clears that flag only after this check
        // has read it.
        KrajIgrice.BrojSmrti ++;
        if (KrajIgrice.BrojSmrti % 2 == 0)
        {
            if (!Konstante.pustioVideoMiniIgre) 
            {
                StartCoroutine("PustiReklame");
            }
        }
    }

    // Pusti Video reklmu
    private IEnumerator PustiReklame()
    {
        yield return new WaitForSeconds(0.01f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice" + Application.loadedLevelName.ToString());
        }
    }
    #endregion

    // Animacija dugmeta - kada se pritisne dugme uradi malo skaliranje na dole
    private void AnimacijaDugmeta(string arg, int on)
    {
        // 0 marks a press: the name is stored in pom and dugmePritisnuto is set; any other value
        // clears the flag on the stored object.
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

    // Ovo proverava preko raycast-a na sta se kliknulo (u ovom slucaju je kada se pritisne dugme)
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;

        // Returns the name of the first 3D collider hit within 30 units along the ray from
        // HudCamera through the pointer, or an empty string on a miss.
        ray = HudCamera.ScreenPointToRay(tach + new Vector3(0, 0, 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            // Ima koliziju
            return hit.transform.name;
        }
        return string.Empty;
    }
}
