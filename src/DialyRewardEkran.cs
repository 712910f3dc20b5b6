/*
 * Runs the daily reward screen, where each press of the claim button deals one reward card for the
 * day stored in PlayerPrefs under kojiDanUsao. OnEnable fits the scroll view, resets the counters
 * and starts the hint hand and the looping sound. Update turns raycast clicks into KlikNa2DObjekat
 * calls. A claim locks further clicks, then InstancirajPodesiKartu swaps the shown card for a new
 * one, set up by PodesiKartu, and unlocks them. When brojacKarti reaches the day's MaxBrojKarata,
 * UnistiZadnjiKartu removes the last card and shows the bubble. Escape and the close button leave
 * only once no card is left on screen after a first claim, or when no day is stored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DialyRewardEkran : MonoBehaviour {
    //UI elementi
    public ScrollRect rectScroll;

    /// <summary>
    /// Stays true until the first claim of this visit, which collects the reward and plays the
    /// chest's opening animation instead of the repeat trigger.
    /// </summary>
    private bool prviPut=true;

    //Kamera
    public Camera HudCamera;
    private string rez2dKamera;

    //Reference ka ostalim skriptama
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaDnevnihNagrada kontrolaNagrada;

    public TextMesh[] brojKarata;

    public GameObject[] holderKartoniKarte;

    public GameObject rukaHolder;

    /// <summary>
    /// Set on each claim; only the end of InstancirajPodesiKartu or ResetujStanja clears it, so
    /// claims taken on an early-return path stay blocked until the next reset.
    /// </summary>
    private bool blokirajKlik;

    /// <summary>
    /// Number of cards dealt so far this visit; PodesiKartu reads it before InstancirajPodesiKartu
    /// adds one.
    /// </summary>
    private int brojacKarti=0;

    private string pom = string.Empty;

    public GameObject bubble;

    private Animator anim;
    public Transform animatorHolder;

    public Transform holderKarte;

    private bool pauza;

    void OnEnable()
    {
        // The scroll view width grows linearly with the aspect ratio; for a 4:3 screen it is
        // 636.47644 × 1.3333 − 6.5136433 ≈ 842.1.
        float aspekt = (float)Screen.width / (float)Screen.height;
        float newSizeTransfomZaU4_3 = 636.47644f * aspekt - 6.5136433f;
        ((RectTransform)rectScroll.GetComponent<RectTransform>()).sizeDelta = new Vector2(newSizeTransfomZaU4_3, ((RectTransform)rectScroll.GetComponent<RectTransform>()).sizeDelta.y);
            
        int kojiDan=PlayerPrefs.GetInt("kojiDanUsao",-1);//-1 NE SME BITI

        // Days up to 4 keep the list at its start; later days shift it 135 per day, so day 6 gives
        // (6 − 4) × −135 = −270.
        int ostavljamFiksnoduzinuScroller = kojiDan-4;
        if (ostavljamFiksnoduzinuScroller<=0)
        {
            ostavljamFiksnoduzinuScroller=0;
        }
        float udaljenostPomeraj=ostavljamFiksnoduzinuScroller * -135.0f;
        ((RectTransform)rectScroll.content.GetComponent<RectTransform>()).localPosition = new Vector3(udaljenostPomeraj, ((RectTransform)rectScroll.GetComponent<RectTransform>()).localPosition.y, ((RectTransform)rectScroll.GetComponent<RectTransform>()).localPosition.z);

        // The first active child among the first three of animatorHolder supplies the chest
        // Animator; if none is active, anim keeps its earlier value.
        for (int i = 0; i < 3; i++)
        {
            if (animatorHolder.GetChild(i).gameObject.activeInHierarchy)
            {
                anim=animatorHolder.GetChild(i).GetChild(0).GetComponent<Animator>();
                break;
            }
        }
        ResetujStanja();

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UpaliBaner();
        }

        // The hint hand appears after 2 seconds unless a claim or a later call stops it first.
        UpaliEkranTut(2);

        kojiZvuk.PustiLoop(83);

        // The logged event name carries the day number, e.g. DialyBonusDan3, or DialyBonusDan-1
        // when no day is stored.
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "DialyBonusDan" + kojiDan);
    }
    void OnDisable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UgasiBaner();
        }

        for (int i = 0; i < holderKarte.childCount; i++)
        {
            Destroy(holderKarte.GetChild(0).gameObject);
        }
    }

    private IEnumerator UpaliRukaTut(float time)
    {
        yield return new WaitForSeconds(time);
        rukaHolder.SetActive(true);

    }
    /// <summary>
    /// Hides the hand and restarts its timer, so repeated calls never stack up and only the last
    /// delay counts.
    /// </summary>
    private void UpaliEkranTut(float time)
    {
        UgasiRukuTut();

        // The coroutine is started by name so that StopCoroutine("UpaliRukaTut") in UgasiRukuTut
        // can cancel it.
        StartCoroutine("UpaliRukaTut", time);
    }
    private void UgasiRukuTut()
    {
        StopCoroutine("UpaliRukaTut");
        rukaHolder.SetActive(false);
    }

    /// <summary>
    /// Puts the screen back to its state before any claim: counter at zero, first-claim flag on,
    /// clicks open, bubble hidden and chest animation closed.
    /// </summary>
    public void ResetujStanja()
    {
        PodesiBrojKarata();
        bubble.SetActive(false);
        brojacKarti=0;
        prviPut=true;
        blokirajKlik=false;
        if (anim!=null)
        {
            anim.SetBool("OtvoriKovcegPrviPut", false);
        }
    }

	// Use this for initialization
	void Start () {
        pauza = true;
       
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                int kojiDan=PlayerPrefs.GetInt("kojiDanUsao",-1);//-1 NE SME BITI

                // With no stored day there is nothing to claim, so Escape stops the loop started
                // in OnEnable and leaves at once.
                if (kojiDan<0)
                {
                    kojiZvuk.ZaustaviJedanZvuk(83);
                    kontrolaProtoka.UpaliPrethodnuSobu();
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("UgasiBaner");
                    }
                    return;
                }
                
                // Leaving needs a claim already made and the card holder empty, which happens only
                // after UnistiZadnjiKartu has removed the last card.
                if (holderKarte.childCount == 0 && !prviPut)
                {
                    kojiZvuk.ZaustaviJedanZvuk(83);
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("UgasiBaner");
                    }
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
                else
                {
                    // Instead of leaving, the hint hand is shown again after 0.1 seconds to point
                    // at the cards still to claim.
                    UpaliEkranTut(0.1f);
                    Debug.Log("Ne mozes da izadjes dok ne kliknes na sve karte");
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string impactUp = RaycastFunct2DCamera(Input.mousePosition);

            // A press and a release on the same object make a click, so dragging off a button
            // cancels it.
            if (rez2dKamera == impactUp) KlikNa2DObjekat(impactUp);

            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    private void KlikNa2DObjekat(string imeObjekta)
    {
        
        // blokirajKlik drops any claim made while a card is still being swapped in.
        if (imeObjekta == "ClaimDugme" && !blokirajKlik)
        {
            UgasiRukuTut();
            blokirajKlik=true;

            int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
            // The hint hand is hidden and clicks are blocked before these checks, so these returns
            // leave the claim button inactive.
            if (kojiDan < 0) return;

            if (PlayerPrefs.HasKey("ZavrsioSaNagradama"))
            {
                return;
            }
            
            // Once every card for the day is dealt, a further claim refreshes the counter and
            // removes the last card instead of dealing a new one.
            if (brojacKarti >= kontrolaNagrada.MaxBrojKarata(kojiDan))
            {
                PodesiBrojKarata();

                StartCoroutine("UnistiZadnjiKartu");
                return;
            }
            else
            {
                kojiZvuk.PustiZvuk(17);    
            }

            // PokupiNagradu runs only on the first claim of a visit; later claims only replay the
            // chest animation.
            if (prviPut)
            {
                prviPut=false;
                kontrolaNagrada.PokupiNagradu();
                anim.SetBool("OtvoriKovcegPrviPut", true);
            }
            else
            {
                anim.SetTrigger("PonovoPusti");
            }

            // Refreshed before the new card is dealt, so the number shown is the count still to
            // come after this card, the one being dealt now.
            PodesiBrojKarata();

            // Stopping any running swap first keeps just one InstancirajPodesiKartu active on
            // holderKarte.
            StopCoroutine("InstancirajPodesiKartu");
            StartCoroutine("InstancirajPodesiKartu");


        }
        else if (imeObjekta == "CloseDugmeDnevneNagrade")
        {
            kojiZvuk.PustiZvuk(0);

            int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);

            if (kojiDan<0)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("UgasiBaner");
                }
                kojiZvuk.ZaustaviJedanZvuk(83);
                kontrolaProtoka.UpaliPrethodnuSobu();
                return;
            }

            if (holderKarte.childCount == 0 && !prviPut)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("UgasiBaner");
                }
                kojiZvuk.ZaustaviJedanZvuk(83);
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
            else
            {
                UpaliEkranTut(0.1f);
                Debug.Log("Ne mozes da izadjes dok ne kliknes na sve karte");
            }


            
        }
    }

    private void PodesiKartu(GameObject obj)
    {
        int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
        if (kojiDan < 0) return; 


        ElementiDnevihZadataka elementsRez=new ElementiDnevihZadataka();
        // brojacKarti is read before InstancirajPodesiKartu increments it. The n-th card dealt is the
        // n-th of the day's cards not yet recorded, as MaxBrojKarata counts them.
        int kojaKarta = brojacKarti;
        KontrolaDnevnihNagrada.Nagrade dan = kontrolaNagrada.spisakNagrada[kojiDan];
        // The loop bound grows as recorded cards are skipped. For example, with brojacKarti 1 and
        // only card 0 recorded, i = 0 raises kojaKarta to 2, and cards 1 and 2 are unrecorded, so
        // card 2 is dealt.
        for (int i = 0; i <= kojaKarta; i++)
        {
            // A card counts as recorded when PlayerPrefs has a key made of the day number followed
            // by the card name.
            if (PlayerPrefs.HasKey(dan.kojiDan.ToString() + dan.sveKarte[i].imeKarte.ToString())) kojaKarta++;
        }
        elementsRez = kontrolaNagrada.VratiElementeDnevnihZadataka(kojiDan, kojaKarta);
        
        // Types 0 and 1 show an amount with a coin or diamond look; types 2 and 3 show an icon
        // only; any other type leaves the card as the prefab made it.
        if (elementsRez.tipKarte == 0)//novcic
        {
            obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant(true);
            obj.GetComponent<PodesiKartu>().PodesiDobitak(elementsRez.dobitak);
        }
        else if (elementsRez.tipKarte == 1)//dijamant
        {
            obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant(false);
            obj.GetComponent<PodesiKartu>().PodesiDobitak(elementsRez.dobitak);
        }
        else if (elementsRez.tipKarte == 2)//item
        {
            obj.GetComponent<PodesiKartu>().PodesiIkonicuItem(elementsRez.ikonicaItema);
        }
        else if (elementsRez.tipKarte == 3)//hrana
        {
            obj.GetComponent<PodesiKartu>().PodesiIkonicuHrane(elementsRez.ikonicaHrana);
        }

    }

    private IEnumerator InstancirajPodesiKartu()
    {
        // The card on screen first plays its hide animation for 0.25 seconds and is then
        // destroyed, so only one card stays under holderKarte.
        if (holderKarte.childCount > 0)
        {
            holderKarte.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("show", false);

            yield return new WaitForSeconds(0.25f);

            Destroy(holderKarte.GetChild(0).gameObject);
        }
        

        // Each card is a new copy of the Karte/CardsWrap prefab loaded from Resources, parented to
        // holderKarte with unit scale at the local origin.
        GameObject box = (GameObject)Instantiate(Resources.Load("Karte/CardsWrap"));

        box.transform.parent=holderKarte;
        box.transform.localScale=Vector3.one;
        box.transform.localPosition=Vector3.zero;

        this.PodesiKartu(box);

        // Counted only after PodesiKartu, so the first card is set up with index 0.
        brojacKarti++;

        // Clicks reopen 0.5 seconds after the new card appears, which keeps claims from
        // overlapping a swap.
        yield return new WaitForSeconds(0.5f);

        blokirajKlik = false;
    }
    /// <summary>
    /// Removes the last card after a 0.4 second hide animation and updates the slider; the bubble
    /// is shown even when no card was on screen.
    /// </summary>
    private IEnumerator UnistiZadnjiKartu()
    {
        if (holderKarte.childCount > 0)
        {
            holderKarte.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("show", false);

            yield return new WaitForSeconds(0.4f);

            Destroy(holderKarte.GetChild(0).gameObject);

            kontrolaNagrada.PodesiSlajderKadZavrsisSaKartama();
        }
        
        bubble.SetActive(true);
    }

    private void PodesiBrojKarata()
    {
        int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
        if (kojiDan < 0) return;    

        // The holders stay hidden for days with one card or fewer, and are all shown otherwise.
        if (kontrolaNagrada.MaxBrojKarata(kojiDan) <= 1)
        {
            for (int i = 0; i < holderKartoniKarte.Length; i++)
            {
                holderKartoniKarte[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < holderKartoniKarte.Length; i++)
            {
                holderKartoniKarte[i].SetActive(true);
            }
        }
        // The counter shows the cards left after the next one, clamped at zero: with a maximum of
        // 3 it reads 2 before any claim, 0 once two are dealt, and stays 0 after that.
        int novoStanje = kontrolaNagrada.MaxBrojKarata(kojiDan) - brojacKarti-1;

        if (novoStanje<0)
        {
            novoStanje=0;
        }

        for (int i = 0; i < brojKarata.Length; i++)
        {
            brojKarata[i].text = novoStanje.ToString();
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (pauza && paused)
        {
        }
    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Same hit test as the credits screen, but with a 50-unit reach.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 50))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
