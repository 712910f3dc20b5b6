/*
 * Keeps a catalogue of kitchen decoration choices in categories and records, for each element,
 * whether it is seen, bought, active or current. It also applies a chosen element to the scene.
 * Previews go through ViewElement, which either shows one object out of a category's objects or
 * swaps the texture and colour on one of four shared materials. SetElement previews an element and
 * also makes it the single active element in its category. Seen and bought flags are loaded in
 * OnEnable and saved by SetOnEnd; active indices and colours go to PlayerPrefs and are restored by
 * GetActiveData. Every "current" query reads the category stored by the most recent ViewElement
 * call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Malee;

public class DecorKuhinja : MonoBehaviour {
    [System.Serializable]
    public class ElementList : ReorderableArray<Element> { }

    [System.Serializable]
    public class Category {
        /// <summary>
        /// The type decides how ViewElement applies an element: Elementi and Frizideri toggle
        /// GameObjects, while Zid, Pod and Stoljnak change a shared material. Prozor matches a
        /// branch in each material method, but none of those branches does anything.
        /// </summary>
        public enum Type {
            Frizideri,
            Elementi,
            Zid,
            Pod,
            Stoljnak,
            Prozor
        }
        public string categoryName;
        public Type categoryType;
        [Reorderable]
        public ElementList elements;
        public bool colorableSimple;
        public int paletteIndex;
    }
    [System.Serializable]
    public class Element {
        public string elementName;
        public bool unlocked;
        public bool bought;
        public bool seen;
        public bool boolNew;
        public bool active;
        public bool current;
        public bool premium;
        /// <summary>
        /// An element with 0 here counts as new or accessible only once bought. An element with 1
        /// is never counted as unseen by the unseen tests, because those tests require a value
        /// above 1.
        /// </summary>
        public int unlockAtLvl;
        public int price;
        public bool materialChange;
        public Material mat;
        /// <summary>
        /// ChangeMaterialForCategory appends this number to the category's Resources folder path to
        /// form the texture path.
        /// </summary>
        public int materialID;
        public MaterialProps materialElements;
        public bool simpleObjects;
        /// <summary>
        /// For Elementi and Frizideri categories, ViewElement activates this object for the chosen
        /// element and deactivates it on every other element of the category, so each element in
        /// those categories needs one assigned.
        /// </summary>
        public GameObject Object1;
        public GameObject Object2;
        public bool colorable;
        /// <summary>
        /// Kept in step with PlayerPrefs by setCurrentColorIndex; it is an index into palette.list,
        /// so it must be below the palette length when it is used.
        /// </summary>
        public int currentColorIndex;
        public int defaultColorIndex;
        public int localizationIndex;
        public float localizationSize = 1f;
    }

    [System.Serializable]
    public class MaterialProps {
        public int xTiling;
        public int yTiling;
        public string pathToResource;
    }
    [System.Serializable]
    public class ColoringPalette {
        public string name;
        public Color[] list;
    }
    /// <summary>
    /// ZidoviMat, PodMat, StoljnakMat and ProzorMat are shared material assets; changing their
    /// colour or texture changes every renderer that uses them, so each category shows only one
    /// look at a time.
    /// </summary>
    public Material ZidoviMat;
    [Space(5)]
    public Material PodMat;
    [Space(5)]
    public Material StoljnakMat;
    [Space(5)]
    public Material ProzorMat;
    /// <summary>
    /// Set only inside ViewElement. Every method that works on "the current element" indexes
    /// catArray with it.
    /// </summary>
    int currentCategoryIndex;
    [Space(10)]
    public Category[] catArray;
    /// <summary>
    /// One palette serves all elements; the palette-length getters return its length whatever
    /// argument they receive.
    /// </summary>
    public ColoringPalette palette;
    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;
    public DressUpLocalization dressLocalization;

    /// <summary>
    /// Resources folder prefixes; materialID is appended without a separator, so an ID of 7 loads
    /// "MenjanjeSoba/ZajednickiPaterniZid/7".
    /// </summary>
    string pathToResourcesZidovi = "MenjanjeSoba/ZajednickiPaterniZid/";
    string pathToResourcesPodovi = "MenjanjeSoba/PaterniPodoviZajednicki/";
    string pathToResourcesStoljnaci = "MenjanjeSoba/PaterniStoljnaci/";


    bool start = true;
    public bool ExecuteInThisScene = true;
    public void SetNewElementsBadgeMainInterface()
    {
        // Adds up the per-category counts of unseen unlocked elements. The badge is shown only
        // when the sum is above zero, but its text is written even when the sum is 0.
        List<int> newElementsCount = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int totalElementsCount = 0;
        for (int i = 0; i < newElementsCount.Count; i++)
        {
            totalElementsCount += newElementsCount[i];
        }

        if (totalElementsCount == 0)
        {
            MainDressUpBadge.SetActive(false);
        }
        else
        {
            MainDressUpBadge.SetActive(true);

        }

        newElementsCountBadge.text = totalElementsCount.ToString();
    }
    /// <summary>
    /// Returns one count per category, in catArray order. An element counts if it is unseen and
    /// either unlocked by level (unlockAtLvl above 1 and not above Konstante.level) or unlocked by
    /// purchase (unlockAtLvl 0 and bought). For example, at level 5, unseen elements with unlock
    /// levels 3, 6, 1, and 0 with bought set give a count of 2.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {
        // The list is first filled with zeros so that the second loop can assign by category
        // index.
        List<int> retValue = new List<int>();
        for (int i = 0; i < catArray.Length; i++)
        {
            retValue.Add(0);
        }


        for (int i = 0; i < catArray.Length; i++)
        {
            int numOfElements = 0;
            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                if (catArray[i].elements[j].seen==false&& Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1)
                {
                    numOfElements++;
                }
                else if (catArray[i].elements[j].unlockAtLvl == 0 && catArray[i].elements[j].seen == false && catArray[i].elements[j].bought == true)
                {
                    numOfElements++;
                }
            }
            retValue[i] = numOfElements;
        }

        return retValue;
    }
    /// <summary>
    /// Counts the elements in one category that are either unseen-and-unlocked under the same rule
    /// as the badge count, or already seen. For example, at level 5 with elements {seen, unlock 3},
    /// {unseen, unlock 4} and {unseen, unlock 9}, the result is 2.
    /// </summary>
    public int BrojAktvnihElemenata(int kategorija) {
        int ret = 0;

        for (int j = 0; j < catArray[kategorija].elements.Length; j++) {
            if (catArray[kategorija].elements[j].seen == false && Konstante.level >= catArray[kategorija].elements[j].unlockAtLvl && catArray[kategorija].elements[j].unlockAtLvl > 1)
            {
                ret++;
            }
            else if (catArray[kategorija].elements[j].unlockAtLvl == 0 && catArray[kategorija].elements[j].seen == false && catArray[kategorija].elements[j].bought == true)
            {
                ret++;
            }
            else if(catArray[kategorija].elements[j].seen == true)
            {
                ret++;
            }                    
        }

        return ret;
    }
    /// <summary>
    /// Returns the indices whose boolNew flag is set. Nothing in this method clears the flags;
    /// ViewNextNewElement clears them one at a time.
    /// </summary>
    public List<int> getNewElements(int categoryIndex)
    {
        List<int> retValue = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {

            if (catArray[categoryIndex].elements[i].boolNew == true)
            {
                retValue.Add(i);
            }
        }
        return retValue;
    }
    /// <summary>
    /// Returns the same set of element indices that
    /// GetCategoryIndecesAndElementsNumberForUnseenElements counts for this category, in ascending
    /// order.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex)
    {
        List<int> retValue = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {

            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
            {
                retValue.Add(i);
            }            else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought == true)
            {
                retValue.Add(i);
            }
        }
        return retValue;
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
    /// The order matters: ViewElement marks the element current and applies its visuals, then
    /// SetActiveProp makes it the category's only active element.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }
    /// <summary>
    /// Clears active on every element of the category before setting it on one, so at most one
    /// element per category is active afterwards.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex)
    {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }
    /// <summary>
    /// Re-previews each category's active element, which undoes any browsing that moved current
    /// away from it. Because ViewElement sets currentCategoryIndex, afterwards it points at the
    /// last category that has an active element.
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
    /// Same as ResetElements, but it leaves the category at exceptThisCat alone so that category's
    /// preview is not disturbed.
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
    /// Walks every element of the category. At the chosen index it applies the visuals and marks
    /// the element seen; every element has current cleared, and the chosen one gets it back after
    /// the loop. elementIndex must be a valid index, otherwise the final assignment throws.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex)
    {
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (j == elementIndex)
            {
                // Object categories: hide every element's Object1, then show the chosen element's
                // Object1.
                if ((catArray[categoryIndex].categoryType == Category.Type.Elementi || catArray[categoryIndex].categoryType == Category.Type.Frizideri))
                {
                    for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
                    {
                        catArray[categoryIndex].elements[i].Object1.SetActive(false);
                    }
                    catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);

                }
                else
                {
                    // Material categories: load the texture first, then set the colour. A
                    // colourable element gets its stored palette colour and any other element
                    // resets the material to white, so a colour left by a previous element does
                    // not carry over.
                    ChangeMaterialForCategory(categoryIndex, elementIndex);
                    if (catArray[categoryIndex].elements[elementIndex].colorable == true)
                    {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else
                    {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }
                }

                currentCategoryIndex = categoryIndex;
                // Marks the element seen if the level has reached its unlock level. Unlike the
                // unseen tests, this check has no unlockAtLvl above 1 condition, so elements with
                // unlock level 0 or 1 get marked too.
                if (catArray[categoryIndex].elements[j].seen == false && Konstante.level >= catArray[categoryIndex].elements[j].unlockAtLvl)
                {
                    catArray[categoryIndex].elements[j].seen = true;
                }
            }

            catArray[categoryIndex].elements[j].current = false;
        }
        catArray[categoryIndex].elements[elementIndex].current = true;

        // Swapping mainTexture can leave the previous Resources texture unreferenced; this call
        // lets Unity release it.
        Resources.UnloadUnusedAssets();

    }
    /// <summary>
    /// Sets the shared material's colour for Zid, Pod, Stoljnak or Prozor categories. Object
    /// categories do not reach any branch here, but their index is still stored. The index must be
    /// within palette.list, otherwise the array access throws.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.color = palette.list[palletteColorIndex];

        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod)
        {
            PodMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak)
        {
            StoljnakMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Prozor)
        {
            ProzorMat.color = palette.list[palletteColorIndex];
        }

        // Stores the index on the element and also writes it to PlayerPrefs.
        setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
    }

    public bool ReturnIsColorableElement()
    {
        // Relies on the current category having a current element; if none is marked,
        // getCurrentElementIndex returns 1000 and the index throws.
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
    }
    public void ColorElementToWhite(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod)
        {
            PodMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak)
        {
            StoljnakMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Prozor)
        {
        }
    }
    void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            // If the resource is missing or is not a Texture2D, the as cast yields null and the
            // material ends up with no texture. Tiling comes from the element's MaterialProps; for
            // example, xTiling 4 and yTiling 2 repeat the texture four times across and twice
            // down.
            ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
            ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod)
        {
            PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
            PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak)
        {
            StoljnakMat.mainTexture = Resources.Load(pathToResourcesStoljnaci + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
            StoljnakMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.yTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Prozor)
        {
        }
    }
    public int getCurrentCategoryIndex()
    {
        return currentCategoryIndex;
    }

    public int getDefaultColorIndex(int categoryIndex, int elementIndex)
    {

        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;

    }

    /// <summary>
    /// Returns the in-memory value, which GetActiveData loads from PlayerPrefs and
    /// setCurrentColorIndex updates.
    /// </summary>
    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }

    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        // The key encodes both indices; for example, category 3 element 12 writes
        // "colorActiveKuhinjaC3E12". SetActiveData and GetActiveData use the same pattern.
        PlayerPrefs.SetInt("colorActiveKuhinjaC" + categoryIndex + "E" + elementIndex, colorIndex);
    }

    public int getColorPaletteLengthForCurrentElement(int elementIndex)
    {
        return palette.list.Length;
    }

    public int getColorPaletteLengthForNextElement(int categoryIndex)
    {
        return palette.list.Length;
    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex)
    {
        return palette.list.Length;
    }

    /// <summary>
    /// Wraps forward. With 4 elements and current 3 it returns 0. If no element is current,
    /// getCurrentElementIndex gives 1000, so 1001 is past the end and the result is 0.
    /// </summary>
    public int getNextElementIndex(int categoryIndex)
    {
        int nextElementIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextElementIndex = 0;
        }
        if (nextElementIndex < 0)
        {
            nextElementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        return nextElementIndex;
    }

    /// <summary>
    /// Wraps backward. With 4 elements and current 0 it returns 3. If no element is current, 999 is
    /// past the end and the result is 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex)
    {
        int prevElementIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (prevElementIndex < 0)
        {
            prevElementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (prevElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            prevElementIndex = 0;
        }
        return prevElementIndex;
    }

    /// <summary>
    /// Returns a copy of the shared palette; the element arguments do not affect which colours come
    /// back.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        Color[] ret = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
        {
            ret[i] = palette.list[i];
        }

        return ret;
    }
    /// <summary>
    /// Previews the first element still flagged new and clears its flag, so repeated calls step
    /// through the new elements in order. If none is flagged, nothing happens.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex)
    {

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {

            if (catArray[categoryIndex].elements[i].boolNew == true)
            {
                catArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);
                break;
            }
        }
    }

    /// <summary>
    /// Previews the first element that passes the unseen test. ViewElement then marks it seen, so
    /// repeated calls move on to the next one.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {

            if (catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
            {
                ViewElement(categoryIndex, i);
                break;
            }
            else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought == true)
            {
                ViewElement(categoryIndex, i);
                break;
            }
        }
    }
    /// <summary>
    /// Steps to the next element with wrap-around. When Konstante.otkljucaniSviItemi is set, the
    /// next element is previewed whatever its lock state.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
    {
        int currIndex = getCurrentElementIndex(categoryIndex);
        int nextElementIndex = getCurrentElementIndex(categoryIndex) + 1;
        if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextElementIndex = 0;
        }
        if (nextElementIndex < 0)
        {
            nextElementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, nextElementIndex);
            return;
        }

        // The candidate is accepted if it is unlocked by level (nonzero unlock level not above
        // Konstante.level), already seen, or bought.
        if ((catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[nextElementIndex].seen || catArray[categoryIndex].elements[nextElementIndex].bought)
        {
            currIndex = nextElementIndex;
        }
        else
        {
            // Otherwise the method scans forward, without wrapping, for the first bought element.
            // If there is none, it scans forward for the first accessible element. If neither scan
            // finds one, index 0 is used. Example: 5 elements at level 4, current 2; element 3
            // unlocks at 10 and is unseen and unbought, element 4 is bought, so element 4 is
            // previewed.
            bool searchForFirstItemBought = false;
            int firstItemBoughtIndex = 0;
            for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
            {
                if (catArray[categoryIndex].elements[i].bought)
                {
                    firstItemBoughtIndex = i;
                    searchForFirstItemBought = true;
                    break;
                }
            }

            if (searchForFirstItemBought == false)
            {
                int korektovanIndex = 0;
                for (int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought)
                    {
                        korektovanIndex = i;
                        break;
                    }
                }

                nextElementIndex = korektovanIndex;
                currIndex = nextElementIndex;
            }
            else
            {
                nextElementIndex = firstItemBoughtIndex;
                currIndex = nextElementIndex;
            }
        }
        ViewElement(categoryIndex, currIndex);
    }

    /// <summary>
    /// Mirror of ViewNextElement going backward. The bought scan stops above index 0, and the
    /// following scan reaches index 0 with the broader accessibility test. If neither finds
    /// anything, index 0 is used.
    /// </summary>
    public void ViewPrevElement(int categoryIndex)
    {
        int currIndex = getCurrentElementIndex(categoryIndex);
        int nextElementIndex = getCurrentElementIndex(categoryIndex) - 1;
        if (nextElementIndex < 0)
        {
            nextElementIndex = catArray[categoryIndex].elements.Length - 1;
        }
        if (nextElementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            nextElementIndex = 0;
        }

        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, nextElementIndex);
            return;
        }


        if ((catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[nextElementIndex].seen || catArray[categoryIndex].elements[nextElementIndex].bought)
        {
            currIndex = nextElementIndex;
        }
        else
        {
            bool searchForFirstItemBought = false;
            int firstItemBoughtIndex = 0;
            for (int i = nextElementIndex; i > 0; i--)
            {
                if (catArray[categoryIndex].elements[i].bought)
                {
                    firstItemBoughtIndex = i;
                    searchForFirstItemBought = true;
                    break;
                }
            }

            if (searchForFirstItemBought == false)
            {
                int korektovanIndex = 0;
                for (int i = nextElementIndex; i >= 0; i--)
                {
                    if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought)
                    {
                        korektovanIndex = i;
                        break;
                    }
                }

                nextElementIndex = korektovanIndex;
                currIndex = nextElementIndex;
            }
            else
            {
                nextElementIndex = firstItemBoughtIndex;
                currIndex = nextElementIndex;
            }
        }



        ViewElement(categoryIndex, currIndex);
    }

    /// <summary>
    /// Sets bought, not unlocked; the unlock and select tests read bought.
    /// </summary>
    public void SetItemsUnlocked(int category, int element)
    {
        catArray[category].elements[element].bought = true;
    }

    /// <summary>
    /// Returns the first element flagged current, or 1000 if none is. Callers that index catArray
    /// with the result need a current element to exist.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex)
    {
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].current == true)
            {
                return j;
            }
        }

        return 1000;
    }
    /// <summary>
    /// Returns the first element flagged active, or 1000 if none is. GetActiveData uses it as the
    /// fallback when no index is stored.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex)
    {
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            if (catArray[categoryIndex].elements[j].active == true)
            {
                return j;
            }
        }

        return 1000;
    }
    public string GetElementName(int categoryIndex, int elementIndex)
    { return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex); }
    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }
    public bool IsCurrentElementSelected()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active == true)
        {
            return true;
        }
        else return false;
    }
    /// <summary>
    /// Reports false as soon as the level has reached the unlock level. Above it, an unbought
    /// premium element reports false, a non-premium unbought element with a price of 0 or more
    /// reports true, and a bought element reports false.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return false;
        }
        else
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return false;
            }
            else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Decides whether the current element can be applied. With a nonzero unlock level already
    /// reached, it is blocked only if it is premium and Konstante.fullGame is false, or if it has a
    /// positive price and is not bought. Otherwise only a bought element passes. For example,
    /// unlock 3 at level 5 with price 0 gives true; unlock 0 and not bought gives false.
    /// </summary>
    public bool IsCurrentElementSelect()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && Konstante.fullGame == false)
            {
                return false;
            }
            else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == true)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsCurrentElementPremium()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
        {
            return true;
        }
        else return false;
    }
    /// <summary>
    /// True only for an unbought element with a positive price whose nonzero unlock level has been
    /// reached; elements still above the player's level are not buyable here.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        else return false;
    }
    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }
    /// <summary>
    /// Below the unlock level, each missing level adds 500 to the base price, capped at 5000. For
    /// example, price 300 with unlock 8 at level 5 gives 3*500+300 = 1800; price 1000 with unlock
    /// 20 at level 1 gives 10500, which is capped to 5000.
    /// </summary>
    public int getCurrentElementPrice()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else
        {

            int itemPrice = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int unlockAtLvl = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int raze = unlockAtLvl - Konstante.level;

            int priceWLvlAdded = raze * 500 + itemPrice;
            if (priceWLvlAdded > 5000)
            {
                priceWLvlAdded = 5000;
            }



            return priceWLvlAdded;
        }
    }
    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }
    /// <summary>
    /// Writes the current index of categories 0 to 5 and the colour index of every element in
    /// categories 2 to 5, then flushes with PlayerPrefs.Save. catArray needs at least six
    /// categories, and a category with no current element stores 1000.
    /// </summary>
    void SetActiveData()
    {
        PlayerPrefs.SetInt("kuhinjaActive" + 0, getCurrentElementIndex(0));
        PlayerPrefs.SetInt("kuhinjaActive" + 1, getCurrentElementIndex(1));
        PlayerPrefs.SetInt("kuhinjaActive" + 2, getCurrentElementIndex(2));
        PlayerPrefs.SetInt("kuhinjaActive" + 3, getCurrentElementIndex(3));
        PlayerPrefs.SetInt("kuhinjaActive" + 4, getCurrentElementIndex(4));
        PlayerPrefs.SetInt("kuhinjaActive" + 5, getCurrentElementIndex(5));

        int categoryIndex = 5;
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            PlayerPrefs.SetInt("colorActiveKuhinjaC5E" + j, getCurrentColorIndex(categoryIndex, j));
        }
        categoryIndex = 4;
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            PlayerPrefs.SetInt("colorActiveKuhinjaC4E" + j, getCurrentColorIndex(categoryIndex, j));
        }
        categoryIndex = 3;
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
          PlayerPrefs.SetInt("colorActiveKuhinjaC3E" + j, getCurrentColorIndex(categoryIndex, j));
        }

        categoryIndex = 2;
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            PlayerPrefs.SetInt("colorActiveKuhinjaC2E" + j, getCurrentColorIndex(categoryIndex, j));
        }

        PlayerPrefs.Save();
    }
    /// <summary>
    /// Loads each category's seen flags as a bool array sized to the element count and copies it
    /// element by element. The array returned for key "KuhinjaSeen" plus the category index must be
    /// at least that long.
    /// </summary>
    public void GetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {

            var notSeenBool = PlayerPrefsX.GetBoolArray("KuhinjaSeen" + i, false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].seen = notSeenBool[j];
            }
        }
    }
    /// <summary>
    /// Inverse of GetNotSeenObj: packs the seen flags of each category into an array and stores it
    /// under the same per-category key.
    /// </summary>
    public void SetNotSeenObj()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] unseenBool = new bool[catArray[i].elements.Length];

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                unseenBool[j] = catArray[i].elements[j].seen;
            }

            PlayerPrefsX.SetBoolArray("KuhinjaSeen" + i, unseenBool);
        }
    }

    /// <summary>
    /// Stores bought flags per category under "boughtKuhinja" plus the category index.
    /// GetBoughtElements reads the same key back.
    /// </summary>
    void SetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {
            bool[] boughtBool = new bool[catArray[i].elements.Length];

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                boughtBool[j] = catArray[i].elements[j].bought;
            }

            PlayerPrefsX.SetBoolArray("boughtKuhinja" + i, boughtBool);
        }
    }

    void GetBoughtElements()
    {
        for (int i = 0; i < catArray.Length; i++)
        {

            var buughtBool = PlayerPrefsX.GetBoolArray("boughtKuhinja" + i, false, catArray[i].elements.Length);

            for (int j = 0; j < catArray[i].elements.Length; j++)
            {
                catArray[i].elements[j].bought = buughtBool[j];
            }
        }
    }
    /// <summary>
    /// Restores seen and bought flags each time the component is enabled, so the unlock and badge
    /// tests work on saved progress.
    /// </summary>
    private void OnEnable()
    {
        GetNotSeenObj();
        GetBoughtElements();
    }
    /// <summary>
    /// Saves seen and bought flags and then calls PlayerPrefs.Save, which writes them to disk
    /// instead of leaving them only in memory.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();
        SetBoughtElements();
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Commits the previewed element of one category: it stores the current index, makes it active
    /// through SetElement, and for categories 2 to 5 stores its colour too. Indices outside 0 to 5
    /// do nothing.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        switch (categoryIndex)
        {
            case 0:
                PlayerPrefs.SetInt("kuhinjaActive" + 0, getCurrentElementIndex(0));
                SetElement(categoryIndex, getCurrentElementIndex(0));
                break;
            case 1:
                PlayerPrefs.SetInt("kuhinjaActive" + 1, getCurrentElementIndex(1));
                SetElement(categoryIndex, getCurrentElementIndex(1));
                break;
            case 2:
                PlayerPrefs.SetInt("kuhinjaActive" + 2, getCurrentElementIndex(2));
                SetElement(categoryIndex, getCurrentElementIndex(2));
                PlayerPrefs.SetInt("colorActiveKuhinjaC2E" + getCurrentElementIndex(2), getCurrentColorIndex(2, (getCurrentElementIndex(2))));
                break;
            case 3:
                PlayerPrefs.SetInt("kuhinjaActive" + 3, getCurrentElementIndex(3));
                SetElement(categoryIndex, getCurrentElementIndex(3));
                PlayerPrefs.SetInt("colorActiveKuhinjaC3E" + getCurrentElementIndex(3), getCurrentColorIndex(3, (getCurrentElementIndex(3))));
                break;
            case 4:
                PlayerPrefs.SetInt("kuhinjaActive" + 4, getCurrentElementIndex(4));
                SetElement(categoryIndex, getCurrentElementIndex(4));
                PlayerPrefs.SetInt("colorActiveKuhinjaC4E" + getCurrentElementIndex(4), getCurrentColorIndex(4, (getCurrentElementIndex(4))));
                break;
            case 5:
                PlayerPrefs.SetInt("kuhinjaActive" + 5, getCurrentElementIndex(5));
                SetElement(categoryIndex, getCurrentElementIndex(5));
                PlayerPrefs.SetInt("colorActiveKuhinjaC5E" + getCurrentElementIndex(5), getCurrentColorIndex(5, (getCurrentElementIndex(5))));
                break;
        }
    }
    /// <summary>
    /// Restores saved colours for categories 2 to 5, then the saved selection for categories 0 to
    /// 5, then refreshes the badge.
    /// </summary>
    public void GetActiveData()
    {
        // Categories 2 and 3 default to palette index 0; categories 4 and 5 default to each
        // element's defaultColorIndex. Each ColorElement call overwrites the category's shared
        // material, so after a loop the material holds the last element's colour until SetElement
        // below applies the selected one.
        int categoryIndex = 2;
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            // setCurrentColorIndex also writes the value back to PlayerPrefs, so loading writes
            // the same key again.
            setCurrentColorIndex(categoryIndex, j, PlayerPrefs.GetInt("colorActiveKuhinjaC2E" + j, 0));
            ColorElement(categoryIndex, j, getCurrentColorIndex(categoryIndex, j));
        }
        categoryIndex = 3;
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            setCurrentColorIndex(categoryIndex, j, PlayerPrefs.GetInt("colorActiveKuhinjaC3E" + j, 0));
            ColorElement(categoryIndex, j, getCurrentColorIndex(categoryIndex, j));
        }
        categoryIndex = 4;
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            int defaultColorIndex = getDefaultColorIndex(categoryIndex, j);
            setCurrentColorIndex(categoryIndex, j, PlayerPrefs.GetInt("colorActiveKuhinjaC4E" + j, defaultColorIndex));
            ColorElement(categoryIndex, j, getCurrentColorIndex(categoryIndex, j));
        }
        categoryIndex = 5;
        for (int j = 0; j < catArray[categoryIndex].elements.Length; j++)
        {
            int defaultColorIndex = getDefaultColorIndex(categoryIndex, j);
            setCurrentColorIndex(categoryIndex, j, PlayerPrefs.GetInt("colorActiveKuhinjaC5E" + j, defaultColorIndex));
            ColorElement(categoryIndex, j, getCurrentColorIndex(categoryIndex, j));
        }

        
        // Falls back to the element already flagged active when no index is stored. If neither
        // exists, the index is 1000 and SetElement throws.
        SetElement(0, PlayerPrefs.GetInt("kuhinjaActive" + 0, getActiveElementIndex(0)));
        SetElement(1, PlayerPrefs.GetInt("kuhinjaActive" + 1, getActiveElementIndex(1)));
        SetElement(2, PlayerPrefs.GetInt("kuhinjaActive" + 2, getActiveElementIndex(2)));
        SetElement(3, PlayerPrefs.GetInt("kuhinjaActive" + 3, getActiveElementIndex(3)));
        SetElement(4, PlayerPrefs.GetInt("kuhinjaActive" + 4, getActiveElementIndex(4)));
        SetElement(5, PlayerPrefs.GetInt("kuhinjaActive" + 5, getActiveElementIndex(5)));
        SetNewElementsBadgeMainInterface();
    }

    void OnApplicationPause(bool paused)
    {
    }

    /// <summary>
    /// Both arrays are indexed by each element's localizationIndex, so they must be longer than the
    /// largest such index in any category.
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

    /// <summary>
    /// Maps by position in catArray, not by categoryType. Positions 0, 1, 2 and 4 have their own
    /// values; 3, 5 and any other index all return ZidoviKuhinja.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        if (category == 0) return TypeOfDressElement.KuhinjskiElementi;
        else if (category == 1) return TypeOfDressElement.Frizideri;
        else if (category == 2) return TypeOfDressElement.PodoviKuhinja;
        else if (category == 4) return TypeOfDressElement.Stoljnjaci;
        return TypeOfDressElement.ZidoviKuhinja;
    }

    /// <summary>
    /// Collects an entry for every element in any category whose unlock level equals level. Passing
    /// 0 therefore returns the purchase-only elements.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {

        List<LevelElement> returnList = new List<LevelElement>();

        for (int i = 0; i < catArray.Length; i++)
        {

            for (int y = 0; y < catArray[i].elements.Length; y++)
            {
                if (catArray[i].elements[y].unlockAtLvl == level)
                {
                    LevelElement temp = new LevelElement();
                    temp.level = level;
                    temp.nameOfElementIndex = catArray[i].elements[y].localizationIndex;
                    temp.sizeOfName = catArray[i].elements[y].localizationSize;
                    temp.typeOfElement = ReturnGlobalType(i);
                    returnList.Add(temp);
                }
            }


        }

        return returnList;

    }
}
