/*
 * Shows one food item at a time on a plate from the player's stored stock, lets arrows cycle
 * through the owned items, and subtracts eaten items from that stock. Counts live in six
 * eight-slot int arrays saved through PlayerPrefsX. NapuniListuSaHranom reloads them on enable and
 * after each meal, and rebuilds listaHrane from the non-zero entries. The shown object is moved
 * from the prazanSlot pool under slotZaHranu, and OdParentujHranu moves it back on a switch, on
 * running out and on disable. indeksTrenutneHrane points into listaHrane and is reset to 0
 * whenever an item runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KontrolaHraneJedanTanjir2 : MonoBehaviour {

    public Transform slotZaHranu;
    public Transform prazanSlot;
    /// <summary>
    /// Must hold 48 entries laid out as six blocks of eight in the order Drinks, Fast, Fruits,
    /// Meals, Sweet, Veggies, because the fill loops read sveHrane[8*block + i].
    /// </summary>
    public Transform[] sveHrane;
    public TextMesh brojHranaText;
    public GameObject strelice;
    int indeksTrenutneHrane;
    public GameObject prazanTanjir;
    /// <summary>
    /// Makes the tutorial seeding in NapuniListuSaHranom happen only on the first fill of this
    /// component's lifetime, not on every enable.
    /// </summary>
    bool prviPut=true;

    /// <summary>
    /// Each array is replaced by what PlayerPrefsX returns, so the size 8 here only matters before
    /// the first fill.
    /// </summary>
    int[] brojHranaDrinks = new int[8];                  // pamti za svaki primerak kolicinu, ako je 0 jer nema niti jedan primerak
    int[] brojHranaFast = new int[8];
    int[] brojHranaFruits = new int[8];
    int[] brojHranaMeals = new int[8];
    int[] brojHranaSweet = new int[8];
    int[] brojHranaVeggies = new int[8];

    public struct ListaHrani {
        public Transform hrana;
        public int kolicina;
    }

    /// <summary>
    /// Holds only items with quantity above zero, in block order, so positions here do not match
    /// positions in sveHrane.
    /// </summary>
    List<ListaHrani> listaHrane = new List<ListaHrani>();      // glavna lista sa pripadajucim kolicinama

    void OnEnable() {
        indeksTrenutneHrane = 0;
        NapuniListuSaHranom();
    }

    void OnDisable() {
        OdParentujHranu();
    }

    void Start () {
	}

    private void NapuniListuSaHranom() {

        listaHrane.Clear();
        
        // Keys that were never saved yield eight zeros, which leaves the list empty and shows the
        // empty plate.
        brojHranaDrinks = PlayerPrefsX.GetIntArray("brojHranaDrinks", 0, 8);
        brojHranaFast = PlayerPrefsX.GetIntArray("brojHranaFast", 0, 8);
        brojHranaFruits = PlayerPrefsX.GetIntArray("brojHranaFruits", 0, 8);
        brojHranaMeals = PlayerPrefsX.GetIntArray("brojHranaMeals", 0, 8);
        brojHranaSweet = PlayerPrefsX.GetIntArray("brojHranaSweet", 0, 8);
        brojHranaVeggies = PlayerPrefsX.GetIntArray("brojHranaVeggies", 0, 8);

        // za tutorijal da bi se zna sta da radi na pocetku
        if (TutorijalGlavnaScena.tutorijalAktivan && prviPut) {
            prviPut = false;
            // The tutorial grants one Fast item in slot 1 in memory only; it reaches storage only
            // when PojeoHranu saves the Fast array.
            brojHranaFast[1] = 1;
        }

        //Drinks
        for (int i = 0; i < brojHranaDrinks.Length; i++) {
            ListaHrani hranaDel = new ListaHrani();
            hranaDel.hrana = sveHrane[i];
            hranaDel.kolicina = brojHranaDrinks[i];
            // Zero-count entries are skipped; e.g. Drinks counts {0,2,0,...} add only sveHrane[1]
            // with quantity 2.
            if (brojHranaDrinks[i] > 0)
                listaHrane.Add(hranaDel);            
        }

        // Fast
        for (int i = 0; i < brojHranaFast.Length; i++) {
            ListaHrani hranaDel = new ListaHrani();
            hranaDel.hrana = sveHrane[8+i];
            hranaDel.kolicina = brojHranaFast[i];
            if (brojHranaFast[i] > 0)
                listaHrane.Add(hranaDel);
        }

        // Fruits
        for (int i = 0; i < brojHranaFruits.Length; i++) {
            ListaHrani hranaDel = new ListaHrani();
            hranaDel.hrana = sveHrane[16 + i];
            hranaDel.kolicina = brojHranaFruits[i];
            if (brojHranaFruits[i] > 0)
                listaHrane.Add(hranaDel);
        }

        // Meals
        for (int i = 0; i < brojHranaMeals.Length; i++) {
            ListaHrani hranaDel = new ListaHrani();
            hranaDel.hrana = sveHrane[24 + i];
            hranaDel.kolicina = brojHranaMeals[i];
            if (brojHranaMeals[i] > 0)
                listaHrane.Add(hranaDel);
        }

        // Sweet
        for (int i = 0; i < brojHranaSweet.Length; i++) {
            ListaHrani hranaDel = new ListaHrani();
            hranaDel.hrana = sveHrane[32 + i];
            hranaDel.kolicina = brojHranaSweet[i];
            if (brojHranaSweet[i] > 0)
                listaHrane.Add(hranaDel);
        }

        // Veggies
        for (int i = 0; i < brojHranaVeggies.Length; i++) {
            ListaHrani hranaDel = new ListaHrani();
            hranaDel.hrana = sveHrane[40 + i];
            hranaDel.kolicina = brojHranaVeggies[i];
            if (brojHranaVeggies[i] > 0)
                listaHrane.Add(hranaDel);
        }
        

        // stavlja pocetak
        if (listaHrane.Count > 0) {
            PostaviHranuNaTanjir();
            prazanTanjir.SetActive(false);
        }
        else {
            indeksTrenutneHrane = 0;
            prazanTanjir.SetActive(true);
            Debug.Log("Nemas hranu");
        }

        // ugasi ili upali strelice
        if (listaHrane.Count > 1) {
            strelice.SetActive(true);
        } else {
            strelice.SetActive(false);
        }
    }

    // trazi indeks u listi hrane po imenu objekta
    private int NadjiIndeksHraneUNizu(string ime) {
        // Returns 0 both when the first entry matches and when no entry has that name.
        int pom = 0;
        for (int i = 0; i < listaHrane.Count; i++) {
            if (listaHrane[i].hrana.gameObject.name == ime) {
                pom = i;
                break;
            }
        }
        return pom;
    }

    // poziva se posle pojela hrana
    public void PojeoHranu(string kojaHrana) {
        if (TutorijalGlavnaScena.tutorijalAktivan) {
            TutorijalGlavnaScena.tutorijalGlavnaSkripta.PojeoHranuTutorijal();
        }
        
        Debug.Log("PojeoHranu: "+kojaHrana);

        if (kojaHrana.Contains("HranaDrinks")) {
            // The number after the category prefix is the slot within that block, e.g.
            // "HranaDrinks5" gives Substring(11) = "5" and decrements brojHranaDrinks[5];
            // "HranaDrinks" is 11 characters long.
            int indeks = int.Parse(kojaHrana.Substring(11));
            brojHranaDrinks[indeks] -= 1;
            if (brojHranaDrinks[indeks] == 0) {
                // An item that runs out drops from the list on the next fill, so its object goes
                // back to the pool and the view restarts at the first item.
                indeksTrenutneHrane = 0;
                OdParentujHranu();
            }
            // Saving before the fill matters, because NapuniListuSaHranom reloads every array from
            // PlayerPrefsX.
            PlayerPrefsX.SetIntArray("brojHranaDrinks", brojHranaDrinks);
        }
        else if (kojaHrana.Contains("HranaFast")) {
            int indeks = int.Parse(kojaHrana.Substring(9));
            brojHranaFast[indeks] -= 1;
            if (brojHranaFast[indeks] == 0) {
                indeksTrenutneHrane = 0;
                OdParentujHranu();
            }
            PlayerPrefsX.SetIntArray("brojHranaFast", brojHranaFast);
        }
        else if (kojaHrana.Contains("HranaFruits")) {
            int indeks = int.Parse(kojaHrana.Substring(11));
            brojHranaFruits[indeks] -= 1;
            if (brojHranaFruits[indeks] == 0) {
                indeksTrenutneHrane = 0;
                OdParentujHranu();
            }
            PlayerPrefsX.SetIntArray("brojHranaFruits", brojHranaFruits);
        }
        else if (kojaHrana.Contains("HranaMeals")) {
            int indeks = int.Parse(kojaHrana.Substring(10));
            brojHranaMeals[indeks] -= 1;
            if (brojHranaMeals[indeks] == 0) {
                indeksTrenutneHrane = 0;
                OdParentujHranu();
            }
            PlayerPrefsX.SetIntArray("brojHranaMeals", brojHranaMeals);
        }
        else if (kojaHrana.Contains("HranaSweet")) {
            int indeks = int.Parse(kojaHrana.Substring(10));
            brojHranaSweet[indeks] -= 1;
            if (brojHranaSweet[indeks] == 0) {
                indeksTrenutneHrane = 0;
                OdParentujHranu();
            }
            PlayerPrefsX.SetIntArray("brojHranaSweet", brojHranaSweet);
        }
        else if (kojaHrana.Contains("HranaVeggies")) {
            int indeks = int.Parse(kojaHrana.Substring(12));
            brojHranaVeggies[indeks] -= 1;
            if (brojHranaVeggies[indeks] == 0) {
                indeksTrenutneHrane = 0;
                OdParentujHranu();
            }
            PlayerPrefsX.SetIntArray("brojHranaVeggies", brojHranaVeggies);
        }
        

        // Stopping by name first keeps a quick second meal from running two delayed refills at
        // once.
        StopCoroutine("PostaviHranuNaTanjirSaKasnjenjm");
        StartCoroutine("PostaviHranuNaTanjirSaKasnjenjm");
    }

    IEnumerator PostaviHranuNaTanjirSaKasnjenjm() {
        // The fill already places the current item; after 0.3 seconds it is placed again at the
        // same index.
        NapuniListuSaHranom();
        yield return new WaitForSeconds(0.3f);
        PostaviHranuNaTanjir();
    }

    private void OdParentujHranu() {
        // Moves the plate's first child back under prazanSlot, hidden; does nothing when the plate
        // is empty.
        if (slotZaHranu.childCount > 0) {
            slotZaHranu.GetChild(0).gameObject.SetActive(false);
            slotZaHranu.GetChild(0).parent = prazanSlot.transform;
        }
    }

    #region Strelice
    public void StrelicaLevo() {
        // Wraps around: with three items, going left from 0 lands on 2 and going right from 2
        // lands on 0.
        indeksTrenutneHrane--;
        if (indeksTrenutneHrane < 0) {
            indeksTrenutneHrane = listaHrane.Count-1;
        }
        // The old item must leave the slot first, since PostaviHranuNaTanjir positions and
        // activates slotZaHranu's child 0.
        OdParentujHranu();
        PostaviHranuNaTanjir();
    }

    public void StrelicaDesno() {
        indeksTrenutneHrane++;
        if (indeksTrenutneHrane > listaHrane.Count-1) {
            indeksTrenutneHrane = 0;
        }
        OdParentujHranu();
        PostaviHranuNaTanjir();
    }
    #endregion

    // ovde se postavlja hranu na sto i informacija koliko je imam toga
    private void PostaviHranuNaTanjir() {   
        if (listaHrane.Count>0) {
            brojHranaText.text = listaHrane[indeksTrenutneHrane].kolicina.ToString();

            // Reparenting keeps the object's world position, so the next line snaps it to the
            // slot's origin.
            listaHrane[indeksTrenutneHrane].hrana.parent = slotZaHranu.transform;                
            slotZaHranu.GetChild(0).localPosition = Vector3.zero;
            slotZaHranu.GetChild(0).gameObject.SetActive(true);            
        }
        else {
            indeksTrenutneHrane = 0;
            // With nothing in stock the counter shows 0 and the index is reset for the next fill.
            brojHranaText.text = 0.ToString();
        }        
    }

    private void StampajListu() {
        for (int i = 0; i < listaHrane.Count; i++) {
            Debug.Log("Li: " + i + " : " + listaHrane[i].hrana + " kol: " + listaHrane[i].kolicina);
        }
    }
    
    private void StampajNiz(Transform [] niz) {
        for (int i = 0; i < niz.Length; i++) {
            Debug.Log("El: " + i + " : " + niz[i]);
        }
    }
}

/// <summary>
/// Holds one food entry by type, ordinal within the type, quantity and id.
/// </summary>
public struct JednaHrana {
    public int tipHrane;
    public int redniBrojHrane;
    public int kolicinaHrane;
    public int idHrane;

    /// <summary>
    /// Two entries count as equal when type and ordinal match; quantity and id are ignored, e.g.
    /// type 2, ordinal 3 with quantity 5 equals type 2, ordinal 3 with quantity 1.
    /// </summary>
    public bool JednakiSu(JednaHrana pom2) {
        if (tipHrane == pom2.tipHrane && redniBrojHrane == pom2.redniBrojHrane) {
            return true;
        }
        else {
            return false;
        }
    }

    public void SmanjiKolicinuZaJedan() {
        kolicinaHrane--;
    }
}
