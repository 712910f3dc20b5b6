/*
 * Keeps the coin and diamond totals in the static Konstante fields, stores them in PlayerPrefs
 * under "brojKoina" and "brojDijamanata", and shows them on every TextMesh in two arrays. Start
 * loads the totals and draws them. The add, spend and check methods change only the totals. Update
 * then moves a separate displayed value one step at a time toward each total, so the text counts
 * up or down instead of jumping. On resume, OnApplicationPause reloads both totals from
 * PlayerPrefs and snaps the display to them.
 */
using UnityEngine;

public class CoinsKontroler : MonoBehaviour
{

    /// <summary>
    /// Displayed values; they trail Konstante.brojKoina and Konstante.brojDijamanata until Update
    /// catches them up.
    /// </summary>
    private int trenutnoPrikazanBrojKoina;
    private int trenutnoPrikazanBrojDijamanta;
    public TextMesh[] coinsTexts;
    public TextMesh[] diamantsTexts;


    /// <summary>
    /// Set only at the end of Start, so a pause callback that arrives before Start has loaded and
    /// drawn the totals does nothing.
    /// </summary>
    private bool pauza = false;
    /// <summary>
    /// Time.time of the last display step for each currency; Update takes a step only when more
    /// than 0.01 s have passed since then.
    /// </summary>
    private float korakKoini;
    private float korakDijamanti;
    // Use this for initialization
    void Start()
    {
       
        // A missing key yields 1, so a first run starts with one coin and one diamond.
        Konstante.brojKoina = PlayerPrefs.GetInt("brojKoina", 1);
        Konstante.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 1);

        // The display starts equal to the totals, so Update has nothing to animate until a total
        // changes.
        trenutnoPrikazanBrojKoina = Konstante.brojKoina;
        trenutnoPrikazanBrojDijamanta = Konstante.brojDijamanata;
        
        for (int i = 0; i < coinsTexts.Length; i++)
        {
            if (coinsTexts[i] != null)
            {
                coinsTexts[i].text = trenutnoPrikazanBrojKoina + "";
            
            }
            else
            {
                Debug.Log("Nije prevucen neki tekst koini");
            }
        }

        for (int i = 0; i < diamantsTexts.Length; i++)
        {
            if (diamantsTexts[i] != null)
            {
                diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta + "";
            }
            else
            {
                Debug.Log("Nije prevucen neki tekst dijamnti");
            }
        }

        // From here on, resume events may reload the totals.
        pauza = true;
    }

    void OnDisable()
    {
        // Writes the totals without calling PlayerPrefs.Save.
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
        

    }
    public void PovecajBrojKoina(int noCoins)
    {
        Konstante.brojKoina = Konstante.brojKoina + noCoins;
        // Caps the total at 99999999, eight digits, before it is stored and saved.
        if (Konstante.brojKoina > 99999999)
            Konstante.brojKoina = 99999999;
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
        PlayerPrefs.Save();
        
    }

    public void PovecajBrojDijamanata(int noDiamants)
    {
        Konstante.brojDijamanata = Konstante.brojDijamanata + noDiamants;
        if (Konstante.brojDijamanata > 99999999)
            Konstante.brojDijamanata = 99999999;
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
        PlayerPrefs.Save();
       
    }

    public void SmanjiBrojKoina(int broj)
    {
        // Subtracts without comparing to the total and without PlayerPrefs.Save, unlike the
        // Proveri methods and the Povecaj methods.
        Konstante.brojKoina = Konstante.brojKoina - broj;
        PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
    }

    public void SmanjiBrojDijamanata(int broj)
    {
        Konstante.brojDijamanata = Konstante.brojDijamanata - broj;
        PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
    }


    public bool ProveriDaLiImaDovoljnoKoina(int broj)
    {
        // Spends only when the total covers the cost, so a cost equal to the total is allowed: a
        // cost of 50 with 50 coins leaves 0 and returns true. On false nothing changes.
        if (broj <= Konstante.brojKoina)
        {
            Konstante.brojKoina = Konstante.brojKoina - broj;
            PlayerPrefs.SetInt("brojKoina", Konstante.brojKoina);
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool ProveriDaLiImaDovoljnoDijamanata(int broj)
    {

        if (broj <= Konstante.brojDijamanata)
        {
            Konstante.brojDijamanata = Konstante.brojDijamanata - broj;
            PlayerPrefs.SetInt("brojDijamanata", Konstante.brojDijamanata);
            return true;
        }
        else
        {
            return false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Koji je broj manji!!!!!!!      KOINI
        if (trenutnoPrikazanBrojKoina < Konstante.brojKoina && Time.time - korakKoini > .01f)
        {   korakKoini = Time.time;
            // The step size depends on the gap. For 0 shown and 1234 held: 400, then 800 (gap over
            // 500 both times), then +10 until the gap is 100, +5 until it is 10, then +1. No step
            // ever passes the total, so the display ends exactly on it.
            if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 500)
            {
                trenutnoPrikazanBrojKoina += 400;
            }
            else if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 100)
            {
                trenutnoPrikazanBrojKoina += 10;
            }
            else if (Konstante.brojKoina - trenutnoPrikazanBrojKoina > 10)
            {
                trenutnoPrikazanBrojKoina += 5;
            }
            else
            {
                trenutnoPrikazanBrojKoina += 1;
            }
            for (int i = 0; i < coinsTexts.Length; i++)
            {
                coinsTexts[i].text = trenutnoPrikazanBrojKoina + "";
            }
        }
        else if (trenutnoPrikazanBrojKoina > Konstante.brojKoina && Time.time - korakKoini > .01f)
        {   korakKoini = Time.time;
            // Counting down uses -50 for gaps over 500, so a large spend animates much more slowly
            // than a large gain. This step also never passes the total.
            if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 500)
            {
                trenutnoPrikazanBrojKoina -= 50;
            }
            else if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 100)
            {
                trenutnoPrikazanBrojKoina -= 10;
            }
            else if (trenutnoPrikazanBrojKoina - Konstante.brojKoina > 10)
            {
                trenutnoPrikazanBrojKoina -= 5;
            }
            else
            {
                trenutnoPrikazanBrojKoina -= 1;
            }
            for (int i = 0; i < coinsTexts.Length; i++)
            {
                coinsTexts[i].text = trenutnoPrikazanBrojKoina + "";
            }
        }

        //Koji je broj manji!!!!!!!              DIJAMANTI
        if (trenutnoPrikazanBrojDijamanta < Konstante.brojDijamanata && Time.time - korakDijamanti > .01f)
        {   korakDijamanti = Time.time;
            // Same stepping as for coins, applied to the diamond total with its own timer.
            if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 500)
            {
                trenutnoPrikazanBrojDijamanta += 400;
            }
            else if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 100)
            {
                trenutnoPrikazanBrojDijamanta += 10;
            }
            else if (Konstante.brojDijamanata - trenutnoPrikazanBrojDijamanta > 10)
            {
                trenutnoPrikazanBrojDijamanta += 5;
            }
            else
            {
                trenutnoPrikazanBrojDijamanta += 1;
            }
            for (int i = 0; i < diamantsTexts.Length; i++)
            {
                diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta + "";
            }
        }
        else if (trenutnoPrikazanBrojDijamanta > Konstante.brojDijamanata && Time.time - korakDijamanti> .01f)
        {

            korakDijamanti = Time.time;
            // Diamonds count down with the same step sizes as coins.
            if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 500)
            {
                trenutnoPrikazanBrojDijamanta -= 50;
            }
            else if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 100)
            {
                trenutnoPrikazanBrojDijamanta -= 10;
            }
            else if (trenutnoPrikazanBrojDijamanta - Konstante.brojDijamanata > 10)
            {
                trenutnoPrikazanBrojDijamanta -= 5;
            }
            else
            {
                trenutnoPrikazanBrojDijamanta -= 1;
            }
            for (int i = 0; i < diamantsTexts.Length; i++)
            {
                diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta + "";
            }
        }
    }


    // Sent by callers that wrote the totals to PlayerPrefs themselves (the newsletter's +200).
    void OsveziBrojKoina()
    {
        // Runs the resume path directly, so totals written elsewhere to PlayerPrefs are reloaded
        // and shown at once, with no animation.
        OnApplicationPause(false);
    }

    void OnApplicationPause(bool paused)
    {
        // On a pause (paused true), nothing happens. The totals are only read back when the game
        // resumes.
        if (pauza)
        {
            if (!paused)
            {
                // Reloading from PlayerPrefs drops any change to Konstante that was not written to
                // PlayerPrefs. Setting the displayed values equal to the totals stops any counting
                // animation.
                Konstante.brojKoina = PlayerPrefs.GetInt("brojKoina", 1);
                trenutnoPrikazanBrojKoina = Konstante.brojKoina;

                Konstante.brojDijamanata = PlayerPrefs.GetInt("brojDijamanata", 1);
                trenutnoPrikazanBrojDijamanta = Konstante.brojDijamanata;
                 

                for (int i = 0; i < coinsTexts.Length; i++)
                {
                    if (coinsTexts[i] != null)
                    {
                        coinsTexts[i].text = trenutnoPrikazanBrojKoina + "";
                    }
                    else
                    {
                        Debug.Log("Nije prevucen neki tekst koini");
                    }
                }

                for (int i = 0; i < diamantsTexts.Length; i++)
                {
                    if (diamantsTexts[i] != null)
                    {
                        diamantsTexts[i].text = trenutnoPrikazanBrojDijamanta + "";
                    }
                    else
                    {
                        Debug.Log("Nije prevucen neki tekst dijamanti");
                    }
                }
        }
            }

       
    }
}
