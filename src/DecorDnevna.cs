/*
 * Keeps inspector-configured categories of decoration elements and drives both their preview and
 * the saved choice. ViewElement is the central step: it shows one element of a category, either by
 * toggling that element's object or by loading a texture into one of the shared materials. It then
 * recolors the element from the palette, marks it seen and makes it the category's current
 * element; SetElement also makes it the active, chosen one. Navigation, lock and price queries act
 * on the current element of the category viewed last, which is tracked in currentCategoryIndex.
 * Seen and bought flags go through PlayerPrefsX arrays in OnEnable and SetOnEnd, while chosen
 * indices and colors use PlayerPrefs keys that GetActiveData reads back to rebuild the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class DecorDnevna : MonoBehaviour {

    /// <summary>
    /// Resources folder prefixes. ChangeMaterialForCategory appends an element's materialID to the
    /// matching prefix to form the load path, so materialID 3 loads the prefix followed by "3".
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/ZajednickiPaterniZid/";
    private string pathToResourcesPodovi = "MenjanjeSoba/PaterniPodoviZajednicki/";
    private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiZajednicki/";

    /// <summary>
    /// Shared materials for the Zid, Pod, Tepih and Prozor category types. Elements of those types
    /// change these materials' texture and color instead of toggling objects, so every element of
    /// such a category writes to the same material.
    /// </summary>
    public Material ZidoviMat;

    [Space(5)]
    public Material PodMat;

    [Space(5)]
    public Material TepihMat;

    [Space(5)]
    public Material ProzorMat;

    private bool start = true;
    public bool ExecuteInThisScene = true;
    /// <summary>
    /// Category of the last ViewElement call. Every "current element" query below reads it, so
    /// those queries describe whatever was previewed most recently.
    /// </summary>
    private int currentCategoryIndex = 0;

    //Catgeories and its elements
    [Space(10)]
    public Category[] catArray;

    /// <summary>
    /// Serializable list type for the inspector; the code here only uses its Length and indexer.
    /// </summary>
    [System.Serializable]
    public class ElementList : Malee.ReorderableArray<Element>
    {
        
    }

   [System.Serializable]
    public class Category
    {
        public string categoryName;
        /// <summary>
        /// Decides how ViewElement, ColorElement and ChangeMaterialForCategory treat the category.
        /// The two Konzola types toggle per-element objects, and the other four edit one of the
        /// shared materials.
        /// </summary>
        public Type categoryType;
        public enum Type
        {
            KonzolaGames,
            KonzolaSlike,
            Zid,
            Pod,
            Tepih,
            Prozor
        };

        [Malee.Reorderable]
        public ElementList elements;
        public bool colorableSimple;
        public int paletteIndex;
    }

    /// <summary>
    /// Sums the per-category counts of unseen elements. MainDressUpBadge is shown only when the
    /// total is above zero, but the total is written to the text either way, so "0" is still set
    /// while the badge is hidden.
    /// </summary>
    public void SetNewElementsBadgeMainInterface()
    {
        List<int> categoriesWithElements = GetCategoryIndecesAndElementsNumberForUnseenElements();
        int count = 0;

        for (int i = 0; i < categoriesWithElements.Count; i++)
        {
            count += categoriesWithElements[i];
        }

		if (count == 0)
        {
            MainDressUpBadge.SetActive(false);
		}
        else
        {
            MainDressUpBadge.SetActive(true);
		}

        newElementsCountBadge.text = count.ToString();

    }

    /// <summary>
    /// Returns one count per category, in catArray order. An element counts when it is unseen and
    /// either has unlockAtLvl above 1 that Konstante.level has reached, or has unlockAtLvl 0 and is
    /// bought. Elements with unlockAtLvl 1 never count. Example: at level 4, unseen elements with
    /// unlockAtLvl 1, 3 and 6, plus an unseen bought one with 0, give a count of 2.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
    {

        List<int> categoriesWithNewElements = new List<int>();

        // The first loop only sizes the list so each category index can be assigned below.
        for (int c = 0; c < catArray.Length; c++)
        {
            categoriesWithNewElements.Add(0);
        }

        for (int c = 0; c < catArray.Length; c++)
        {
            int elementsNotSeenInThisCategory = 0;
            for (int e = 0; e < catArray[c].elements.Length; e++)
            {
                if (!catArray[c].elements[e].seen && Konstante.level >= catArray[c].elements[e].unlockAtLvl && catArray[c].elements[e].unlockAtLvl > 1)
                {
                    elementsNotSeenInThisCategory++;
                }
                else if (catArray[c].elements[e].unlockAtLvl == 0 && !catArray[c].elements[e].seen && catArray[c].elements[e].bought)
                {
                    elementsNotSeenInThisCategory++;
                }
            }
            categoriesWithNewElements[c] = elementsNotSeenInThisCategory;
        }

        return categoriesWithNewElements;

    }

    /// <summary>
    /// Indices of the elements flagged boolNew in one category, in ascending order; the list is
    /// empty if none are flagged.
    /// </summary>
    public List<int> getNewElements(int categoryIndex)
    {

        List<int> elementsNew = new List<int>();


        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            if (catArray[categoryIndex].elements[e].boolNew)
            {
                elementsNew.Add(e);
            }
        }

        return elementsNew;

    }

    /// <summary>
    /// Applies the same rule as the counting method above, but returns the qualifying element
    /// indices of one category instead of a count.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex)
    {

        List<int> elementsUnseen = new List<int>();


        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            if (!catArray[categoryIndex].elements[e].seen && Konstante.level >= catArray[categoryIndex].elements[e].unlockAtLvl && catArray[categoryIndex].elements[e].unlockAtLvl > 1)
            {
                elementsUnseen.Add(e);
            }
            else if (catArray[categoryIndex].elements[e].unlockAtLvl == 0 && !catArray[categoryIndex].elements[e].seen && catArray[categoryIndex].elements[e].bought)
            {
                elementsUnseen.Add(e);
            }
        }

        return elementsUnseen;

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
    /// Previews the element, then marks it active, so it ends up both current and active.
    /// ResetElements and GetActiveData rely on that active flag to restore it later.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex)
    {
        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Leaves exactly one element active per category. The previous choice is cleared first, so
    /// elementIndex must be inside the list, or the final assignment throws after every flag has
    /// already been cleared.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex)
    {
        //disable all elements, enable the ones that are selected

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            catArray[categoryIndex].elements[e].active = false;
        }

        catArray[categoryIndex].elements[elementIndex].active = true;

    }

    /// <summary>
    /// Re-applies the active element of each category through ViewElement, undoing any preview. As
    /// a side effect the active elements become current again, and currentCategoryIndex ends on the
    /// last category that has an active element.
    /// </summary>
    public void ResetElements()
    {
        for (int c = 0; c < catArray.Length; c++)
        {
            for (int e = 0; e < catArray[c].elements.Length; e++)
            {
                if (catArray[c].elements[e].active)
                {
                    ViewElement(c, e);
                }
            }
        }
    }


    /// <summary>
    /// Same restore as ResetElements, but category exceptThisCat is left untouched, so its preview
    /// stays on screen.
    /// </summary>
    public void ResetOtherElements(int exceptThisCat)
    {
        for (int c = 0; c < catArray. Length; c++)
        {
            if (c != exceptThisCat)
            {
                for (int e = 0; e < catArray[c].elements.Length; e++)
                {
                    if (catArray[c].elements[e].active)
                    {
                        ViewElement(c, e);
                    }
                }
            }
        }
    }

    public void ViewElement(int categoryIndex, int elementIndex)
    {

        //disable all elements for current category, enable the one that is selected


       for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            if (e == elementIndex)
            {
                // Konzola categories turn off every element's Object1, skipping unassigned ones,
                // then turn on the chosen one. The chosen element must have Object1 assigned.
                if (catArray[categoryIndex].categoryType == Category.Type.KonzolaGames || catArray[categoryIndex].categoryType == Category.Type.KonzolaSlike)
                {
                    for (int e1 = 0; e1 < catArray[categoryIndex].elements.Length; e1++)
                    {
                        if (catArray[categoryIndex].elements[e1].Object1 != null)
                            catArray[categoryIndex].elements[e1].Object1.SetActive(false);
                    }
                    catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);

                    if (catArray[categoryIndex].elements[elementIndex].colorable)
                    {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                }
                else
                {
                    // Other categories swap the texture into the shared material. The element's
                    // stored palette color is applied if it is colorable; otherwise the material
                    // is reset to white so a color from an earlier element does not linger.
                    ChangeMaterialForCategory(categoryIndex, elementIndex);

                    if (catArray[categoryIndex].elements[elementIndex].colorable)
                    {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
                    }
                    else
                    {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }
                }

                currentCategoryIndex = categoryIndex;

                // Seen is set only once the player's level reaches unlockAtLvl, so previewing a
                // still-locked element keeps it in the unseen counts.
                if (!catArray[categoryIndex].elements[e].seen && Konstante.level >= catArray[categoryIndex].elements[e].unlockAtLvl)
                {
                    catArray[categoryIndex].elements[e].seen = true;
                }

            }
            // Clears current on every element, including the chosen one; the line after the loop
            // sets it back, so exactly one element is current.
            catArray[categoryIndex].elements[e].current = false;

        }
        catArray[categoryIndex].elements[elementIndex].current = true;

        // Textures loaded by earlier previews are no longer referenced by the shared material once
        // replaced, so they can be freed here.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Writes palette color palletteColorIndex to whatever the category type points at, which must
    /// be a valid index into palette.list. The index is then recorded on the element and in
    /// PlayerPrefs, even when nothing was recolored (a non-colorable Konzola element).
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.color = palette.list[palletteColorIndex];
        }
        else if(catArray[categoryIndex].categoryType == Category.Type.Pod)
        {
            PodMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih)
        {
            TepihMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Prozor)
        {
            ProzorMat.color = palette.list[palletteColorIndex];
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.KonzolaGames)
        {
            if (catArray[categoryIndex].elements[elementIndex].colorable)
            {
                catArray[categoryIndex].elements[elementIndex].mat.color = palette.list[palletteColorIndex];
            }
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.KonzolaSlike)
        {
            if (catArray[categoryIndex].elements[elementIndex].colorable)
            {
                catArray[categoryIndex].elements[elementIndex].mat.color = palette.list[palletteColorIndex];
            }
        }
        setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
    }

    /// <summary>
    /// Reports the colorable flag of the current element in the category viewed last.
    /// </summary>
    public bool ReturnIsColorableElement()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].colorable;
    }

    /// <summary>
    /// Resets the shared material of a Zid, Pod or Tepih category to white. Prozor and the Konzola
    /// types leave their colors unchanged.
    /// </summary>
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
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih)
        {
            TepihMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Prozor)
        {
        }
    }


    /// <summary>
    /// Loads a texture from the category's Resources prefix plus materialID and sets the material's
    /// tiling from the element's materialElements. If no resource exists at that path, the as cast
    /// yields null and the material is left without a texture. Prozor categories get no texture
    /// change.
    /// </summary>
    private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
    {
        if (catArray[categoryIndex].categoryType == Category.Type.Zid)
        {
            ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if(catArray[categoryIndex].categoryType == Category.Type.Pod)
        {
            PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if((catArray[categoryIndex].categoryType == Category.Type.Tepih))
        {
            TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.yTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }                 
        else if(catArray[categoryIndex].categoryType == Category.Type.Prozor)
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

    public int getCurrentColorIndex(int categoryIndex, int elementIndex)
    {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }

    /// <summary>
    /// Saves under the key "colorActiveDnevnaC" + category + "E" + element; category 2 and element
    /// 5 give "colorActiveDnevnaC2E5". SetActiveData and GetActiveData use the same keys.
    /// PlayerPrefs.Save is not called here.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
    {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        PlayerPrefs.SetInt("colorActiveDnevnaC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
    }

    /// <summary>
    /// All three palette-length getters ignore their argument and return the size of the single
    /// shared palette.
    /// </summary>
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
    /// Wraps past the end to 0: with 5 elements, current 4 gives 0. If no element is current,
    /// getCurrentElementIndex yields 1000, and 1001 also wraps to 0 for any list shorter than 1001.
    /// </summary>
    public int getNextElementIndex(int categoryIndex)
    {
        int elementIndex = getCurrentElementIndex(categoryIndex) + 1;

        if (elementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            elementIndex = 0;
        }

        if (elementIndex < 0)
        {
            elementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        return elementIndex;
    }


    /// <summary>
    /// Wraps below zero to the last index: current 0 of 5 gives 4. With no current element, 999
    /// exceeds the last index of a short list and becomes 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex)
    {
        int elementIndex = getCurrentElementIndex(categoryIndex) - 1;

        if (elementIndex < 0 )
        {
            elementIndex = catArray[categoryIndex].elements.Length - 1;
        }

        if(elementIndex > catArray[categoryIndex].elements.Length - 1)
        {
            elementIndex = 0;
        }

        return elementIndex;
    }

    /// <summary>
    /// Returns a new array each call, holding the palette colors in order; the arguments do not
    /// change the result.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex)
    {
        Color[] colors = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

        for (int e = 0; e < getColorPaletteLengthForCurrentElement(elementIndex); e++)
        {
            colors[e] = palette.list[e];
        }

        return colors;

    }

    public ColoringPalette palette;

    [System.Serializable]
    public class ColoringPalette
    {
        public string name;
        public Color[] list;
    }

    /// <summary>
    /// Per-element data and state. current marks the previewed element and active the chosen one.
    /// The selection and navigation checks never treat unlockAtLvl 0 as unlocked by level, so such
    /// an element only becomes available once bought (or, for navigation, seen).
    /// </summary>
    [System.Serializable]
    public class Element
    {
        public string elementName;
        public bool unlocked;
        public bool bought;
        public bool seen;
        public bool boolNew;
        public bool active;
        public bool current;
        public bool premium;
        public int unlockAtLvl;
        public int price;


        public bool materialChange;
       
        public Material mat;
        public int materialID;
        public MaterialProps materialElements;

        public bool simpleObjects;
      public GameObject Object1;
      public GameObject Object2;
        public bool colorable;

        public int defaultColorIndex;
        public int currentColorIndex;
        public int localizationIndex;
        /// <summary>
        /// Label scale used alongside the name; ChangeLanguage overwrites it with a value from its
        /// size array.
        /// </summary>
        public float localizationSize = 1;

    }

    [System.Serializable]
    public class MaterialProps
    {
        /// <summary>
        /// ChangeMaterialForCategory reads these values to build the material's mainTextureScale.
        /// </summary>
        public int xTiling;
        public int yTiling;
        public string pathToResource;
    }

    /// <summary>
    /// Clears boolNew on the first flagged element and previews it, so repeated calls step through
    /// the flagged elements in ascending order. Nothing happens if no element is flagged.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex)
    {

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            if (catArray[categoryIndex].elements[e].boolNew)
            {
                //make it unseen
                catArray[categoryIndex].elements[e].boolNew = false;

                ViewElement(categoryIndex, e);
                break;
            }

        }

    }

    /// <summary>
    /// Previews the lowest-index element that getUnseenElements would return. ViewElement then
    /// marks it seen, as long as Konstante.level is not below its unlockAtLvl, so the next call
    /// moves on to the following element.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex)
    {

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            if (!catArray[categoryIndex].elements[e].seen && Konstante.level >= catArray[categoryIndex].elements[e].unlockAtLvl && catArray[categoryIndex].elements[e].unlockAtLvl > 1)
            {

                ViewElement(categoryIndex, e);
                break;

            }
            else if (catArray[categoryIndex].elements[e].unlockAtLvl == 0 && !catArray[categoryIndex].elements[e].seen && catArray[categoryIndex].elements[e].bought)
            {
                ViewElement(categoryIndex, e);
                break;
            }
        }

    }

    /// <summary>
    /// Moves the preview one step forward, skipping unavailable elements. Example: 6 elements,
    /// level 3, current 1; element 2 needs level 5 and is unseen and unbought, element 3 needs
    /// level 2, and element 4 is bought. The bought search finds 4, so 4 is shown even though 3 is
    /// nearer.
    /// </summary>
    public void ViewNextElement(int categoryIndex)
    {

        int elementIndex = getCurrentElementIndex(categoryIndex);
        int elementIndexNext = getCurrentElementIndex(categoryIndex) + 1;

        if (elementIndexNext > catArray[categoryIndex].elements.Length - 1)
        {
            elementIndexNext = 0;
        }

        if (elementIndexNext < 0)
        {
            elementIndexNext = catArray[categoryIndex].elements.Length - 1;
        }

        // While Konstante.otkljucaniSviItemi is set, the wrapped neighbour is shown with no lock
        // checks.
        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, elementIndexNext);
            return;
        }

        // An element is reachable when its unlockAtLvl is nonzero and reached, or when it has been
        // seen or bought.
        if ((catArray[categoryIndex].elements[elementIndexNext].unlockAtLvl != 0 && catArray[categoryIndex].elements[elementIndexNext].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[elementIndexNext].seen || catArray[categoryIndex].elements[elementIndexNext].bought)
        {
            elementIndex = elementIndexNext;
        }
        else
        {

            // Otherwise the list is searched forward to its end for the first bought element. That
            // element is chosen even if a nearer level-reached element exists.
            bool bought = false;
            int nextBoughtIndex = 0;
            for (int e = elementIndexNext; e < catArray[categoryIndex].elements.Length; e++)
            {
                if (catArray[categoryIndex].elements[e].bought)
                {
                    nextBoughtIndex = e;
                    bought = true;
                    break;
                }
            }

            // With no bought element ahead, the first reachable element ahead is used. The search
            // does not wrap, and if nothing qualifies lastNotLocked stays 0, so the view falls
            // back to the first element.
            if (!bought)
            {

                int lastNotLocked = 0;
                for (int e = elementIndexNext; e < catArray[categoryIndex].elements.Length; e++)
                {
                    if ((catArray[categoryIndex].elements[e].unlockAtLvl != 0 && catArray[categoryIndex].elements[e].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[e].seen || catArray[categoryIndex].elements[e].bought)
                    {
                        lastNotLocked = e;
                        break;
                    }
                }

                elementIndexNext = lastNotLocked;
                elementIndex = elementIndexNext;
            }
            else
            {
                elementIndexNext = nextBoughtIndex;
                elementIndex = elementIndexNext;
            }

        }


        ViewElement(categoryIndex, elementIndex);

    }



    /// <summary>
    /// Mirror of ViewNextElement, moving backward: the wrapped neighbour is shown if reachable;
    /// otherwise the code searches downward, first for a bought element, then for any reachable
    /// one.
    /// </summary>
    public void ViewPrevElement(int categoryIndex)
    {

        int elementIndex = getCurrentElementIndex(categoryIndex);
        int elementIndexPrev = getCurrentElementIndex(categoryIndex) - 1;

        if (elementIndexPrev < 0)
        {
            elementIndexPrev = catArray[categoryIndex].elements.Length - 1;
        }

        if (elementIndexPrev > catArray[categoryIndex].elements.Length - 1)
        {
            elementIndexPrev = 0;
        }


        if (Konstante.otkljucaniSviItemi)
        {
            ViewElement(categoryIndex, elementIndexPrev);
            return;
        }

        if ((catArray[categoryIndex].elements[elementIndexPrev].unlockAtLvl != 0 && catArray[categoryIndex].elements[elementIndexPrev].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[elementIndexPrev].seen || catArray[categoryIndex].elements[elementIndexPrev].bought)
        {
            elementIndex = elementIndexPrev;
        }
        else
        {

            bool bought = false;
            int nextBoughtIndex = 0;
            // The bought search stops before index 0. A bought element 0 is still found by the
            // following search, because being bought also qualifies there.
            for (int e = elementIndexPrev; e > 0; e--)
            {
                if (catArray[categoryIndex].elements[e].bought)
                {
                    nextBoughtIndex = e;
                    bought = true;
                    break;
                }
            }


            if (!bought)
            {

                // If nothing qualifies all the way down to index 0, lastNotLocked stays 0 and the
                // first element is shown.
                int lastNotLocked = 0;
                for (int e = elementIndexPrev; e >= 0; e--)
                {
                    if ((catArray[categoryIndex].elements[e].unlockAtLvl != 0 && catArray[categoryIndex].elements[e].unlockAtLvl <= Konstante.level) || catArray[categoryIndex].elements[e].seen || catArray[categoryIndex].elements[e].bought)
                    {
                        lastNotLocked = e;
                        break;
                    }
                }
                elementIndexPrev = lastNotLocked;
                elementIndex = elementIndexPrev;
            }
            else
            {
                elementIndexPrev = nextBoughtIndex;
                elementIndex = elementIndexPrev;
            }
        }

        ViewElement(categoryIndex, elementIndex);

    }

    /// <summary>
    /// Marks the element bought in memory; the flag is persisted only when SetOnEnd runs.
    /// </summary>
    public void SetItemsUnlocked(int category, int element)
    {
        catArray[category].elements[element].bought = true;
    }

    /// <summary>
    /// Returns the first element flagged current, or 1000 when none is. Callers that index with the
    /// result need a current element to exist.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex)
    {
        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            if (catArray[categoryIndex].elements[e].current)
            {
                return e;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Returns the first element flagged active, or 1000 when none is.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex)
    {
        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            if (catArray[categoryIndex].elements[e].active)
            {
                return e;
            }
        }
        return 1000;
    }

    /// <summary>
    /// Looks up the text for the element's localizationIndex through dressLocalization.
    /// </summary>
    public string GetElementName(int categoryIndex, int elementIndex)
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    public string GetCurrentElementName()
    {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    public bool IsCurrentElementSelected()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks run in order: a reached unlockAtLvl returns false; premium and not bought returns
    /// false; a price of 0 or more without purchase returns true. Example: unlockAtLvl 7, level 5,
    /// price 0, not premium, not bought gives true. The same element once bought gives false.
    /// </summary>
    public bool IsCurrentElementLocked()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return false;
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return false;
        }

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// An element with a nonzero unlockAtLvl that has been reached is selectable, unless it is
    /// premium while Konstante.fullGame is off, or has a positive price and is not bought. Any
    /// other element, including unlockAtLvl 0, is selectable only once bought.
    /// </summary>
    public bool IsCurrentElementSelect()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !Konstante.fullGame)
            {
                return false;
            }

            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return false;
            }

            return true;

        }
        else
        {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True only for a premium element that has not been bought.
    /// </summary>
    public bool IsCurrentElementPremium()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Buyable means a positive price, not yet bought, and a nonzero unlockAtLvl that the player's
    /// level has reached.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }

        return false;
    }

    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
    }

    /// <summary>
    /// When the level is reached, the base price is returned. Otherwise 500 is added per missing
    /// level, capped at 5000. Example: price 1000, unlockAtLvl 8, level 5 gives 3 × 500 + 1000 =
    /// 2500. Price 2000 with 10 missing levels gives 7000, which is capped to 5000.
    /// </summary>
    public int getCurrentElementPrice()
    {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else
        {

            int defprice = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int lvl = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
            int dif = lvl - Konstante.level;
            int newPrice = dif * 500 + defprice;

            if (newPrice > 5000)
                newPrice = 5000;

            return newPrice;

        }

    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }



    /// <summary>
    /// Stores the current (not active) element index of categories 0 to 5, plus the color index of
    /// every element in them, then flushes PlayerPrefs. It expects catArray to hold at least six
    /// categories.
    /// </summary>
    private void SetActiveData()
    {
        PlayerPrefs.SetInt("dnevnaActive0", getCurrentElementIndex(0));
        PlayerPrefs.SetInt("dnevnaActive1", getCurrentElementIndex(1));
        PlayerPrefs.SetInt("dnevnaActive2", getCurrentElementIndex(2));
        PlayerPrefs.SetInt("dnevnaActive3", getCurrentElementIndex(3));
        PlayerPrefs.SetInt("dnevnaActive4", getCurrentElementIndex(4));
        PlayerPrefs.SetInt("dnevnaActive5", getCurrentElementIndex(5));

        int categoryIndex = 5;
        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            PlayerPrefs.SetInt("colorActiveDnevnaC5E" + e.ToString(), getCurrentColorIndex(categoryIndex, e));
        }


        categoryIndex = 4;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            PlayerPrefs.SetInt("colorActiveDnevnaC4E" + e.ToString(), getCurrentColorIndex(categoryIndex, e));
        }

        categoryIndex = 3;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            PlayerPrefs.SetInt("colorActiveDnevnaC3E" + e.ToString(), getCurrentColorIndex(categoryIndex, e));
        }

        categoryIndex = 2;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            PlayerPrefs.SetInt("colorActiveDnevnaC2E" + e.ToString(), getCurrentColorIndex(categoryIndex, e));
        }

        categoryIndex = 1;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            PlayerPrefs.SetInt("colorActiveDnevnaC1E" + e.ToString(), getCurrentColorIndex(categoryIndex, e));
        }

        categoryIndex = 0;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            PlayerPrefs.SetInt("colorActiveDnevnaC0E" + e.ToString(), getCurrentColorIndex(categoryIndex, e));
        }

        PlayerPrefs.Save();

    }

    /// <summary>
    /// Loads the seen flags of each category from the array stored under "DnevnaSeen" + category
    /// index. The element count is passed as the length so the array lines up with the loop.
    /// </summary>
    public void GetNotSeenObj()
    {
        for (int c = 0; c < catArray.Length; c++)
        {

           bool[] seen = PlayerPrefsX.GetBoolArray("DnevnaSeen" + c.ToString(), false, catArray[c].elements.Length);
           for (int e = 0; e < catArray[c].elements.Length; e++)
            {
                catArray[c].elements[e].seen = seen[e];
            }
        }
    }

    /// <summary>
    /// Writes each category's seen flags as one bool array under the same key GetNotSeenObj reads.
    /// Flushing is left to SetOnEnd.
    /// </summary>
    public void SetNotSeenObj()
    {

        for (int c = 0; c < catArray.Length; c++)
        {
            bool[] seen = new bool[catArray[c].elements.Length];
            for (int e = 0; e < catArray[c].elements.Length; e++)
            {

                seen[e] = catArray[c].elements[e].seen;

            }

            PlayerPrefsX.SetBoolArray("DnevnaSeen" + c.ToString(), seen);
        }
    }

    /// <summary>
    /// Stores bought flags under "boughtDnevna" + category index; the local array named seen holds
    /// bought values here.
    /// </summary>
    private void SetBoughtElements()
    {
        for (int c = 0; c < catArray.Length; c++)
        {
            bool[] seen = new bool[catArray[c].elements.Length];
            for (int e = 0; e < catArray[c].elements.Length; e++)
            {

                seen[e] = catArray[c].elements[e].bought;

            }

            PlayerPrefsX.SetBoolArray("boughtDnevna" + c.ToString(), seen);
        }
    }

    private void GetBoughtElements()
    {

        for (int c = 0; c < catArray.Length; c++)
        {

            bool[] seen = PlayerPrefsX.GetBoolArray("boughtDnevna" + c.ToString(), false, catArray[c].elements.Length);
            for (int e = 0; e < catArray[c].elements.Length; e++)
            {
                catArray[c].elements[e].bought = seen[e];
            }
        }
    }

    /// <summary>
    /// Restores seen and bought flags whenever the component is enabled, so unseen counts and lock
    /// checks start from saved state. catArray must already be filled in by then.
    /// </summary>
    void OnEnable()
    {
        GetNotSeenObj();
        GetBoughtElements();
    }



    /// <summary>
    /// Persists both flag sets and flushes PlayerPrefs. Changes to seen or bought made since
    /// enabling are not saved unless this runs.
    /// </summary>
    public void SetOnEnd()
    {
        SetNotSeenObj();
        SetBoughtElements();
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Commits the current element of category 0 to 5 as its active one: the index is saved,
    /// SetElement applies it, and its color index is saved. Other category values do nothing. The
    /// category needs a current element, since getCurrentElementIndex's 1000 would otherwise be
    /// passed on as an index.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex)
    {
        switch (categoryIndex)
        {
            case 0:
                PlayerPrefs.SetInt("dnevnaActive0", getCurrentElementIndex(0));
                SetElement(categoryIndex, getCurrentElementIndex(0));
                // SetElement keeps the same element current, so the later getCurrentElementIndex
                // calls return the index just stored.
                PlayerPrefs.SetInt("colorActiveDnevnaC0E" + getCurrentElementIndex(0).ToString(), getCurrentColorIndex(0, getCurrentElementIndex(0)));
                break;

            case 1:
                PlayerPrefs.SetInt("dnevnaActive1", getCurrentElementIndex(1));
                SetElement(categoryIndex, getCurrentElementIndex(1));
                PlayerPrefs.SetInt("colorActiveDnevnaC1E" + getCurrentElementIndex(1).ToString(), getCurrentColorIndex(1, getCurrentElementIndex(1)));
                break;

            case 2:
                PlayerPrefs.SetInt("dnevnaActive2", getCurrentElementIndex(2));
                SetElement(categoryIndex, getCurrentElementIndex(2));
                PlayerPrefs.SetInt("colorActiveDnevnaC2E" + getCurrentElementIndex(2).ToString(), getCurrentColorIndex(2, getCurrentElementIndex(2)));
                break;

            case 3:
                PlayerPrefs.SetInt("dnevnaActive3", getCurrentElementIndex(3));
                SetElement(categoryIndex, getCurrentElementIndex(3));
                PlayerPrefs.SetInt("colorActiveDnevnaC3E" + getCurrentElementIndex(3).ToString(), getCurrentColorIndex(3, getCurrentElementIndex(3)));
                break;

            case 4:
                PlayerPrefs.SetInt("dnevnaActive4", getCurrentElementIndex(4));
                SetElement(categoryIndex, getCurrentElementIndex(4));
                PlayerPrefs.SetInt("colorActiveDnevnaC4E" + getCurrentElementIndex(4).ToString(), getCurrentColorIndex(4, getCurrentElementIndex(4)));
                break;

            case 5:
                PlayerPrefs.SetInt("dnevnaActive5", getCurrentElementIndex(5));
                SetElement(categoryIndex, getCurrentElementIndex(5));
                PlayerPrefs.SetInt("colorActiveDnevnaC5E" + getCurrentElementIndex(5).ToString(), getCurrentColorIndex(5, getCurrentElementIndex(5)));
                break;

        }
    }

    public GameObject MainDressUpBadge;
    public TextMesh newElementsCountBadge;

    /// <summary>
    /// Rebuilds the saved look: colors first, then the chosen elements, then the badge.
    /// setCurrentColorIndex writes every restored value back to PlayerPrefs under the same key.
    /// </summary>
    public void GetActiveData()
    {
        Debug.Log("********************* Zove se get Active Data Decor Dnevna");

        int categoryIndex = 0;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            // Categories 0 and 1 fall back to palette color 0, and only their colorable elements
            // are recolored.
            setCurrentColorIndex(categoryIndex, e, PlayerPrefs.GetInt("colorActiveDnevnaC0E" + e.ToString(), 0));
            if (catArray[categoryIndex].elements[e].colorable)
            {
                ColorElement(categoryIndex, e, getCurrentColorIndex(categoryIndex, e));
            }
        }

        categoryIndex = 1;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            setCurrentColorIndex(categoryIndex, e, PlayerPrefs.GetInt("colorActiveDnevnaC1E" + e.ToString(), 0));
            if (catArray[categoryIndex].elements[e].colorable)
            {
                ColorElement(categoryIndex, e, getCurrentColorIndex(categoryIndex, e));
            }
        }

        categoryIndex = 2;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            // Categories 2 to 5 fall back to each element's defaultColorIndex and always call
            // ColorElement. For a shared-material category, each call overwrites the same
            // material, which therefore holds the last element's color until SetElement below
            // reapplies the chosen one.
            int defColor = getDefaultColorIndex(categoryIndex, e);

            setCurrentColorIndex(categoryIndex, e, PlayerPrefs.GetInt("colorActiveDnevnaC2E" + e.ToString(), defColor));
            ColorElement(categoryIndex, e, getCurrentColorIndex(categoryIndex, e));
        }


        categoryIndex = 3;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            int defColor = getDefaultColorIndex(categoryIndex, e);
            setCurrentColorIndex(categoryIndex, e, PlayerPrefs.GetInt("colorActiveDnevnaC3E" + e.ToString(), defColor));
            ColorElement(categoryIndex, e, getCurrentColorIndex(categoryIndex, e));
        }

        categoryIndex = 4;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            int defColor = getDefaultColorIndex(categoryIndex, e);
            setCurrentColorIndex(categoryIndex, e, PlayerPrefs.GetInt("colorActiveDnevnaC4E" + e.ToString(), defColor));
            ColorElement(categoryIndex, e, getCurrentColorIndex(categoryIndex, e));
        }

        categoryIndex = 5;

        for (int e = 0; e < catArray[categoryIndex].elements.Length; e++)
        {
            int defColor = getDefaultColorIndex(categoryIndex, e);
            setCurrentColorIndex(categoryIndex, e, PlayerPrefs.GetInt("colorActiveDnevnaC5E" + e.ToString(), defColor));
            ColorElement(categoryIndex, e, getCurrentColorIndex(categoryIndex, e));
        }

        // Uses the saved active index or, without a saved key, the element flagged active in the
        // inspector. One of the two must exist, or 1000 is passed through as the index.
        SetElement(0, PlayerPrefs.GetInt("dnevnaActive0", getActiveElementIndex(0)));
        SetElement(1, PlayerPrefs.GetInt("dnevnaActive1", getActiveElementIndex(1)));
        SetElement(2, PlayerPrefs.GetInt("dnevnaActive2", getActiveElementIndex(2)));
        SetElement(3, PlayerPrefs.GetInt("dnevnaActive3", getActiveElementIndex(3)));
        SetElement(4, PlayerPrefs.GetInt("dnevnaActive4", getActiveElementIndex(4)));
        SetElement(5, PlayerPrefs.GetInt("dnevnaActive5", getActiveElementIndex(5)));

        // The badge is refreshed last because the ViewElement calls above can mark elements seen.
        SetNewElementsBadgeMainInterface();
    }

    private void OnApplicationPause(bool paused)
    {

    }

    /// <summary>
    /// Replaces each element's name and label size with the entries at its localizationIndex; both
    /// arrays must be longer than the largest localizationIndex in use.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size)
    {

        for (int c = 0; c < catArray.Length; c++)
        {
            for (int e = 0; e < catArray[c].elements.Length; e++)
            {
                catArray[c].elements[e].elementName = items[catArray[c].elements[e].localizationIndex];
                catArray[c].elements[e].localizationSize = size[catArray[c].elements[e].localizationIndex];
            }
        }
    }


    public DressUpLocalization dressLocalization;
    public void SetElementNames()
    {

    }

    /// <summary>
    /// Maps a category position to a TypeOfDressElement. Positions 0, 1, 2 and 4 have their own
    /// values, and every other position, including 3 and 5, returns ZidoviDnevna. The mapping uses
    /// the position, not categoryType.
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category)
    {
        if (category == 0)
        {
            return TypeOfDressElement.KanvasiDnevna;
        }
        else if (category == 1)
        {
            return TypeOfDressElement.KonzoleDnevna;
        }
        else if (category == 2)
        {
            return TypeOfDressElement.PodoviDnevna;
        }
        else if (category == 4)
        {
            return TypeOfDressElement.TepisiDnevna;
        }
        else
        {
            return TypeOfDressElement.ZidoviDnevna;
        }
    }

    /// <summary>
    /// Collects every element whose unlockAtLvl equals level, in category-then-element order; level
    /// 0 therefore collects the purchase-only elements. Each entry carries the level, localization
    /// index, label size and the type from ReturnGlobalType.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        List<LevelElement> elements = new List<LevelElement>();

        for (int c = 0; c < catArray.Length; c++)
        {
            for (int e = 0; e < catArray[c].elements.Length; e++)
            {
                if (catArray[c].elements[e].unlockAtLvl == level)
                {
                    LevelElement element = new LevelElement();
                    element.level = level;
                    element.nameOfElementIndex = catArray[c].elements[e].localizationIndex;
                    element.sizeOfName = catArray[c].elements[e].localizationSize;
                    element.typeOfElement = ReturnGlobalType(c);
                    elements.Add(element);
                }
            }
        }
        return elements;
    }


}
