/*
 * Runs a daily reward streak kept in PlayerPrefs: a saved timestamp, the current day index
 * kojiDanUsao, and per-day claim flags. PodesiDnevneNagrade at setup and OnApplicationPause on
 * resume call ProveriDnevniZadatak. From the hours since the saved time, it either advances the
 * day and shows the reward button, resets the streak, or seeds the first-run state. PokupiNagradu
 * then grants that day's spisakNagrada entry through DodajDnevnuNagradu, which hands coins,
 * diamonds, room items and food to the other controllers and saves the rooms. After the card
 * screen, PodesiSlajderKadZavrsisSaKartama redraws the day slider and flags item cards, and
 * finishing day 29 stops all later checks.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Text;
using System.Security.Cryptography;
using Malee;


public class KontrolaDnevnihNagrada : MonoBehaviour
{
    public DecorDnevna dnevnaKontrola;
    public DecorKuhinja kuhinjaKontrola;
    public DecorKupatilo kupatiloKontrola;
    public DecorSpavaca spavacaKontrola;
    public DressCharacter dressKontrola;
    public CoinsKontroler kontrolaNovcica;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    //klice iz decoracije hrane-----------------------------
    public string[] KljuceviZaHrane;

    /// <summary>
    /// Three chest objects; PodesiGlavniKovcegZaDan shows exactly one of them, so indices 0 to 2
    /// must exist.
    /// </summary>
    public GameObject[] kovcezi;
    public Transform holderKarte;
    /// <summary>
    /// Child i of the slider is the button for day i and must carry a DugmeZadatak.
    /// </summary>
    public Transform slajder;

    /// <summary>
    /// Current streak day, loaded from the "kojiDanUsao" key, where -1 means no day is open yet. It
    /// also builds the per-day claim keys.
    /// </summary>
    private int kojiDanUsao;

    public GameObject DugmeNagrade;

    [Space(10f)]
    [Reorderable]
    [Header("-----------------------------------------")]
    [Space(10f)]
    public NagradeFinalno spisakNagrada;
    public DialyRewardEkran dilayRewardEkran;
    /// <summary>
    /// The resume check in OnApplicationPause is skipped until Start has run.
    /// </summary>
    private bool pauza;

    private void Start()
    {
        pauza = true;
    }

    /// <summary>
    /// The reward button is hidden first, so it reappears only if ProveriDnevniZadatak opens a day
    /// window.
    /// </summary>
    public void PodesiDnevneNagrade()
    {

        DugmeNagrade.SetActive(false);
        // Skipped once all rewards are done or while Konstante.aktivanModZaSalon is set.
        if (PlayerPrefs.HasKey("ZavrsioSaNagradama") == false && Konstante.aktivanModZaSalon == false)
        {
            ProveriDnevniZadatak();
        }
            
    }

    void OnEnable()
    {

    }

    public void PokupiNagradu()
    {
        // -1 means no day is open, so nothing is granted.
        if(kojiDanUsao < 0)
        {
            return;
        }
        // The per-day flag, for example "PokupioDnevnuNagradu3" for day 3, makes a second call for
        // the same day do nothing.
        if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + kojiDanUsao.ToString()) == false)
        {
            Debug.Log("Dobija Nagradu Za Dan " + kojiDanUsao);
            PlayerPrefs.SetString("PokupioDnevnuNagradu" + kojiDanUsao.ToString(), "sss");
            DodajDnevnuNagradu(kojiDanUsao);
            // Restarting the timer at claim time means the next day opens 24 to 48 hours after
            // this claim.
            SetujSadasnjeVreme();
        }
    }


    private void ProveriDnevniZadatak()
    {
        DateTime novoVreme = DateTime.Now;
        // The saved DateTime binary string defaults to the current time, so a missing key gives 0
        // hours and falls through to the first-run branch.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        TimeSpan razlika = novoVreme.Subtract(oldDate);
        // The cast truncates, so 47.9 hours counts as 47 and still lands in the window.
        int sati = (int)razlika.TotalHours;
        Debug.Log("Dnevne nagrade Razlika je:  " + sati);

        kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao",-1);

        // Whole hours 24 through 48 open a day; for example, 30 hours since the last claim
        // qualifies.
        if (sati >= 24 && sati <= 48)
        {
            // The day advances only if the current one was claimed; an unclaimed day is offered
            // again. On first run day -1 is pre-flagged, so the first window moves the day from -1
            // to 0.
            if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + kojiDanUsao.ToString()))
            {
                kojiDanUsao++;
                Debug.Log("kojiDanUsao: " + kojiDanUsao);
                PlayerPrefs.SetInt("kojiDanUsao", kojiDanUsao);
                // Cards left from the previous day's screen are removed before the new day is
                // shown.
                OcistiHolderSaKartama();
            }

            PodesiSlajder(kojiDanUsao,false);
            PodesiGlavniKovcegZaDan(kojiDanUsao);
            DugmeNagrade.SetActive(true);
            DugmeNagrade.GetComponent<Animator>().SetBool("treperiDugme", true);
        }
        else if(sati > 48)
        {
            // The streak resets to -1, all 30 claim and setup flags are cleared and the reward
            // button is hidden. The stored time is set to now, so the next reward needs another
            // 24 hours.
            int tempDay = -1;
            PlayerPrefs.SetInt("kojiDanUsao",tempDay);
            for(int i = 0; i < 30; i++)
            {
                PlayerPrefs.DeleteKey("PokupioDnevnuNagradu" + i.ToString());
                PlayerPrefs.DeleteKey("PodesioNagradu" + i.ToString());
            }
            // With samoReset true, every slider button is left at state 3.
            PodesiSlajder(kojiDanUsao,true);
            SetujSadasnjeVreme();
            DugmeNagrade.SetActive(false);

            Debug.Log("Proslo je 48 sati, Resetujem broj ulaza na :  " + PlayerPrefs.GetInt("kojiDanUsao", 0));
        }
        else if(PlayerPrefs.HasKey("PrviPutSetujVreme")==false)
        {
            int tempDan = -1;
            PlayerPrefs.SetString("PrviPutSetujVreme", "sss");
            PlayerPrefs.SetString("PokupioDnevnuNagradu" + tempDan.ToString(), "sss");
            SetujSadasnjeVreme();
        }
    }

     void SetujSadasnjeVreme()
    {
        // PlayerPrefs stores no long, so the DateTime.ToBinary value is saved as text and parsed
        // back with Convert.ToInt64.
        PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString());
    }

    /// <summary>
    /// Setting state 3 on every button gives the base look that PodesiSlajder then overwrites.
    /// </summary>
    private void ResetujSlajder()
    {
        for (int i = 0; i < slajder.childCount; i++)
        {
            slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje(3);
        }
    }

    /// <summary>
    /// Flags each Item card of the day with the key made of the kojiDan string plus imeKarte, the
    /// same key MaxBrojKarata counts. The only caller passes kojiDanUsao, so both lookups read the
    /// same entry.
    /// </summary>
    private void SetujDaJeItemDodat(int kojiDan)
    {

        for (int i = 0; i < spisakNagrada[kojiDan].sveKarte.Length; i++)
        {
            if (spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Item)
            {
                if (PlayerPrefs.HasKey(spisakNagrada[kojiDanUsao].kojiDan.ToString() + spisakNagrada[kojiDan].sveKarte[i].imeKarte.ToString()) == false)
                {
                    PlayerPrefs.SetString(spisakNagrada[kojiDan].kojiDan.ToString() + spisakNagrada[kojiDan].sveKarte[i].imeKarte.ToString(), "sss");
                }
                else
                {
                    // The first Item card that is already flagged ends the whole method, so later
                    // cards are not checked.
                    return;
                }
                
                
            }
        }
    }

    /// <summary>
    /// Called once the card screen ends. The button hides and a claimed current day now shows state
    /// 1. After day 29, the ZavrsioSaNagradama key stops every later check.
    /// </summary>
    public void PodesiSlajderKadZavrsisSaKartama()
    {
        DugmeNagrade.SetActive(false);
        PodesiSlajder(kojiDanUsao,false);
        SetujDaJeItemDodat(kojiDanUsao);
        if(kojiDanUsao == 29)
        {
            Debug.Log("Zavrsio SA NAGRADAMA");
            PlayerPrefs.SetString("ZavrsioSaNagradama", "sss");
        }
    }


    /// <summary>
    /// After a reset, claimed days get state 1, the open unclaimed day state 2 and the rest state
    /// 3; claimed is tested first. For example, day 2 with days 0 and 1 claimed gives 1, 1, 2, 3, 3
    /// and so on.
    /// </summary>
    private void PodesiSlajder(int kojiDan,bool samoReset)
    {
        ResetujSlajder();

        // A negative day or samoReset keeps every button at state 3.
        if(kojiDan < 0 || samoReset == true)
        {
            return;
        }
        for (int i = 0; i < slajder.childCount; i++)
        {
            if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + i.ToString()))
            {
                slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje(1);
            }
            else if (i == kojiDan)
            {
                slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje(2);
            }
            else
            {
                slajder.GetChild(i).GetComponent<DugmeZadatak>().SetujAktivnoStanje(3);
            }
        }

        
    }

    private void PodesiGlavniKovcegZaDan(int kojiDan)
    {
        // The fifth entry from the end gets the third chest; with 30 entries that is day 25.
        if(kojiDan == spisakNagrada.Length- 1 - 4)
        {
            kovcezi[0].SetActive(false);
            kovcezi[1].SetActive(false);
            kovcezi[2].SetActive(true);
            return;
        }

        // Day 0 is excluded because 0 % n is 0 for each n. For example, days 8 and 9 show the
        // second chest, and day 3 shows the first.
        if (kojiDan != 0 && (kojiDan % 4 == 0 || kojiDan % 9 == 0 || kojiDan % 14 == 0 || kojiDan % 19 == 0 || kojiDan % 24 == 0))
        {
            
            kovcezi[0].SetActive(false);
            kovcezi[1].SetActive(true);
            kovcezi[2].SetActive(false);
        }
        else
        {
            kovcezi[0].SetActive(true);
            kovcezi[1].SetActive(false);
            kovcezi[2].SetActive(false);
        }

    }

    private void OcistiHolderSaKartama()
    {
        for(int i = 0; i < holderKarte.childCount; i++)
        {
            // Unity's Destroy takes effect at frame end, so childCount stays fixed while the loop
            // indexes through the children.
            Destroy(holderKarte.GetChild(i).gameObject);
        }
        // The reward screen's state is reset along with the cards.
        dilayRewardEkran.ResetujStanja();
    }

    [Serializable]
    public class Nagrade
    {
        /// <summary>
        /// Text prefix for item-card flag keys, joined with imeKarte.
        /// </summary>
        public string kojiDan;
        public Karta[] sveKarte;
    }

    [Serializable]
    public class NagradeFinalno : ReorderableArray<Nagrade>
    {

    }

    [Serializable] public class kartaElement : ReorderableArray<Karta> { }

    /// <summary>
    /// Order matches codes 0 to 3 written by VratiElementeDnevnihZadataka.
    /// </summary>
    public enum TipKarte { Novcic, Dijmanat, Item, Hrana}
    public enum Karte { NOVCIC, DIAMOND, ITEM, HRANA }
    /// <summary>
    /// Chooses which room controller receives SetItemsUnlocked.
    /// </summary>
    public enum Soba { dnevna, kuhinja, kupatilo, spavaca, dressup}
    /// <summary>
    /// Order matches KljuceviZaHrane indices 0 to 5 used in DodajDnevnuNagradu.
    /// </summary>
    public enum TipHrane { Drinks, FastFood, Fruits, Meals, Sweets, Veggies  }

    [Serializable]
    public class Karta
    {
        public string imeKarte;
        [Header("-----------------------------------------")]

        public TipKarte tipKarte;

        [Header("-----------------------------------------")]

        public int brojNovcica;
        public int brojDijamanta;

        [Space(2f)]

        [Space(2f)]
        [Header("-----------------------------------------")]

        public Items[] itemi;

        [Space(2f)]

        [Header("-----------------------------------------")]

        [Space(2f)]

        public TipoviHrane hrane;

    }
    [Serializable]
    public class Items
    {
        public Soba kojaSoba;

        /// <summary>
        /// Category and item numbers are passed straight to the chosen room's SetItemsUnlocked.
        /// </summary>
        public int brojKategorijeItema;
        public int brojItema;
        /// <summary>
        /// Only the icon of itemi[0] is read for display.
        /// </summary>
        public int ikonicaItemi;

    }
    [Serializable]
    public class TipoviHrane
    {
        public TipHrane kojaHrana;

        /// <summary>
        /// Slot in the category's 8-entry count array, so it must be 0 to 7; kolicinaHrane is added
        /// there.
        /// </summary>
        public int redBrojHrane;

        public int kolicinaHrane;
        public int ikonicaHrana;
    }

    /// <summary>
    /// Calls SetOnEnd on all five room and dress controllers after rewards are granted.
    /// </summary>
    private void ZapamtiSveIteme()
    {
        dnevnaKontrola.SetOnEnd();
        kuhinjaKontrola.SetOnEnd();
        kupatiloKontrola.SetOnEnd();
        spavacaKontrola.SetOnEnd();
        dressKontrola.SetOnEnd();

    }


    /// <summary>
    /// Each card adds coins or diamonds, unlocks items per room, or adds food.
    /// </summary>
    private void DodajDnevnuNagradu(int kojiDan)
    {
        for (int i = 0; i < spisakNagrada[kojiDan].sveKarte.Length; i++)
        {
            if(spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Novcic)
            {
                kontrolaNovcica.PovecajBrojKoina(spisakNagrada[kojiDan].sveKarte[i].brojNovcica);
            }
            else if(spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Dijmanat)
            {
                kontrolaNovcica.PovecajBrojDijamanata(spisakNagrada[kojiDan].sveKarte[i].brojDijamanta);
            }
            else if(spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Item)
            {
                
                for (int k = 0; k < spisakNagrada[kojiDan].sveKarte[i].itemi.Length; k++)
                {
                    
                    if(spisakNagrada[kojiDan].sveKarte[i].itemi[k].kojaSoba == Soba.dnevna)
                    {
                        dnevnaKontrola.SetItemsUnlocked(spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojKategorijeItema, spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojItema);

                    }
                    else if(spisakNagrada[kojiDan].sveKarte[i].itemi[k].kojaSoba == Soba.kuhinja)
                    {
                        kuhinjaKontrola.SetItemsUnlocked(spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojKategorijeItema, spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojItema);

                    }
                    else if (spisakNagrada[kojiDan].sveKarte[i].itemi[k].kojaSoba == Soba.kupatilo)
                    {
                        kupatiloKontrola.SetItemsUnlocked(spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojKategorijeItema, spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojItema);

                    }
                    else if (spisakNagrada[kojiDan].sveKarte[i].itemi[k].kojaSoba == Soba.spavaca)
                    {
                        spavacaKontrola.SetItemsUnlocked(spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojKategorijeItema, spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojItema);

                    }
                    else if (spisakNagrada[kojiDan].sveKarte[i].itemi[k].kojaSoba == Soba.dressup)
                    {
                        dressKontrola.SetItemsUnlocked(spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojKategorijeItema, spisakNagrada[kojiDan].sveKarte[i].itemi[k].brojItema);

                    }
                }
                
            }
            else if(spisakNagrada[kojiDan].sveKarte[i].tipKarte == TipKarte.Hrana)
            {
                
                // The array is replaced by the stored counts (zeros when none exist), one slot is
                // raised and the array is written back. For example, redBrojHrane 2 and
                // kolicinaHrane 3 turn [0,1,0,...] into [0,1,3,...].
                int[] temp = new int[8];
                if(spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Drinks)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[0],0,8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[0], temp);
                }
                else if(spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.FastFood)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[1], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[1], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Fruits)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[2], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[2], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Meals)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[3], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[3], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Sweets)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[4], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[4], temp);
                }
                else if (spisakNagrada[kojiDan].sveKarte[i].hrane.kojaHrana == TipHrane.Veggies)
                {
                    temp = PlayerPrefsX.GetIntArray(KljuceviZaHrane[5], 0, 8);
                    temp[spisakNagrada[kojiDan].sveKarte[i].hrane.redBrojHrane] += spisakNagrada[kojiDan].sveKarte[i].hrane.kolicinaHrane;
                    PlayerPrefsX.SetIntArray(KljuceviZaHrane[5], temp);
                }
            }
        }
        
        // Runs once after all cards, not once per card.
        ZapamtiSveIteme();
    }


    /// <summary>
    /// Grants an entry by index without setting a claim flag or touching the timer.
    /// </summary>
    public void DodajNagraduIzShopa(int kojiIndex)
    {
        DodajDnevnuNagradu(kojiIndex);
    }

    
    private bool ProveriDaliTrebaDaIzadjeDnevnaNagrda()
    {
        DateTime novoVreme = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);
        TimeSpan razlika = novoVreme.Subtract(oldDate);
        int sati = (int)razlika.TotalSeconds;
        if (sati >= 24 && sati <= 48)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void OnApplicationPause(bool paused)
    {
       
        if (pauza)
        {
            // On resume the check reruns, so a day that opened in the background shows without a
            // restart.
            if (paused==false)
            {
                if (PlayerPrefs.HasKey("ZavrsioSaNagradama") == false && Konstante.aktivanModZaSalon==false)
                {
                    ProveriDnevniZadatak();
                }
            }
        }      
    }

    /// <summary>
    /// Turns one card into display data: code 0 to 3 plus a coin or diamond amount, or an icon
    /// index. brojKarata is left at 0.
    /// </summary>
    public ElementiDnevihZadataka VratiElementeDnevnihZadataka(int kojiDan, int kojaKarta)
    {
        ElementiDnevihZadataka elementi = new ElementiDnevihZadataka();

        if(spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Novcic)
        {
            elementi.tipKarte = 0;
            elementi.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojNovcica;
        }
        else if(spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Dijmanat)
        {
            elementi.tipKarte = 1;
            elementi.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojDijamanta;
        }
        else if(spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Item)
        {
            elementi.tipKarte = 2;
            elementi.ikonicaItema = spisakNagrada[kojiDan].sveKarte[kojaKarta].itemi[0].ikonicaItemi;
        }
        else if(spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Hrana)
        {
            elementi.tipKarte = 3;
            elementi.ikonicaHrana = spisakNagrada[kojiDan].sveKarte[kojaKarta].hrane.ikonicaHrana;
        }

        return elementi;
    }

    /// <summary>
    /// Counts cards whose flag key is absent; for example, 4 cards with one Item card flagged gives
    /// 3.
    /// </summary>
    public int MaxBrojKarata(int kojiDan)
    {
        int temp = 0;
        for (int i = 0; i < spisakNagrada[kojiDan].sveKarte.Length; i++)
        {
            if (PlayerPrefs.HasKey(spisakNagrada[kojiDan].kojiDan.ToString() + spisakNagrada[kojiDan].sveKarte[i].imeKarte.ToString()) == false)
            {
                temp ++;
            }
            else
            {
                continue;
            }
        }

        return temp;
    }
}

/// <summary>
/// Plain holder for one card's display data, filled by VratiElementeDnevnihZadataka.
/// </summary>
public class ElementiDnevihZadataka
{
    public int brojKarata;
    public int tipKarte;
    public int dobitak;
    public int ikonicaHrana;
    public int ikonicaItema;
}
