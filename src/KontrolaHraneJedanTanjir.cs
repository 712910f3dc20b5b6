using System.Collections.Generic;
using UnityEngine;

public class KontrolaHraneJedanTanjir : MonoBehaviour {

	/** Slot za kada se hrana postavi na njega*/
	public Transform slotZaHranu;

	/** Prazan slot kada se ukloni hrana sa sa slota*/
	public Transform prazanSlot;

	/** Sve hrane koje imamo na meniju*/
	public Transform[] sveHrane;

    /** Svi potion u igrici*/
    public Transform[] potions;

    /** Lista tj promenljiva trenutnog indeksa liste */
    private int indeksTrenutneHrane;

    /** Omoguci potion u kuhinji, ako je na scenu Kuhinja - onda treba da je true, ako nije onda nek je Default false */
    public bool OmoguciPotionUKuhinji;

    /** Promeni hranu na tnjiru */
    public bool randomHranaNaTanjiru;

    /** Ima Potiona u Kuhinji */
    private bool imaPotion;

    /** Kolicina namirnica Potions, ucitava se iz PlayerPrefs*/
    private int[] kolicinaNamirnicaPotions = new int[4];


    /** Lista hrane koja popunjava meni na dole*/
	List<Transform> listaHrane = new List<Transform>();




	/// <summary>
	/// OnEnable runs on every enable, so the order is reshuffled and the index reset each time the
	/// plate is shown.
	/// </summary>
	void OnEnable()
	{
		//postavlja se trenutni index na nulu
		indeksTrenutneHrane = 0;

		//uklanja se hrana koja je ostala na slotu od ranije
		if (slotZaHranu.childCount > 0)
		{
			OdParentujHranu();
		}

		//meša se lista hrane u randomski redosled
		IzmesajHrane ();

		//postavlja se hrana na tanjir
		PostaviHranuNaTanjir();
	}



	void Start () 
	{
        

	}

	public void PojeoHranu(string kojaHrana)
	{
        if (OmoguciPotionUKuhinji)
        {
            // This is a substring match, so any name containing it counts.
            if (kojaHrana.Contains("HranaPotions2"))
            {
                kolicinaNamirnicaPotions[2]--;
                PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

                // Reshuffling reloads the counts, so the potion is put back only while its count
                // is still above 0.
                IzmesajHrane();
            }
        }
        
		//odparentuj
		OdParentujHranu();
        //postavlja se nova hrana na tanjir da ne ostane prazan sto 0.3 sekundi
		StopCoroutine("PostaviHranuNaTanjirSaKasnjenjm");
		StartCoroutine("PostaviHranuNaTanjirSaKasnjenjm");
	}

	//namerno stavio sa zakasnjenjem kako bi se primetilo da je postavljena nova hrana
	System.Collections.IEnumerator PostaviHranuNaTanjirSaKasnjenjm()
	{
		yield return new WaitForSeconds(0.3f);
		PostaviHranuNaTanjir();
	}

	void OdParentujHranu()
	{
		slotZaHranu.GetChild(0).gameObject.SetActive(false);
		// The slot must be left with no child, because PostaviHranuNaTanjir takes GetChild(0) as
		// the food just placed.
		slotZaHranu.GetChild(0).parent = prazanSlot.transform;
	}

    /** Strelica Levo za biranje prethodne hrane na Listi hrana*/
    public void StrelicaLevo()
    {
        indeksTrenutneHrane--;
        if (indeksTrenutneHrane < 0)
        {
            // Wraps around. Example: with 5 foods, -1 becomes 4.
            indeksTrenutneHrane = listaHrane.Count - 1;
        }
        OdParentujHranu();
        PostaviHranuNaTanjir();
    }

    /** Strelica Desno za biranje narednog od Hranice na Listi hrana*/
    public void StrelicaDesno()
	{
		indeksTrenutneHrane++;
		// Wraps around. Example: with 5 foods, 5 becomes 0.
		if(indeksTrenutneHrane>listaHrane.Count - 1)
		{
			indeksTrenutneHrane =0;
		}
		OdParentujHranu();
		PostaviHranuNaTanjir();
	}

	void PostaviHranuNaTanjir()
	{
        // While a potion is in the list it stays at index 0, and the random pick is skipped so the
        // current index is kept.
        if (randomHranaNaTanjiru && !imaPotion)
        {
            indeksTrenutneHrane = UnityEngine.Random.Range(0, listaHrane.Count);
        }

		//postavlja se hrana na slot
		listaHrane[indeksTrenutneHrane].parent = slotZaHranu.transform;
		//postavlja se locla position na 0
		slotZaHranu.GetChild(0).localPosition = Vector3.zero;
		slotZaHranu.GetChild(0).gameObject.SetActive(true);
	}



	void IzmesajHrane()
	{
		//prazni se lista hrana
		listaHrane.Clear();
		//generiše se random lista hrane
        for (int i = 0; i < sveHrane.Length; i++)
		{
			Transform temp = sveHrane[i];
			// Random.Range with ints excludes the upper bound, so the pick is from i to Length-1:
			// a Fisher-Yates shuffle done in place, so sveHrane itself stays reordered. Example:
			// with 3 foods, step 0 picks from 0 to 2 and step 1 from 1 to 2.
			int randomIndex = UnityEngine.Random.Range(i, sveHrane.Length);
			sveHrane[i] = sveHrane[randomIndex];
			sveHrane[randomIndex] = temp;

			listaHrane.Add (sveHrane [i]);
        }

        if (OmoguciPotionUKuhinji)
        {
            kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);

            // Only the count at index 2 decides whether the potion is offered.
            if (kolicinaNamirnicaPotions[2] > 0)
            {
                imaPotion = true;
                DodajSkipSleepPotion();
            }
            else
            {
                imaPotion = false;
            }
        }
        
	}

    private void DodajSkipSleepPotion()
    {
        listaHrane.Insert(0, potions[2]);
    }


    //pomoćna funkcija koja služi za štampanje liste u konzoli (help gejm dizajnerima)
    void StampajListu()
    {
        for (int i = 0; i < listaHrane.Count; i++)
        {
            Debug.Log("Li: " + i + " : " + listaHrane[i]);
        }
    }

    //pomoćna funkcija koja služi za štampanje Arraya u konzoli (help gejm dizajnerima)
    void StampajNiz(Transform[] niz)
    {
        for (int i = 0; i < niz.Length; i++)
        {
            Debug.Log("El: " + i + " : " + niz[i]);
        }
    }



}
