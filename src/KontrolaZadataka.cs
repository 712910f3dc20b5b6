/*
 * Builds the mission list under sliderHolder and pays out mission rewards. Mission data comes from
 * an AchCounter found by object name. Completion and collection are stored only as the presence of
 * PlayerPrefs keys "zadatak"+i and "pokupioNagradu"+i. PodesiMisije has to run first: without
 * achCounter the mission methods return early. PodesiSveMisije then adds up to three buttons
 * through the cursor NovibrojMisije and lays them out. Collecting a reward marks the key, adds
 * diamonds through CoinsKontroler, and after a short delay swaps the button for the next mission
 * and refreshes the active set and the badge objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KontrolaZadataka : MonoBehaviour
{
    public CoinsKontroler kontrolaNovcica;
    public xmlParserText xmlParser;

    private AchCounter achCounter;
    private List<ElementiMisije> elementiMisije;


    public Transform sliderHolder;
    public GameObject[] brojNeSakupljenihMisija;

    /// <summary>
    /// Cursor into the mission indices. DodajJednoDugme moves it to the next uncollected mission
    /// and wraps it to 0 after the last one.
    /// </summary>
    private int zadnjaMisija = 0;
    private int NovibrojMisije = 0;
    private int indeks = 0;
    /// <summary>
    /// Y position of the first button in the list. Each following button sits 34 units lower.
    /// </summary>
    private float YPoz = -61;

    void Start()
    {
       
    }

    public void TestFunkcijaOtkljucajTri()
    {
    }

    public void PodesiMisije()
    {
        // Everything else depends on this lookup. If no "AchCounter" object exists, every mission
        // method that needs achCounter returns without doing anything.
        if (GameObject.Find("AchCounter") != null)
        {
            achCounter = GameObject.Find("AchCounter").GetComponent<AchCounter>();
        }
        PodesiAktivneMisije();
        ProveriZavrseneMisije();
    }

    private void PodesiAktivneMisije()
    {
        if (achCounter == null)
            return;

        // Clears all active flags, then marks the first three uncollected missions in index order.
        // With six missions and 0 and 2 collected, missions 1, 3 and 4 become active.
        achCounter.ResetujSveMisije();

        int neSkupljenaMisija = 0;
        int daLiJeAktivirananova = 0;
        for (int i = 0; i < achCounter.UkupanBrojMisija(); i++)
        {
            if (DaLiJePokupioNagradu(i) == false && daLiJeAktivirananova < 3)
            {

                daLiJeAktivirananova++;
                achCounter.PodesiAktivnuMisiju(i);
                
            }
        }

    }


    public void ProveriZavrseneMisije()
    {
        if (achCounter == null)
            return;

        int neSkupljenaMisija = 0;
        for (int i = 0; i < achCounter.UkupanBrojMisija(); i++)
        {
            // A mission counts as waiting when its completion key exists but its reward key does
            // not. One such mission is enough to turn on every badge object.
            if (DaLiJeIspunjenaMisija(i) == true && DaLiJePokupioNagradu(i) == false)
            {
                neSkupljenaMisija++;
            }
        }
        if (neSkupljenaMisija > 0)
        {
            for (int i = 0; i < brojNeSakupljenihMisija.Length; i++)
            {
                brojNeSakupljenihMisija[i].gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < brojNeSakupljenihMisija.Length; i++)
            {
                brojNeSakupljenihMisija[i].gameObject.SetActive(false);
            }
        }
    }




    public void PodesiSveMisije()
    {
        // Resets the cursor so the list is rebuilt from mission 0.
        NovibrojMisije = 0;
        int neSkupljenaMisija = 0;
        if (achCounter == null)
            return;

        for (int i = NovibrojMisije; i < achCounter.UkupanBrojMisija(); i++)
        {
            if (DaLiJePokupioNagradu(i) == false)
            {
                neSkupljenaMisija++;
            }
        }

        // At most three buttons are shown, even when more missions are uncollected.
        if (neSkupljenaMisija > 3)
        {
            neSkupljenaMisija = 3;
        }

        for (int i = 0; i < neSkupljenaMisija; i++)
        {

            DodajJednoDugme();
        }



        SortirajMisije();
    }



    public void DodajJednoDugme()
    {

        if (achCounter == null)
            return;

        // Moves the cursor to the first uncollected mission at or after it. With five missions, 0
        // and 1 collected and the cursor at 0, it stops at 2. If every mission from the cursor
        // onward is collected, it ends one past the last index and no button is added.
        for (int i = NovibrojMisije; i < achCounter.UkupanBrojMisija(); i++)
        {
            if (DaLiJePokupioNagradu(i))
            {
                NovibrojMisije++;
            }
            else
            {
                NovibrojMisije = i;
                break;
            }
        }

        int neSkupljenaMisija = 0;
        for (int i = NovibrojMisije; i < achCounter.UkupanBrojMisija(); i++)
        {
    
            if (DaLiJePokupioNagradu(i) == false)
            {
                neSkupljenaMisija++;
            }
        }
        bool daLiVecPostoji = false;

        string nameOfElem = "MisijaDugme" + NovibrojMisije.ToString();
        int element = 0;
        // A button named for the mission already under sliderHolder blocks adding a duplicate.
        for (int i = 0; i < sliderHolder.childCount; i++)
        {
            if (sliderHolder.GetChild(i).gameObject.name == nameOfElem)
            {
                daLiVecPostoji = true;
                break;
            }
        }


        if (neSkupljenaMisija > 0 && daLiVecPostoji == false)
        {
            DodajDugme(NovibrojMisije);
        }

        // Steps past the mission just handled and wraps to 0 after the last index. In the example
        // above the cursor ends at 3.
        NovibrojMisije++;
        if (NovibrojMisije > achCounter.UkupanBrojMisija() - 1)
        {
            NovibrojMisije = 0;
        }
    }

    private void DodajDugme(int brojMisije)
    {
        GameObject misija = (GameObject)Instantiate(Resources.Load("Misije/DugmeMisije"));
        misija.gameObject.name = "MisijaDugme" + brojMisije.ToString();
        // Assigning transform.parent keeps the world scale, which is why SortirajMisije resets
        // localScale to one afterwards.
        misija.transform.parent = sliderHolder.transform;
        ElementiMisije noviElement = new ElementiMisije();
        noviElement = achCounter.VratiElementeMisije3(brojMisije);

        misija.GetComponent<PodesiDugmeZaMisije>().PodesiImeMisije(this.xmlParser.VratiMiTekstMisije(noviElement.xmlBroj));

        // The two labels come from the text table at two fixed indices.
        string Reward = this.xmlParser.VratiMiTekst(279);
        string Collect = this.xmlParser.VratiMiTekst(234);
        misija.GetComponent<PodesiDugmeZaMisije>().LokalizujRewardICollect(Reward,Collect);


        misija.GetComponent<PodesiDugmeZaMisije>().PodesiBrojDijamanataZaOsvajanje(noviElement.brojDijamanta.ToString());
        misija.GetComponent<PodesiDugmeZaMisije>().PodesiCollectDugme("CollectDugme" + brojMisije);

        float ukupanBroj = noviElement.brojMisijaKojeTrebaIzvrsiti;
        float zavrseniBroj = noviElement.brojZavrsenihMisija;

        // The ready-to-collect graphic needs the completion key, no reward key, and a finished
        // count equal to the required count. All other cases get the normal graphic.
        if (DaLiJeIspunjenaMisija(brojMisije) == true && DaLiJePokupioNagradu(brojMisije) == false)
        {
            //ispunjena i spremna je za collect
            if (zavrseniBroj == ukupanBroj)
            {
                misija.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(true);
            }
            else
            {
                misija.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(false);
            }
        }
        else
        {
            misija.GetComponent<PodesiDugmeZaMisije>().PodesiGrafiku(false);

        }
        misija.GetComponent<PodesiDugmeZaMisije>().PodesiLoaderOdnosTekst(zavrseniBroj + " / " + ukupanBroj);
        // The bar value is the fraction still to do: 3 of 4 done gives 0.25.
        float procenat = 1-(float)zavrseniBroj / ukupanBroj;
        misija.GetComponent<PodesiDugmeZaMisije>().PodesiLoaderBar(procenat);

    }

    private void SortirajMisije()
    {
        for (int i = 0; i < sliderHolder.childCount; i++)
        {
            // Positions are set by child index, so child 2 lands at y = -61 - 68 = -129. After a
            // button is removed, the rest close the gap.
            sliderHolder.GetChild(i).GetComponent<RectTransform>().localPosition = new Vector3(100f, YPoz - (i * 34), 0);
            sliderHolder.GetChild(i).GetComponent<RectTransform>().localScale = Vector3.one;
        }
    }

    public void PokupiNagraduZaMisiju(int misija)
    {
        // Returning early when the reward key already exists keeps a repeated tap from paying the
        // diamonds twice.
        if (DaLiJePokupioNagradu(misija))
            return;
        PlayerPrefs.SetString("pokupioNagradu" + misija, "sss");
        string nameOfElem = "MisijaDugme" + misija.ToString();


        int element = 0;
        // The button is found by name. If none matches, element stays 0.
        for (int i = 0; i < sliderHolder.childCount; i++)
        {
            if (sliderHolder.GetChild(i).gameObject.name == nameOfElem)
            {
                element = i;
                break;
            }
        }

        sliderHolder.GetChild(element).GetComponent<Animator>().SetBool("prikaziMisijeDugme", false);
        ElementiMisije noviElement = new ElementiMisije();
        noviElement = achCounter.VratiElementeMisije3(misija);

        // Goes through PovecajBrojDijamanata, so the new total is capped and saved right away.
        kontrolaNovcica.PovecajBrojDijamanata(noviElement.brojDijamanta);
        StartCoroutine("SortirajElemente", misija);
    }

    IEnumerator SortirajElemente(int arg)
    {
        // Lets the hide animation run for 0.3 s before the button is destroyed.
        yield return new WaitForSeconds(.3f);
        Destroy(sliderHolder.Find("MisijaDugme" + arg.ToString()).gameObject);
        // Destroy takes effect at the end of the frame. The short wait means the old button is
        // gone before DodajJednoDugme checks names and SortirajMisije indexes the children.
        yield return new WaitForSeconds(.001f);
        DodajJednoDugme();
        SortirajMisije();
        PodesiAktivneMisije();
        ProveriZavrseneMisije();

    }

    public void UnistiSveElemente()
    {
        // Because Destroy is deferred, childCount stays the same during this loop, so counting
        // upward reaches every child.
        for (int i = 0; i < sliderHolder.childCount; i++)
        {
            Destroy(sliderHolder.GetChild(i).gameObject);
        }
    }

    private bool DaLiJeIspunjenaMisija(int zad)
    {
        // Only the presence of the key matters, not its stored value.
        if (PlayerPrefs.HasKey("zadatak" + zad))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private bool DaLiJePokupioNagradu(int zad)
    {
        if (PlayerPrefs.HasKey("pokupioNagradu" + zad))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    private void OnApplicationPause(bool paused)
    {
    }
}
