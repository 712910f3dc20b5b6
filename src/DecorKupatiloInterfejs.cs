/*
 * Runs the input and display of a decor screen on top of logicScript (DecorKupatilo), which holds
 * the category and element data. Update turns HUD-camera raycasts into clicks: it remembers the
 * transform hit on press and acts only when the release hits that same transform. Category
 * buttons, arrows, select, coins and exit then go through ClickOnButton, the coloring helpers or
 * ClickedSelectedButton. After each change of viewed element, the name text, new-item badges and
 * select button are refreshed from logicScript. OnEnable opens on category 5, and Exit and
 * OnDisable both finish by calling SetOnEnd then GetActiveData.
 */
using UnityEngine;
using System.Collections.Generic;
using ArabicSupport;
using System.Linq;


public class DecorKupatiloInterfejs : MonoBehaviour {

    #region Fields
    /// <summary>
    /// Direction of browsing within a category: next is used by category buttons and the right
    /// arrow, previous only by the left arrow.
    /// </summary>
    enum NextOrPrev
    {
        next,
        previous
    }
    /// <summary>
    /// States of the select button, each mapped by SetSelectButton onto
    /// SelectButtonInterface.SelectButtonType (LockedUntil becomes LockedUntilLevel).
    /// </summary>
    public enum SelectButtonType
    {
        Selected,
        LockedUntil,
        Select,
        Premium,
        Buy,
    };

    bool firstTime = true;
    public DecorKupatilo logicScript;        //ovo je klasa koja sadrzi samo logiku - pri cemu ce se manipulisati sa svim listama
    /// <summary>
    /// Category buttons; Update maps them to category indices btn_Lavaboi_Dugme 0, btn_Kade_Dugme
    /// 1, btn_Pod_Dugme 2, btn_Prozor_Dugme 3, btn_Tepih_Dugme 4 and btn_Zid_Dugme 5.
    /// </summary>
    public Transform btn_Zid_Dugme;
    public Transform btn_Pod_Dugme;
    public Transform btn_Tepih_Dugme;
    public Transform btn_Kade_Dugme;
    public Transform btn_Lavaboi_Dugme;
    public Transform btn_Prozor_Dugme;
    public Transform btnLeft;
    public Transform btnRight;
    public Transform btnExit;
    /// <summary>
    /// Holds the select button states as children; Update reads its first six children, so it needs
    /// at least six.
    /// </summary>
    public Transform btnSelect;
    public Transform btnCoins;
    /// <summary>
    /// Carries the BojaDugmeMenjanjeBoja palette component; it is shown and hidden together with
    /// forColoring.
    /// </summary>
    public Transform coloringScript;
    public GameObject forColoring;
    /// <summary>
    /// Transform hit at the last mouse press; a release only counts as a click when it hits this
    /// same transform.
    /// </summary>
    Transform tempTransform;
    Transform animatingTransform;               //transform dugmeta koja se animira
    bool animButtonOn = false;                          //da li da se animira dugme
    public Transform ControlFlow;
    public Transform ControlCoins;
    /// <summary>
    /// One badge per category index, matching the order of the list from
    /// GetCategoryIndecesAndElementsNumberForUnseenElements.
    /// </summary>
    public GameObject[] newItemBadges;
    public GameObject newItemDugme;
    public KontrolaZvuka soundScript;

    public Camera HUDCamera;
    public TextMesh SkupljaCenaTxt;
    public TextMesh SkupljaCenaTxt2;
    string pom = string.Empty;          //string u koji stogod da je u data
    /// <summary>
    /// Highlight objects indexed by category index; ButtonSetActive keeps exactly one of them on.
    /// </summary>
    public GameObject[] activeButtons;
    /// <summary>
    /// Category shown last; the left and right arrows browse this category.
    /// </summary>
    int activeButtonIndex;
    public TextMesh ElementName;
    public TextMesh ElementNameFront;
    #endregion


    #region Functions

    // Use this for initialization

    void OnEnable()
    {
        // Opening sequence: refresh badges, show the active element of category 5, highlight its
        // button, then fit the coloring UI, name and select button to that element.
        CheckNewElements();
        logicScript.ViewElement(5, logicScript.getActiveElementIndex(5));
        ButtonSetActive(5);
        if (logicScript.ReturnIsColorableElement())
        {
            ActivateColoringButtons(5, NextOrPrev.next);
        }
        else
        {
            DeactivateColoringButtons();
        }
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
        
        // Sound 71 is started as a loop here and stopped in Exit.
        soundScript.PustiZvuk(0);
        soundScript.PustiLoop(71);
        PaliGasiIkonice();
    }


    /// <summary>
    /// Shows btn_Kade_Dugme only when category 1 has more than one active element, e.g. a count of
    /// 1 hides it and 2 shows it.
    /// </summary>
    void PaliGasiIkonice()
    {
        if (logicScript.BrojAktvnihElemenata(1) > 1)
        {
            btn_Kade_Dugme.gameObject.SetActive(true);
        }
        else
        {
            btn_Kade_Dugme.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Rebuilds the new-item badges: all are hidden first, then the badge for each category with a
    /// positive unseen count is shown with that count.
    /// </summary>
    public void CheckNewElements()
    {
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }
        // Index j of this list is used as the badge index, so the list must not be longer than
        // newItemBadges.
        List<int> unseenElements = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int j = 0; j < unseenElements.Count; j++)
        {
            if (unseenElements[j] > 0)
            {
                newItemBadges[j].SetActive(true);
                
                // The count goes into the TextMesh on child 1 if there is one, else on child 0;
                // GetChild(1) is read first, so a shown badge needs at least two children.
                if (newItemBadges[j].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[j].transform.GetChild(1).GetComponent<TextMesh>().text = unseenElements[j].ToString();
                }
                else if (newItemBadges[j].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[j].transform.GetChild(0).GetComponent<TextMesh>().text = unseenElements[j].ToString();
                }
            }
        }
    }

    //ovo je samo on update funkcija, nema neke logike vezane za interfjes
    public void KupiItemSkuplje()
    {
        if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
        {
            soundScript.PustiZvuk(5);
            ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
            // Marked bought before being made active, then the category's active data is stored
            // and the button shows Selected.
            logicScript.SetCurrentElementBought();
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            // Flags that the room decor changed.
            Konstante.promenioDecorSobe = true;
            // On success every open dialog is closed, which is what separates this path from the
            // select-button purchase below.
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
        }
        else
        {
            soundScript.PustiZvuk(9);
            // On failure SetOnEnd is called before the dialog opens, as on the other paths that
            // leave this screen's flow.
            logicScript.SetOnEnd();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
        }
    }


    #region trazenja misija
    void ProveriDecorMisije()
    {
        int activeZid = logicScript.getActiveElementIndex(5);
        int activePod = logicScript.getActiveElementIndex(2);
        // The achievement needs both at once: the wall (category 5) on element 2 and the floor
        // (category 2) on element 13. It runs from OnDisable, so only the combination that is
        // active when the screen closes counts.
        if (activeZid == 2 && activePod == 13)      //istovremeno mora da se izaberu
        {
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(55, 1, 55);
            }
        }
    }
    #endregion

    /// <summary>
    /// Acts on the select button by the current element's state. Each check is a separate if rather
    /// than an else-if, so which branches run depends on what logicScript reports after earlier
    /// branches have run.
    /// </summary>
    void ClickedSelectedButton()
    {
        if (logicScript.IsCurrentElementSelect())
        {
            // Tapping an already-selected element plays sound 0; choosing a new one plays sound
            // 11. Either way it is made active again.
            if (logicScript.IsCurrentElementSelected())
            {
                soundScript.PustiZvuk(0);
            }
            else
            {
                soundScript.PustiZvuk(11);
            }
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;
        }
        if (logicScript.IsCurrentElementPremium())
        {
            // Premium elements are only refused when the full game is not owned; with the full
            // game this branch does nothing.
            if (!Konstante.fullGame)
            {
                soundScript.PustiZvuk(9);
                logicScript.SetOnEnd();
                logicScript.GetActiveData();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();
            }
        }
        if (logicScript.IsCurrentElementBuyable())                 //na ovom mestu bi trebalo da se oduzme novac
        {
            // Same purchase steps as KupiItemSkuplje, but no dialogs are closed on success.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
            {
                soundScript.PustiZvuk(5);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                Konstante.promenioDecorSobe = true;
            }
            else
            {
                //da se pusti da nema dovoljno novca dijalog
                soundScript.PustiZvuk(9);
                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
            }
        }
        if (logicScript.IsCurrentElementLocked())
        {
            Debug.Log("Zakljucan Upali Locked Unitil Level");
            // The price is written into both price TextMesh fields before the locked-until-level
            // dialog is opened.
            SkupljaCenaTxt.text = logicScript.getCurrentElementPrice().ToString();
            SkupljaCenaTxt2.text = logicScript.getCurrentElementPrice().ToString();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliLockedUntilLevelDijalog();
            soundScript.PustiZvuk(9);
        }
    }

    
    /// <summary>
    /// When the screen is turned off, the element state is finalised and then the combined
    /// achievement is checked against the active elements.
    /// </summary>
    void OnDisable()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ProveriDecorMisije();
    }


    /// <summary>
    /// Starts a button animation by storing which transform is animating and setting the flag.
    /// </summary>
    void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }

    void Update()
    {
        
        // Escape exits only when no dialog is open, so a dialog on top of this screen keeps the
        // screen in place.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Konstante.dialogActive)
            {
                Exit();
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Rays are cast from HUDCamera, so only colliders seen by that camera take input.
            Ray ray1 = HUDCamera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit1;
            if (Physics.Raycast(ray1, out hit1))
            {
                // A hit on the object named SelectButtons presses every active child of btnSelect;
                // any other hit presses the object by its own name.
                if (hit1.transform.name == "SelectButtons")
                {
                    if (btnSelect.GetChild(0).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(0).name, 0);
                    }
                    if (btnSelect.GetChild(1).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(1).name, 0);
                    }
                    if (btnSelect.GetChild(2).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(2).name, 0);
                    }
                    if (btnSelect.GetChild(3).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(3).name, 0);
                    }
                    if (btnSelect.GetChild(4).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(4).name, 0);
                    }
                    if (btnSelect.GetChild(5).gameObject.activeSelf)
                    {
                        AnimacijaDugmeta(btnSelect.GetChild(5).name, 0);
                    }
                }
                else
                {
                    AnimacijaDugmeta(hit1.transform.name, 0);
                }
                
                // Records which known button was pressed; it is compared with the release hit
                // later. A press on any other collider leaves the previous value in place.
                if (hit1.transform == btn_Zid_Dugme)
                {
                    tempTransform = btn_Zid_Dugme;
                }
                if (hit1.transform == btn_Pod_Dugme)
                {
                    tempTransform = btn_Pod_Dugme;
                }
                if (hit1.transform == btn_Tepih_Dugme)
                {
                    tempTransform = btn_Tepih_Dugme;
                }
                if (hit1.transform == btn_Kade_Dugme)
                {
                    tempTransform = btn_Kade_Dugme;
                }
                if (hit1.transform == btn_Lavaboi_Dugme)
                {
                    tempTransform = btn_Lavaboi_Dugme;
                }
                if (hit1.transform == btn_Prozor_Dugme)
                {
                    tempTransform = btn_Prozor_Dugme;
                }
                if (hit1.transform == btnLeft)
                {
                    tempTransform = btnLeft;
                }
                if (hit1.transform == btnRight)
                {
                    tempTransform = btnRight;
                }
                if (hit1.transform == btnSelect)
                {
                    tempTransform = btnSelect;
                }
                if (hit1.transform == btnCoins)
                {
                    tempTransform = btnCoins;
                }
                if (hit1.transform == btnExit)
                {
                    tempTransform = btnExit;
                }
            }
        }

        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray1 = HUDCamera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit1;
            if (Physics.Raycast(ray1, out hit1))
            {
                // On release, the SelectButtons case passes all six child names, but
                // AnimacijaDugmeta releases the name stored at press, not the name passed in.
                if (hit1.transform.name == "SelectButtons")
                {
                    AnimacijaDugmeta(btnSelect.GetChild(0).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(1).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(2).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(3).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(4).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(5).name, 1);
                }
                else
                {
                    AnimacijaDugmeta(hit1.transform.name, 1);
                }
                // Actions run only when press and release land on the same transform, so dragging
                // off a button cancels it.
                if (hit1.transform == tempTransform)
                {
                    if (hit1.transform == btn_Lavaboi_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        // Each category button browses forward in its own category and then shows
                        // the palette if the new element can be colored, or hides it if not.
                        ClickOnButton(0, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(0, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }                              // u zavisnosti da li sa ov laktivno ili ne
                    }
                    if (hit1.transform == btn_Kade_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(1, NextOrPrev.next);
                        
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(1, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit1.transform == btn_Pod_Dugme)    //mora da se setuje na poc prozora i da se ugase da ne mogu da se uzimaju
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(2, NextOrPrev.next);
                        
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(2, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit1.transform == btn_Prozor_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(3, NextOrPrev.next);
                        // Category 3 skips the colorable check and hands coloring to
                        // BojaDugmeMenjanjeBoja through SimulirajKlikNaProzor.
                        coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();
                    }
                    if (hit1.transform == btn_Tepih_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(4, NextOrPrev.next);
                        
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(4, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit1.transform == btn_Zid_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(5, NextOrPrev.next);
                        
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(5, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }

                    if (hit1.transform == btnLeft)
                    {
                        soundScript.PustiZvuk(32);
                        //ili current element ili current element iz current kategorije
                        ClickOnButton(activeButtonIndex, NextOrPrev.previous);

                        if (activeButtonIndex == 3)
                        {
                            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();
                        }
                        else if (logicScript.ReturnIsColorableElement())
                        {
                            // The palette uses logicScript's current category, which ClickOnButton
                            // has just set by browsing activeButtonIndex.
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }

                    if (hit1.transform == btnRight)
                    {
                        soundScript.PustiZvuk(32);
                        ClickOnButton(activeButtonIndex, NextOrPrev.next);

                        if (activeButtonIndex == 3)
                        {
                            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();
                        }
                        else if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit1.transform == btnSelect)
                    {
                        ClickedSelectedButton();
                    }

                    if (hit1.transform == btnCoins)
                    { 
                        soundScript.PustiZvuk(0);
                        // Before opening the coins shop, the same SetOnEnd then GetActiveData pair
                        // as Exit is called.
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                    }

                    if (hit1.transform == btnExit)
                    {
                        soundScript.PustiZvuk(0);
                        Exit();
                    }
                } 
            }

        }

    }


    /// <summary>
    /// Leaves the screen: finalises the element state, reads the active data, opens the room screen
    /// and stops the loop sound started in OnEnable.
    /// </summary>
    void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuKupatilo();
        soundScript.ZaustaviJedanZvuk(71);
    }


    /// <summary>
    /// Moves the view within one category: resets the other categories, highlights this button,
    /// then steps and refreshes. Going forward prefers unseen elements; for example, with two
    /// unseen elements the next press jumps to one of them and shows newItemDugme.
    /// </summary>
    void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)        //samo trazica u pozicije u kategorijama
    {
        logicScript.ResetOtherElements(buttonIndex);
        // Hidden first so it stays on only when an unseen element is being shown.
        newItemDugme.SetActive(false);
        ButtonSetActive(buttonIndex);
        if (nextOrPrev == NextOrPrev.next)
        {
            if(logicScript.getUnseenElements(buttonIndex).Count > 0)
            {
                newItemDugme.SetActive(true);
                logicScript.ViewNextUnseenElement(buttonIndex);
            }
            else
            {
                logicScript.ViewNextElement(buttonIndex);
            }
        }
        else
        {
            // Backward browsing never jumps to unseen elements and never shows newItemDugme.
            logicScript.ViewPrevElement(buttonIndex);
        }
        // The refreshes come after the view step, so the name, badges and select button describe
        // the element now shown.
        SetElementText(logicScript.GetCurrentElementName());
        CheckNewElements();
        SetAppropriateSelectButton();

    }


    /// <summary>
    /// Turns every highlight off, then turns one on. buttonIndex must be inside activeButtons, and
    /// the index is kept for the arrows.
    /// </summary>
    void ButtonSetActive(int buttonIndex)
    {
        for (int i = 0; i < activeButtons.Length; i++)
        {
            activeButtons[i].SetActive(false);
        }
        activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;
    }


    /// <summary>
    /// Hides the palette and its companion object together.
    /// </summary>
    void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);
    }

    /// <summary>
    /// Public entry for a palette choice: colors the current element of the current category with
    /// colorIndex.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

    /// <summary>
    /// Loads the palette of the current element in testCategoryIndex, with its current color index
    /// as the starting choice, into BojaDugmeMenjanjeBoja, then shows the palette objects.
    /// </summary>
    void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {
        int length = 0;
        length = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);
        Color[] colors = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        
        coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colors, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
        coloringScript.gameObject.SetActive(true);
        forColoring.SetActive(true);
    }       //sem za prozor

    /// <summary>
    /// Shows the current element of testCategoryIndex and shows the palette only when the length
    /// read from logicScript is above 1, e.g. 1 hides it and 3 shows it.
    /// </summary>
    void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        int length = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
        
        if (length > 1)
        {
            Color[] colors = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colors, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);
        }
        else
        {
            DeactivateColoringButtons();
        }
    }    //za prozor bezveze

    
    /// <summary>
    /// The same text goes to both name TextMesh fields.
    /// </summary>
    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }


    /// <summary>
    /// Chooses the select-button state by priority: selected, locked, selectable, premium without
    /// the full game, then buyable. If none of these match, the button is left as it was.
    /// </summary>
    public void SetAppropriateSelectButton()
    {
        if(logicScript.IsCurrentElementSelected() == true)
        {
            SetSelectButton(SelectButtonType.Selected);
        }
        else if(logicScript.IsCurrentElementLocked())
        {
            SetSelectButton(SelectButtonType.LockedUntil);
        }
        else if(logicScript.IsCurrentElementSelect())
        {
            SetSelectButton(SelectButtonType.Select);
        }
        else if(logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
        {
            SetSelectButton(SelectButtonType.Premium);
        }
        else if(logicScript.IsCurrentElementBuyable())
        {
            SetSelectButton(SelectButtonType.Buy);
        }
    }    


    /// <summary>
    /// Switches the SelectButtonInterface state and fills extra text where needed: unlock level for
    /// LockedUntil, price for Buy. Selected also hides newItemDugme.
    /// </summary>
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        if (selectButtType == SelectButtonType.Selected)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            newItemDugme.SetActive(false);
        }
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
        }
        else if (selectButtType == SelectButtonType.Premium)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
        }

        else if (selectButtType == SelectButtonType.Buy)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
        }
    }             //na pocetku ili svako menjanje on viejw element ili na select onclick

    

    /// <summary>
    /// Writes a palette to the log, each color preceded by a space; two colors give " RGBA(...)
    /// RGBA(...)".
    /// </summary>
    void PrintColorArray(Color[] colorsForMenu)
    {
        string stringBoja = string.Empty;
        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            stringBoja = stringBoja + " " + colorsForMenu[i].ToString();
        }
        Debug.Log("lista boja je : " + stringBoja);   
    }         //za debag listi boja


    #region animacije
    /// <summary>
    /// on 0 presses: it stores arg in pom and sets the Animator bool dugmePritisnuto to true on the
    /// object found by that name. Any other value releases: it sets the bool to false on the object
    /// named in pom, so arg is ignored on release.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            // Objects without a matching name or without an Animator are skipped.
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }    //pusti animaciju kad se pritisne ili kad se digne dugme
    #endregion

    #endregion
}
