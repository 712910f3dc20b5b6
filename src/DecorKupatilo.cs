/*
 * Drives a customizable bathroom. catArray holds categories of elements, and each element is shown
 * either by toggling its own GameObjects (Kade and Lavaboi categories) or by swapping the texture
 * and color of one shared material per category (Zid, Pod, Tepih, Prozor). Navigation methods
 * choose an index and funnel into ViewElement, which updates the visuals, the current flags and
 * currentCategoryIndex. The many current-element queries then read that state to work out price,
 * lock, premium and selectability. Each element carries two flags: current marks what is on screen
 * and active marks what the player chose, and SetElement sets both. Seen, bought, color and chosen
 * indices are kept in PlayerPrefs and PlayerPrefsX under keys built from category and element
 * positions.
 */
using Malee; // For ReorderableArray
using System.Collections.Generic;
using UnityEngine;
using System;

public class DecorKupatilo : MonoBehaviour
{
    /// <summary>
    /// Resources.Load paths are this prefix plus the element's materialID, so materialID 12 loads
    /// "MenjanjeSoba/ZajednickiPaterniZid/12" from a Resources folder; if no asset is found there,
    /// the cast yields null and the wall material is left without a texture.
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/ZajednickiPaterniZid/";
    private string pathToResourcesPodovi = "MenjanjeSoba/PaterniPodoviZajednicki/";
    private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiZajednicki/";

    private bool start = true;

    // Materiali za zidove i podove
    public Material ZidoviMat;
    public Material ZidoviPranjeZubaMat;
    [Space(5)]
    public Material PodMat;
    public Material PodPranjeZubaMat;
    [Space(5)]
    public Material TepihMat;
    [Space(5)]
    public Material ProzorMat;
    public Material ProzorMatKupanje;


    /// <summary>
    /// Index of the category last passed to ViewElement, and the only place it is set; every
    /// Current... query reads it with that category's current flag, so before any ViewElement call
    /// it is 0.
    /// </summary>
    private int currentCategoryIndex;

    // Ostali varijabilni parametri za promjene izgleda

    [Space(10)]
    public Category[] catArray;
    /// <summary>
    /// Every color index stored on an element is an index into palette.list, and the palette-length
    /// getters all return its length, so every category shares this single palette.
    /// </summary>
    public ColoringPalette palette;

    public bool ExecuteInThisScene = true;
    public GameObject MainDressUpBadge; // badge na glavnom menu ekranu u slucaju da imamo novo dodan nepogledan element
    public TextMesh newElementsCountBadge;
    public DressUpLocalization dressLocalization; // reference to localization system

    public void SetNewElementsBadgeMainInterface() // setovanje badge za main interface, koji obavjestava o broju novih elemenata za upotrebu
    {
        // Adds up the per-category counts; counts of 0, 2 and 1 give 3.
        List<int> poljeCatIndexaVelicina = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int ukupnoNeBrojenihElemenata = 0;
        for (int a = 0; a < poljeCatIndexaVelicina.Count; a++) {
            ukupnoNeBrojenihElemenata += poljeCatIndexaVelicina[a];
        }
        // A zero total hides the badge, but the text below is still written, so it reads "0" while
        // hidden.
        if (ukupnoNeBrojenihElemenata == 0) {
            MainDressUpBadge.SetActive(false);
        } else {
            MainDressUpBadge.SetActive(true);
        }
        newElementsCountBadge.text = ukupnoNeBrojenihElemenata.ToString();
    }

    #region Logika za manipulaciju

    /// <summary>
    /// Returns one count per catArray entry, in category order. An element counts when it is
    /// unseen, Konstante.level has reached its unlockAtLvl and that level is above 1, or when its
    /// unlockAtLvl is 0 and it is unseen and bought; an element with unlockAtLvl 1 never counts.
    /// The same test is repeated in BrojAktvnihElemenata, getUnseenElements and
    /// ViewNextUnseenElement, so a change to the rule has to be made in all four.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        // Prefilled with zeros so the loop below can assign each category's count by index.
        List<int> poljeCategoryIndexaVelicina = new List<int>();
        for (int i = 0; i < catArray.Length; i++) {
            poljeCategoryIndexaVelicina.Add(0);
        }
        for (int k = 0; k < catArray.Length; k++) {
            int brojElemenata = 0;
            for (int l = 0; l < catArray[k].elements.Length; l++) {
                if (catArray[k].elements[l].seen == false && Konstante.level >= catArray[k].elements[l].unlockAtLvl && catArray[k].elements[l].unlockAtLvl > 1) {
                    brojElemenata += 1;
                } else if (catArray[k].elements[l].unlockAtLvl == 0 && catArray[k].elements[l].seen == false && catArray[k].elements[l].bought == true) {
                    brojElemenata += 1;
                }
            }
            poljeCategoryIndexaVelicina[k] = brojElemenata;
        }
        return poljeCategoryIndexaVelicina;
    }

    /// <summary>
    /// Counts the elements that pass the unseen rule plus every element already seen. For a
    /// category holding one seen element, one unseen element at unlockAtLvl 3 with level 5, and one
    /// unseen element at unlockAtLvl 1, the result is 2.
    /// </summary>
    public int BrojAktvnihElemenata (int kategorija) // da kazemo koliko aktivnih elemenata ima u toj kategoriji
    {
        int brojElemenataUKategoriji = 0;
        for (int i = 0; i < catArray[kategorija].elements.Length; i++) {
            if (catArray[kategorija].elements[i].seen == false && Konstante.level >= catArray[kategorija].elements[i].unlockAtLvl && catArray[kategorija].elements[i].unlockAtLvl > 1) {
                brojElemenataUKategoriji += 1;
            } else if (catArray[kategorija].elements[i].unlockAtLvl == 0 && catArray[kategorija].elements[i].seen == false && catArray[kategorija].elements[i].bought == true) {
                brojElemenataUKategoriji += 1;
            } else if(catArray[kategorija].elements[i].seen == true) {
                brojElemenataUKategoriji += 1;
            }
        }
        return brojElemenataUKategoriji;
    }

    /// <summary>
    /// Returns the positions of elements whose boolNew flag is set, in ascending order, or an empty
    /// list when none are set.
    /// </summary>
    public List<int> getNewElements(int categoryIndex)
    {
        List<int> nesiTi = new List<int>();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].boolNew == true)
            {
                nesiTi.Add(i);
            }
        }
        return nesiTi;
    }

    // Metode za odredjivanje i ispis podataka o stavkama iz pojedniih kategorija

    public List<int> getUnseenElements(int categoryIndex) // getUnseenElements method
    {
        // Returns the positions that pass the same unseen rule used for the badge count, in
        // ascending order.
        List<int> otkliNeogledani = new List<int>();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1) {
                otkliNeogledani.Add(i);
            } else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought == true) {
                otkliNeogledani.Add(i);
            }
        }
        return otkliNeogledani;
    }

    public int getElementPrice(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].price;
    }

    public void UnlockElement(int categoryIndex, int elementIndex)
    {
        catArray[categoryIndex].elements[elementIndex].unlocked = true;
    }

    /// <summary>
    /// Views first, so the element is shown and becomes current, then marks it active; afterwards
    /// current and active point at the same element.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Clears active on every element before setting one, so a valid call leaves exactly one active
    /// element in the category.
    /// </summary>
    public void SetActiveProp (int categoryIndex, int elementIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }

    /// <summary>
    /// Re-shows each category's active element, replacing whatever browsing left on screen. Because
    /// ViewElement sets currentCategoryIndex, afterwards it holds the last category that has an
    /// active element.
    /// </summary>
    public void ResetElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].active == true)
                {
                    ViewElement(i, j);

                }
            }
        }
    }

    /// <summary>
    /// Same as ResetElements, except that the category exceptThisCat keeps whatever it currently
    /// shows.
    /// </summary>
    public void ResetOtherElements(int exceptThisCat)
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            if (i != exceptThisCat)
            {
                for (int j = 0; j < catArray[i].elements.Length; j++)
                {
                    if (catArray[i].elements[j].active == true)
                    {
                        ViewElement(i, j);

                    }
                }
            }
        }
    }

    /// <summary>
    /// Walks the whole category. At elementIndex it applies the visuals, records the category as
    /// current and may mark the element seen. Every pass clears current, including on the target,
    /// so the flag is set again after the loop. The order matters: setting current inside the loop
    /// would be undone by the clear that follows it.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (i == elementIndex) // ako je ovo index trazenog elementa, setuj ga da bude current
            {
                // Kade and Lavaboi elements are separate objects, so every element is hidden first
                // and then only the chosen element's Object1 and optional Object2 are shown;
                // Object1 is dereferenced without a check on every element, while Object2 may be
                // null.
                if (catArray[categoryIndex].categoryType == Category.Type.Kade || catArray[categoryIndex].categoryType == Category.Type.Lavaboi) {
                    for (int j = 0; j < catArray[categoryIndex].elements.Length; j++) {
                        catArray[categoryIndex].elements[j].Object1.SetActive(false);
                        if (catArray[categoryIndex].elements[j].Object2 != null) {
                            catArray[categoryIndex].elements[j].Object2.SetActive(false);
                        }
                    }
                    catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
                    if (catArray[categoryIndex].elements[elementIndex].Object2 != null) {
                        catArray[categoryIndex].elements[elementIndex].Object2.SetActive(true);
                    }
                    // Only colorable object elements are repainted; the rest keep whatever color
                    // their material already has.
                    if (catArray[categoryIndex].elements[elementIndex].colorable) {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                } else {
                    // The material categories share one material, so after the texture swap the
                    // element gets either its stored palette color or white. White clears a tint
                    // left on the shared material by a previously viewed colorable element.
                    ChangeMaterialForCategory(categoryIndex, elementIndex);
                    if (catArray[categoryIndex].elements[elementIndex].colorable) {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    } else {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }
                }

                currentCategoryIndex = categoryIndex;
                // Viewing a locked element does not mark it seen, so it keeps counting toward
                // unseen totals once its level is reached.
                if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl)
                {
                    catArray[categoryIndex].elements[i].seen = true;
                }
            }
            catArray[categoryIndex].elements[i].current = false;
        }
        catArray[categoryIndex].elements[elementIndex].current = true;
        // Asks Unity to release assets no longer referenced, such as a texture just replaced on a
        // shared material; this runs on every view, including each step of browsing.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Writes the palette color into the material that belongs to the category type, then records
    /// the index through setCurrentColorIndex. Material categories paint the shared category
    /// material whatever elementIndex is, while Kade and Lavaboi paint the element's own mat, and
    /// only when it is colorable. An index outside palette.list throws before anything is recorded.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {
        if(catArray[categoryIndex].categoryType == Category.Type.Zid) {
            ZidoviMat.color = palette.list[palletteColorIndex];
        } else if (catArray[categoryIndex].categoryType == Category.Type.Pod) {
            PodMat.color = palette.list[palletteColorIndex];
        } else if (catArray[categoryIndex].categoryType == Category.Type.Tepih) {
            TepihMat.color = palette.list[palletteColorIndex];
        } else if (catArray[categoryIndex].categoryType == Category.Type.Prozor) {
            ProzorMat.color = palette.list[palletteColorIndex];
            // Both window materials are kept in step with the same palette entry.
            ProzorMatKupanje.color = palette.list[palletteColorIndex];
        } else if (catArray[categoryIndex].categoryType == Category.Type.Lavaboi) {
            if (catArray[categoryIndex].elements[elementIndex].colorable == true) {
                // For Lavaboi elements at positions 2 and 8, the color goes to the material's
                // "_NewColor" shader property instead of its main color, so reordering the Lavaboi
                // elements changes which elements get this path.
                if (elementIndex == 2 || elementIndex == 8) // posto je ovo shader, onda prosledjujemo zeljenu boju kao svoj shader atribut
                {
                    catArray[categoryIndex].elements[elementIndex].mat.SetColor("_NewColor", palette.list[palletteColorIndex]);
                } else {
                    catArray[categoryIndex].elements[elementIndex].mat.color = palette.list[palletteColorIndex];
                }
            }
        } else if (catArray[categoryIndex].categoryType == Category.Type.Kade) {
            if (catArray[categoryIndex].elements[elementIndex].colorable == true) {
                catArray[categoryIndex].elements[elementIndex].mat.color = palette.list[palletteColorIndex];
            }
        }
        // Runs for every category type, so the index is recorded and written to PlayerPrefs even
        // when nothing was painted, such as a non-colorable Lavaboi element.
        setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
    }

    public bool ReturnIsColorableElement()
    {
        // Resolves the shown element through currentCategoryIndex and that category's current
        // flag, so some element in that category must be current.
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
    }

    /// <summary>
    /// Only the Zid, Pod and Tepih materials are reset; the Prozor branch changes nothing, and Kade
    /// and Lavaboi are untouched.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
            ZidoviMat.color = Color.white;
        } else if (catArray[categoryIndex].categoryType == Category.Type.Pod) {
            PodMat.color = Color.white;
        } else if (catArray[categoryIndex].categoryType == Category.Type.Tepih) {
            TepihMat.color = Color.white;
        } else if (catArray[categoryIndex].categoryType == Category.Type.Prozor) {

        }
    }

    /// <summary>
    /// Loads a texture from the category's prefix plus materialID and sets its tiling from
    /// materialElements. For a Zid element with xTiling 4 and yTiling 2, the scale becomes (4, 2),
    /// so the texture repeats four times across and twice down. The Prozor branch changes nothing.
    /// </summary>
    private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
    {
        if(catArray[categoryIndex].categoryType == Category.Type.Zid) {
            ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        } else if (catArray[categoryIndex].categoryType == Category.Type.Pod) {
            PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        } else if (catArray[categoryIndex].categoryType == Category.Type.Tepih) {
            TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.yTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        } else if(catArray[categoryIndex].categoryType == Category.Type.Prozor) {

        }
    }

    public int getCurrentCategoryIndex()
    {
        return currentCategoryIndex;
    }

    public int getDefaultColorIndex(int categoryIndex, int elementIndex)
    {
        // In this class the default is read only in GetActiveData, and only for categories 2 and
        // 5, when no saved color exists.
        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }

    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return(catArray[categoryIndex].elements[elementIndex].currentColorIndex);
    }

    /// <summary>
    /// Every change writes the key "colorActiveBathC" + category + "E" + element, for example
    /// "colorActiveBathC2E3" for category 2, element 3; this method does not call PlayerPrefs.Save.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex); // save the color for the currently selected element
    }

    public int getColorPaletteLengthForCurrentElement(int elementIndex)
    {
        // All three length getters ignore their argument and return the size of the shared
        // palette.
        return palette.list.Length; // vrati trenutnu duzinu palete
    }

    public int getColorPaletteLengthForNextElement(int categoryIndex)
    {
        return palette.list.Length; // vrati trenutnu duzinu palete
    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex)
    {
        return palette.list.Length; // vrati trenutnu duzinu palete
    }

    #endregion
    #region Pristup elementima kategorija i njihovom promjenom

    // Metode za promjenu stavki iz kategorija svoga izgleda
    public int getNextElementIndex(int categoryIndex)
    {
        // Wraps around without checking availability: with 5 elements and element 4 current, 5
        // becomes 0. When no element is current, getCurrentElementIndex gives 1000, so 1001 also
        // wraps to 0.
        int elementIndex = this.getCurrentElementIndex(categoryIndex) + 1;
        if (elementIndex > catArray[categoryIndex].elements.Length-1) {
            elementIndex = 0;
        }
        if(elementIndex < 0) {
            elementIndex = catArray[categoryIndex].elements.Length-1;
        }
        
        return elementIndex;
    }

    public int getPreviousElementIndex(int categoryIndex)
    {
        // With element 0 current the result is Length-1; when none is current, 999 is out of range
        // and becomes 0.
        int elementIndex = this.getCurrentElementIndex(categoryIndex) - 1;
        if (elementIndex < 0) {
            elementIndex = catArray[categoryIndex].elements.Length-1;
        }
        if (elementIndex > catArray[categoryIndex].elements.Length - 1) {
            elementIndex = 0;
        }

        return elementIndex;
    }

    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        // Returns a fresh array holding the whole palette; elementIndex only reaches the length
        // getter, which ignores it.
        Color[] bojicePaletta = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
        {
            bojicePaletta[i] = palette.list[i];
        }
        return bojicePaletta;
    }

    /// <summary>
    /// Clears boolNew on the first flagged element and shows it, so repeated calls step through the
    /// new elements in order; once none remain, a call does nothing.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].boolNew == true) {
                catArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// Shows the first element that passes the unseen rule. For the level-reached kind, ViewElement
    /// marks it seen, so a repeated call moves on to the next one.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1) {
                ViewElement(categoryIndex, i);
                return;
            }
            if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought == true) {
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    public void ViewNextElement(int categoryIndex)
    {
        // The candidate is the next position with wrap-around; brojPocetni ends up holding the
        // index that is actually viewed.
        int brojPocetni = this.getCurrentElementIndex(categoryIndex);
        int elementIndex = this.getCurrentElementIndex(categoryIndex) + 1;

        if (elementIndex > catArray[categoryIndex].elements.Length - 1) {
            elementIndex = 0;
        }
        if (elementIndex < 0) {
            elementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        // When Konstante.otkljucaniSviItemi is true, the candidate is shown with no availability
        // check.
        if (Konstante.otkljucaniSviItemi == true) {
            ViewElement(categoryIndex, elementIndex);
            return;
        }

        // The candidate is available when its nonzero unlockAtLvl has been reached, or it has been
        // seen, or it has been bought.
        if((catArray[categoryIndex].elements[elementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[elementIndex].unlockAtLvl <= Konstante.level)|| catArray[categoryIndex].elements[elementIndex].seen == true || catArray[categoryIndex].elements[elementIndex].bought == true)
        {
            brojPocetni = elementIndex;
        } else
        {
            // Otherwise the search runs forward without wrapping: first for a bought element, then
            // for any available one, falling back to index 0 if neither exists. With 6 elements,
            // element 2 current, element 3 locked and element 5 bought, element 5 is shown; it
            // wins even if element 4 is level-reached, because the bought search runs first.
            bool nadjen = false;
            int ponistenIndex = 0;

            for (int i = elementIndex; i < catArray[categoryIndex].elements.Length; i++) {
                if (catArray[categoryIndex].elements[i].bought == true) {
                    ponistenIndex = i;
                    nadjen = true;
                    break;
                }
            }
            if (nadjen == false) {
                int pocetniEl = 0;
                for (int i = elementIndex; i < catArray[categoryIndex].elements.Length; i++) {
                    // && binds tighter than ||, so this groups the same way as the bracketed test
                    // above.
                    if (catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements[i].seen == true || catArray[categoryIndex].elements[i].bought == true) {
                        pocetniEl = i;
                        break;
                    }
                }
                elementIndex = pocetniEl;
                brojPocetni = elementIndex;
            } else {
                elementIndex = ponistenIndex;
                brojPocetni = elementIndex;
            }
        }
        ViewElement(categoryIndex, brojPocetni);
    }

    public void ViewPrevElement(int categoryIndex)
    {
        // Mirrors ViewNextElement going backward, with wrap from 0 to the last position.
        int brojPocetni = this.getCurrentElementIndex(categoryIndex);
        int elementIndex = this.getCurrentElementIndex(categoryIndex) - 1;

        if (elementIndex < 0) {
            elementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (elementIndex > catArray[categoryIndex].elements.Length - 1) {
            elementIndex = 0;
        }

        if (Konstante.otkljucaniSviItemi == true) {
            ViewElement(categoryIndex, elementIndex);
            return;
        }

        if ((catArray[categoryIndex].elements[elementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[elementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[elementIndex].seen == true || catArray[categoryIndex].elements[elementIndex].bought == true)
        {
            brojPocetni = elementIndex;
        } else
        {
            bool nadjen = false;
            int ponistenIndex = 0;

            // The bought search walks down from the candidate to index 1, and the availability
            // search walks down to index 0. With 6 elements, element 4 current, elements 3 and 2
            // unbought and locked, and element 1 seen, no bought element is found and element 1 is
            // shown.
            for (int i = elementIndex; i > 0; i--) {
                if (catArray[categoryIndex].elements[i].bought == true) {
                    ponistenIndex = i;
                    nadjen = true;
                    break;
                }
            }
            if (nadjen == false) {
                int pocetniEl = 0;
                for (int i = elementIndex; i >= 0; i--) {
                    if (catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level || catArray[categoryIndex].elements[i].seen == true || catArray[categoryIndex].elements[i].bought == true) {
                        pocetniEl = i;
                        break;
                    }
                }
                elementIndex = pocetniEl;
                brojPocetni = elementIndex;
            } else {
                elementIndex = ponistenIndex;
                brojPocetni = elementIndex;
            }
        }
        ViewElement(categoryIndex, brojPocetni);
    }

    public void SetItemsUnlocked(int category,int element)
    {
        // Sets only the in-memory flag; it reaches PlayerPrefsX when SetOnEnd runs.
        catArray[category].elements[element].bought = true;
    }

    /// <summary>
    /// Returns the first position whose current flag is set, or 1000 when none is; callers that
    /// index with the result rely on some element being current.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (catArray[categoryIndex].elements[i].current == true) {
                return i;
            }
                
        }
        return 1000;
    }

    public int getActiveElementIndex(int categoryIndex)
    {
        // Same lookup for the active flag, also returning 1000 when no element is active.
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].active == true) {
                return i;
            }

        }
        return 1000;
    }

    #endregion

    #region Metode za upravljanje strukturom

    // metoda koja vraca naziv elementa iz trazene kategorije
    public string GetElementName(int categoryIndex, int elementIndex)
    {
        // The name comes from the localization system by localizationIndex, not from elementName.
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    // metoda koja vraca naziv trenutno slektovanog elementa iz trenutne kategorije
    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    

    // da li je trenutni element iz trenutne kategorije selektovan
    public bool IsCurrentElementSelected()
    {
        // True when the element on screen is also the one the player chose.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active) {
            return true;
        }

        return false;
    }

    // da li je trenutni element zaklljucan IsCurrentElementLocked()
    public bool IsCurrentElementLocked()
    {
        // Checks in order. If the level is reached, the element is not locked. If it is premium
        // and unbought, it is not locked. If its price is zero or more and it is unbought, it is
        // locked. Otherwise it is not locked. With unlockAtLvl 8, level 5, price 0, not premium
        // and not bought, the element is locked; once bought, it is not.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
            return false;
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return false;
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return true;
        }
        return false;
    }

    // da li je trenutni element moguce selektovati
    public bool IsCurrentElementSelect()
    {
        // An element with a nonzero, reached unlockAtLvl is selectable unless it is premium in a
        // game where Konstante.fullGame is false, or it has a price and is unbought. Any other
        // element is selectable only once bought: unlockAtLvl 10 at level 3 gives false until
        // purchase, then true.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0) {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && Konstante.fullGame == false)       // ako je item premium i game je u trial modu, ne mozemo selectirati, nego moramo kupiti :)
            {
                return false;
            }

            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)     // ako je item kupljiv i nije kupljen, onda nemoj selectirati
            {
                return false;
            }

            return true;
        } else {
            if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == true) {
                return true;
            }
            return false;
        }

    }

    // metodom isPremiumCurrent()
    public bool IsCurrentElementPremium()
    {
        // Premium status counts only until the element is bought.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false) {
            return true;
        }

        return false;
    }

    // Is item buyable metoda
    public bool IsCurrentElementBuyable()
    {
        // Buyable only when the price is positive, the element is unbought, and its unlockAtLvl is
        // nonzero and reached; elements above the level are not buyable here, even though
        // getCurrentElementPrice gives them a price.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
            return true;
        }

        return false;
    }

    // metodom SetCurrentBought (Set current element bought) - za metodu kupovine
    public void SetCurrentElementBought()
    {
        // Marks the shown element bought in memory only; SetOnEnd writes it to storage.
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }

    // getCurrentElementPrice()
    public int getCurrentElementPrice()
    {
        // Elements whose level is reached cost their plain price. Otherwise 500 is added per
        // missing level, capped at 5000: price 300, unlockAtLvl 7 at level 4 gives 3*500+300 =
        // 1800, and price 1000, unlockAtLvl 15 at level 5 gives 6000, which is capped to 5000.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }

        int prva = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price; // originalna cijena
        int druga = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl; // lvl na koju se odkljucava
        int treca = druga - Konstante.level; // koliko je levela premdaleko
        int cetvrta = treca * 500 + prva; // nova cijena

        if (cetvrta > 5000) { // da ne bi presli vrijednost cijene
            cetvrta = 5000;
        }

        return cetvrta;
    }

    // vrati lvl item
    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    #endregion Metode za upravljanje strukturom

    #region Metode za snimanje konfiguracije
    // save/get active elements
    private void SetActiveData()
    {
        // Minimalna setting active indeksa aktivnih elemenata u pojedinim redovima
        PlayerPrefs.SetInt("bathActive0", getCurrentElementIndex(0));
        // Stores the displayed (current) index of categories 0 to 5, not the active one, so
        // whatever is on screen at that moment is what GetActiveData later restores; catArray
        // needs at least six categories.
        PlayerPrefs.SetInt("bathActive1", getCurrentElementIndex(1));
        PlayerPrefs.SetInt("bathActive2", getCurrentElementIndex(2));
        PlayerPrefs.SetInt("bathActive3", getCurrentElementIndex(3));
        PlayerPrefs.SetInt("bathActive4", getCurrentElementIndex(4));
        PlayerPrefs.SetInt("bathActive5", getCurrentElementIndex(5));
        // kategorija [5]
        for (int c = 5, i = 0; i < catArray[c].elements.Length; i++)
        {
            // Saves every element's color under the same key format that setCurrentColorIndex
            // uses, so both paths overwrite one another's values.
            PlayerPrefs.SetInt("colorActiveBathC5E" + i.ToString(), getCurrentColorIndex(c, i));
        }
        // kategorija [4]
        for (int c = 4, i = 0; i < catArray[c].elements.Length; i++)
        {
            PlayerPrefs.SetInt("colorActiveBathC4E" + i.ToString(), getCurrentColorIndex(c, i));
        }
        // kategorija [3]
        for (int c = 3, i = 0; i < catArray[c].elements.Length; i++)
        {
            PlayerPrefs.SetInt("colorActiveBathC3E" + i.ToString(), getCurrentColorIndex(c, i));
        }
        // kategorija [2]
        for (int c = 2, i = 0; i < catArray[c].elements.Length; i++)
        {
            PlayerPrefs.SetInt("colorActiveBathC2E" + i.ToString(), getCurrentColorIndex(c, i));
        }
        // kategorija [1]
        for (int c = 1, i = 0; i < catArray[c].elements.Length; i++)
        {
            PlayerPrefs.SetInt("colorActiveBathC1E" + i.ToString(), getCurrentColorIndex(c, i));
        }
        // kategorija [0]
        for (int c = 0, i = 0; i < catArray[c].elements.Length; i++)
        {
            PlayerPrefs.SetInt("colorActiveBathC0E" + i.ToString(), getCurrentColorIndex(c, i));
        }

        // Flushes all the values written above to disk in one step.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads one bool array per category under "BathroomSeen" + category index, passing false and
    /// the category's element count. Values map by position, so reordering elements in the
    /// Inspector moves saved flags onto different elements.
    /// </summary>
    public void GetNotSeenObj()
    {
        for (int k = 0; k < catArray.Length; k++) {
            bool[] boolSeen = PlayerPrefsX.GetBoolArray("BathroomSeen" + k.ToString(), false, catArray[k].elements.Length);
            for (int i = 0; i < catArray[k].elements.Length; i++) {
                catArray[k].elements[i].seen = boolSeen[i];
            }
        }
    }

    public void SetNotSeenObj()
    {
        // Writes one array per category in element order; it does not call PlayerPrefs.Save
        // itself, while SetOnEnd does.
        for (int k = 0; k < catArray.Length; k++) {
            bool[] boolSeen = new bool[catArray[k].elements.Length];
            for (int i = 0; i < catArray[k].elements.Length; i++) {
                boolSeen[i] = catArray[k].elements[i].seen;
            }
            PlayerPrefsX.SetBoolArray("BathroomSeen" + k.ToString(), boolSeen);
        }
    }

    private void SetBoughtElements()
    {
        // Same layout as the seen arrays, under "boughtBathroom" + category index; the saved state
        // is keyed by position, so reordering elements moves it.
        for (int k = 0; k < catArray.Length; k++) {
            bool[] boolsBought = new bool[catArray[k].elements.Length];
            for (int i = 0; i < catArray[k].elements.Length; i++) {
                boolsBought[i] = catArray[k].elements[i].bought;
            }
            PlayerPrefsX.SetBoolArray("boughtBathroom" + k.ToString(), boolsBought);
        }
    }

    private void GetBoughtElements()
    {
        for (int k = 0; k < catArray.Length; k++) {
            // Replaces each element's bought flag with the stored value, so bought ticks set in
            // the Inspector do not survive this call.
            bool[] boolsBought = PlayerPrefsX.GetBoolArray("boughtBathroom" + k.ToString(), false, catArray[k].elements.Length);
            for (int i = 0; i < catArray[k].elements.Length; i++)
            {
                catArray[k].elements[i].bought = boolsBought[i];
            }
        }
    }
    /// <summary>
    /// Runs each time the component is enabled, so seen and bought flags changed in memory since
    /// the last SetOnEnd are replaced by the stored ones.
    /// </summary>
    private void OnEnable()
    {
        GetNotSeenObj(); // za ogledane
        GetBoughtElements(); // za kupljene elemente
    }

    public void SetOnEnd()
    {
        // Writes both flag sets and then flushes once, so either method alone would leave the data
        // unflushed.
        SetNotSeenObj(); // za ogledane
        SetBoughtElements(); // za kupljene elemente

        PlayerPrefs.Save();
    }

    public void SetActiveDataForCategory(int categoryIndex)
    {
        // For categories 0 to 5, saves the displayed index as the chosen one, makes it active
        // through SetElement (which also views it again), and saves its color. Any other index
        // does nothing. The cases differ only in their number.
        switch (categoryIndex) {
            case 0:
                PlayerPrefs.SetInt("bathActive0", getCurrentElementIndex(0));
                SetElement(categoryIndex, getCurrentElementIndex(0));
                PlayerPrefs.SetInt("colorActiveBathC0E" + getCurrentElementIndex(0).ToString(), getCurrentColorIndex(0, getCurrentElementIndex(0)));
                break;

            case 1:
                PlayerPrefs.SetInt("bathActive1", getCurrentElementIndex(1));
                SetElement(categoryIndex, getCurrentElementIndex(1));
                PlayerPrefs.SetInt("colorActiveBathC1E" + getCurrentElementIndex(1).ToString(), getCurrentColorIndex(1, getCurrentElementIndex(1)));
                break;

            case 2:
                PlayerPrefs.SetInt("bathActive2", getCurrentElementIndex(2));
                SetElement(categoryIndex, getCurrentElementIndex(2));
                PlayerPrefs.SetInt("colorActiveBathC2E" + getCurrentElementIndex(2).ToString(), getCurrentColorIndex(2, getCurrentElementIndex(2)));
                break;

            case 3:
                PlayerPrefs.SetInt("bathActive3", getCurrentElementIndex(3));
                SetElement(categoryIndex, getCurrentElementIndex(3));
                PlayerPrefs.SetInt("colorActiveBathC3E" + getCurrentElementIndex(3).ToString(), getCurrentColorIndex(3, getCurrentElementIndex(3)));
                break;

            case 4:
                PlayerPrefs.SetInt("bathActive4", getCurrentElementIndex(4));
                SetElement(categoryIndex, getCurrentElementIndex(4));
                PlayerPrefs.SetInt("colorActiveBathC4E" + getCurrentElementIndex(4).ToString(), getCurrentColorIndex(4, getCurrentElementIndex(4)));
                break;

            case 5:
                PlayerPrefs.SetInt("bathActive5", getCurrentElementIndex(5));
                SetElement(categoryIndex, getCurrentElementIndex(5));
                PlayerPrefs.SetInt("colorActiveBathC5E" + getCurrentElementIndex(5).ToString(), getCurrentColorIndex(5, getCurrentElementIndex(5)));
                break;

            default:
                break;
        }
    }

    // dohvati sve aktivne iteme
    public void GetActiveData()
    {
        // kategorija [0]
        for (int c = 0, i = 0; i < catArray[c].elements.Length; i++) {
            // Colors are restored before the element choices because ViewElement, reached through
            // SetElement, applies getCurrentColorIndex. Categories 2 and 5 fall back to each
            // element's defaultColorIndex when nothing is saved, and the others fall back to
            // palette index 0; each setCurrentColorIndex call writes the value back to
            // PlayerPrefs.
            setCurrentColorIndex(c, i, PlayerPrefs.GetInt("colorActiveBathC0E" + i.ToString(), 0));
            // For material categories every iteration paints the same shared material, so the
            // color that finally shows comes from the SetElement calls below, not from the last
            // element in the loop.
            ColorElement(c, i, getCurrentColorIndex(c, i));
        }
        // kategorija [1]
        for (int c = 1, i = 0; i < catArray[c].elements.Length; i++) {
            setCurrentColorIndex(c, i, PlayerPrefs.GetInt("colorActiveBathC1E" + i.ToString(), 0));
            ColorElement(c, i, getCurrentColorIndex(c, i));
        }
        // kategorija [2]
        for (int c = 2, i = 0; i < catArray[c].elements.Length; i++) {
            int defaultColorIndexNew1 = getDefaultColorIndex(c, i);
            setCurrentColorIndex(c, i, PlayerPrefs.GetInt("colorActiveBathC2E" + i.ToString(), defaultColorIndexNew1));
            ColorElement(c, i, getCurrentColorIndex(c, i));
        }
        // kategorija [3]
        for (int c = 3, i = 0; i < catArray[c].elements.Length; i++) {
            setCurrentColorIndex(c, i, PlayerPrefs.GetInt("colorActiveBathC3E" + i.ToString(), 0));
            ColorElement(c, i, getCurrentColorIndex(c, i));
        }
        // kategorija [4]
        for (int c = 4, i = 0; i < catArray[c].elements.Length; i++) {
            setCurrentColorIndex(c, i, PlayerPrefs.GetInt("colorActiveBathC4E" + i.ToString(), 0));
            ColorElement(c, i, getCurrentColorIndex(c, i));
        }
        // kategorija [5]
        for (int c = 5, i = 0; i < catArray[c].elements.Length; i++) {
            int defaultColorIndexNew = getDefaultColorIndex(c, i);
            setCurrentColorIndex(c, i, PlayerPrefs.GetInt("colorActiveBathC5E" + i.ToString(), defaultColorIndexNew));
            ColorElement(c, i, getCurrentColorIndex(c, i));
        }
        // Minimalni setting aktivnih iteama u svakoj kategoriji
        SetElement(0, PlayerPrefs.GetInt("bathActive0", getActiveElementIndex(0)));
        SetElement(1, PlayerPrefs.GetInt("bathActive1", getActiveElementIndex(1)));
        SetElement(2, PlayerPrefs.GetInt("bathActive2", getActiveElementIndex(2)));
        SetElement(3, PlayerPrefs.GetInt("bathActive3", getActiveElementIndex(3)));
        SetElement(4, PlayerPrefs.GetInt("bathActive4", getActiveElementIndex(4)));
        SetElement(5, PlayerPrefs.GetInt("bathActive5", getActiveElementIndex(5)));

        // Runs last, so elements just marked seen by the SetElement calls are already left out of
        // the badge count.
        SetNewElementsBadgeMainInterface();
    }
    #endregion Metode za snimanje konfiguracije

    #region Pause
    private void OnApplicationPause(bool paused)
    {
    }
    #endregion Pause

    #region  Klase struktura specificnih katagorija

    /// <summary>
    /// A concrete non-generic subclass gives Unity's serializer a storable type; the code above
    /// indexes it and reads Length like an array.
    /// </summary>
    [Serializable]
    public class ElementList : ReorderableArray<Element> { }

    // sppecificne opcije onoga sta je u pojedinim kategorijama
    [Serializable]
    public class Category
    {
        /// <summary>
        /// ViewElement separates only Kade and Lavaboi, which use GameObjects, from the rest, which
        /// use shared materials; ColorElement handles each value on its own.
        /// </summary>
        public enum Type
        {
            Lavaboi,
            Kade,
            Zid,
            Pod,
            Tepih,
            Prozor
        }
        public string categoryName;
        /// <summary>
        /// Decides which shared material or object-toggling path ViewElement and ColorElement take
        /// for this category.
        /// </summary>
        public Type categoryType;
        [Reorderable]
        public ElementList elements;
        public bool colorableSimple;
        public int paletteIndex;
    }

    [Serializable]
    public class Element
    {
        public string elementName; // naziv elementa
        public bool unlocked; //  da li je korisnik otkljucao dati element
        public bool bought; //  da li je korisnik kupio dati element
        public bool seen; // da li je user video dati item
        public bool boolNew; //  da li je dati element nov za otkljucavanje
        public bool active; //  da li element predstavlja trenutnu aktivnu (selektovanu) stavku
        public bool current; //  da li element predstavlja trenutno prikazanu stavku
        public bool premium;
        /// <summary>
        /// A value of 0 makes the level tests in navigation, selection and buying fail, so such
        /// elements depend on bought (or seen, for navigation); a value of 1 is never counted as
        /// new.
        /// </summary>
        public int unlockAtLvl; // level na kojem se otkljucava dati element
        public int price;
        public bool materialChange; // ukoliko dat element zahtijeva promijenu slike materiala
        public Material mat; // materijal elementa koji se boji
        public int materialID; // id slike materijala iz resursa
        public MaterialProps materialElements; // parametri xTiling, yTiling, path to resource
        public bool simpleObjects; //  ukoliko dat element sadrzi standardne objekte
        public GameObject Object1;
        public GameObject Object2;
        public bool colorable; // postojanje palete za dati element
        /// <summary>
        /// Persisted per element position under the "colorActiveBathC" keys and used whenever the
        /// element is shown again.
        /// </summary>
        public int currentColorIndex; // trenutni color index za dati element
        public int defaultColorIndex;
        public int localizationIndex;
        public float localizationSize = 1.0f;
    }
    [Serializable]
    public class MaterialProps
    {
        /// <summary>
        /// Whole-number repeat counts, turned into the material's texture scale by
        /// ChangeMaterialForCategory.
        /// </summary>
        public int xTiling;
        public int yTiling;
        public string pathToResource;
    }
    [Serializable]
    public class ColoringPalette
    {
        public string name;
        /// <summary>
        /// Every element color index and every palette-length getter refers to this array.
        /// </summary>
        public Color[] list;
    }

    /// <summary>
    /// Collects every element whose unlockAtLvl equals level exactly, in category and then element
    /// order. Each entry carries the element's localization index, its name size, and a type that
    /// ReturnGlobalType derives from the category position; an empty list means nothing unlocks at
    /// that level.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        List<LevelElement> vracajRij = new List<LevelElement>();

        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].unlockAtLvl == level)
                {
                    LevelElement uzmiMe = new LevelElement();
                    uzmiMe.level = level;
                    uzmiMe.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
                    uzmiMe.sizeOfName = catArray[i].elements[j].localizationSize;
                    uzmiMe.typeOfElement = ReturnGlobalType(i);

                    vracajRij.Add(uzmiMe);
                }
            }
        }

        return vracajRij;
    }

    /// <summary>
    /// Maps by category position, not by categoryType: 0 gives Lavaboi, 1 gives Kade, 2 gives
    /// PodoviKupatilo, 4 gives TepisiKupatilo, and 3, 5 or any other value gives ZidoviKupatilo, so
    /// reordering catArray changes the result.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        if (category == 0) {
            return TypeOfDressElement.Lavaboi;
        } else if(category == 1) {
            return TypeOfDressElement.Kade;
        } else if (category == 2) {
            return TypeOfDressElement.PodoviKupatilo;
        } else if (category == 4) {
            return TypeOfDressElement.TepisiKupatilo;
        } else {
            return TypeOfDressElement.ZidoviKupatilo;
        }
    }
    #endregion Klase struktura specificnih katagorija

    /// <summary>
    /// items and size are both indexed by each element's localizationIndex, so both arrays must be
    /// longer than the largest localizationIndex in catArray; elementName is overwritten while
    /// localizationSize is replaced.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size)
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
                catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }
        }
    }

    public void SetElementNames()
    {
    }
}
