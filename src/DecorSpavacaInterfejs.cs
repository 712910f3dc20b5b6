/*
 * Runs the HUD of a room-decor screen. Mouse presses and releases are raycast from HUDCamera and
 * matched to button transforms, and each category button maps to a category index in logicScript:
 * btn_Lampe_Dugme 0, btn_Kreveti_Dugme 1, btn_Pod_Dugme 2, btn_Prozor_Dugme 3, btn_Tepih_Dugme 4,
 * btn_Zid_Dugme 5, btn_Posteljine_Dugme 6, btn_Orman_Dugme 7, btn_Slike_Dugme 8. Each step through
 * elements is followed by a refresh of the name text, the new-item badges, the select button state
 * and the coloring panel. Purchases take coins through CoinsKontroler and set
 * Konstante.promenioDecorSobe. Leaving the screen by exit, coin shop or disable calls SetOnEnd
 * then GetActiveData on logicScript before anything else happens.
 */
using UnityEngine;
using System.Collections.Generic;

public class DecorSpavacaInterfejs : MonoBehaviour {

    private bool firstTime = true;

    public DecorSpavaca logicScript;
    public Transform btn_Zid_Dugme;
    public Transform btn_Pod_Dugme;
    public Transform btn_Tepih_Dugme;
    public Transform btn_Kreveti_Dugme;
    public Transform btn_Lampe_Dugme;
    public Transform btn_Prozor_Dugme;
    public Transform btn_Posteljine_Dugme;
    public Transform btn_Orman_Dugme;
    public Transform btn_Slike_Dugme;
    public Transform btnLeft;
    public Transform btnRight;
    public Transform btnExit;
    public Transform btnSelect;
    public Transform btnCoins;
    public Transform coloringScript;
    public GameObject forColoring;
    /// <summary>
    /// Transform hit on mouse press; a release triggers a button action only if it hits this same
    /// transform.
    /// </summary>
    private Transform tempTransform;
    private Transform animatingTransform;
    private bool animButtonOn = false;
    public Transform ControlFlow;
    public Transform ControlCoins;
    /// <summary>
    /// One badge per category index, parallel to the list from
    /// GetCategoryIndecesAndElementsNumberForUnseenElements.
    /// </summary>
    public GameObject[] newItemBadges;
    /// <summary>
    /// Shown when a forward step lands on an unseen element; hidden again by every ClickOnButton
    /// and by the Selected select-button state.
    /// </summary>
    public GameObject newItemDugme;
    public KontrolaZvuka soundScript;
    public Camera HUDCamera;
    public TextMesh SkupljaCenaTxt;
    public TextMesh SkupljaCenaTxt2;
    /// <summary>
    /// One highlight object per category index; ButtonSetActive leaves exactly one of them on.
    /// </summary>
    public GameObject[] activeButtons;
    /// <summary>
    /// Category that btnLeft and btnRight step through. OnEnable sets it to 5, and each category
    /// click then replaces it.
    /// </summary>
    private int activeButtonIndex = 0;

    public TextMesh ElementName;
    public TextMesh ElementNameFront;


    /// <summary>
    /// Opens on category 5 at its active element, so the panel starts on the currently chosen item.
    /// Badges are checked first, and the element is viewed before the text and select button are
    /// refreshed, because those read the current element. Sound loop 71 started here is stopped in
    /// Exit.
    /// </summary>
    void OnEnable()
    {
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
        soundScript.PustiZvuk(0);
        soundScript.PustiLoop(71);
        PaliGasiIkonice();

    }

    /// <summary>
    /// Each of the two buttons is shown only when BrojAktvnihElemenata for its category returns
    /// more than 1. A result of 1 hides the button, so its category cannot be browsed.
    /// </summary>
    private void PaliGasiIkonice()
    {
        
        if (logicScript.BrojAktvnihElemenata(1) > 1)
        {
            btn_Kreveti_Dugme.gameObject.SetActive(true);
        }
        else
        {
            btn_Kreveti_Dugme.gameObject.SetActive(false);
        }
        if (logicScript.BrojAktvnihElemenata(0) > 1)
        {
            btn_Lampe_Dugme.gameObject.SetActive(true);
        }
        else
        {
            btn_Lampe_Dugme.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// All badges are switched off first so that a category whose unseen count dropped to zero
    /// loses its old badge.
    /// </summary>
    public void CheckNewElements()
    {
        for (int j = 0; j < newItemBadges.Length; j++)
        {
            newItemBadges[j].gameObject.SetActive(false);
        }
        // Entry i holds the unseen count for category i. The list must not be longer than
        // newItemBadges.
        List<int> badges = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();

        for (int i = 0; i < badges.Count; i++)
        {
            // A count of 3 turns badge i on and writes "3". The TextMesh on the second child is
            // used when present, otherwise the one on the first child.
            if (badges[i] > 0)
            {
                newItemBadges[i].SetActive(true);
                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = badges[i].ToString();
                }
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = badges[i].ToString();
                }
            }
        }
    }

    /// <summary>
    /// Buys the current element outright, then closes all dialogs. The check uses &lt;=, so a price
    /// of 50 with exactly 50 coins succeeds and leaves 0.
    /// </summary>
    public void KupiItemSkuplje()
    {
        if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina) //kupio
        {
            soundScript.PustiZvuk(5);
            ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
            // Order matters: the element is marked bought before it is made the active prop and
            // written as the category's active data.
            logicScript.SetCurrentElementBought();
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
        }
        else //nema dovoljno para
        {
            // On too few coins the shown element is reverted through SetOnEnd before the
            // not-enough-coins dialog opens.
            soundScript.PustiZvuk(9);
            logicScript.SetOnEnd();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
        }
    }

    /// <summary>
    /// Handles a release on btnSelect. The four checks are separate ifs, not else-ifs, so an
    /// element that matches several states runs each matching branch in this order.
    /// </summary>
    private void ClickedSelectedButton()
    {
        // A free element is made active. The click sound is used when it is already selected, the
        // select sound otherwise.
        if (logicScript.IsCurrentElementSelect()) 
        {
            if (logicScript.IsCurrentElementSelected())
            {
                soundScript.PustiZvuk(0); // klik ali nista
            }
            else
            {
                soundScript.PustiZvuk(11); // select
            }
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;
        }

        // A premium element outside the full game is reverted (SetOnEnd, then GetActiveData)
        // before the buy-full-game dialog opens.
        if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
        {
            soundScript.PustiZvuk(9);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame(); // imas dijalog
        }

        // Same purchase path as KupiItemSkuplje, except that no dialogs are closed on success.
        if (logicScript.IsCurrentElementBuyable()) 
        {
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina) //kupio
            {
                soundScript.PustiZvuk(5);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                Konstante.promenioDecorSobe = true;
            }
            else //nema dovoljno para
            {
                soundScript.PustiZvuk(9);
                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
            }
        }

        // Both price TextMeshes are filled before the locked-until-level dialog opens, so the
        // dialog shows the current element's price.
        if (logicScript.IsCurrentElementLocked())
        {
            Debug.Log("Zakljucan Upali Locked Unitil Level");
            SkupljaCenaTxt.text = logicScript.getCurrentElementPrice().ToString();
            SkupljaCenaTxt2.text = logicScript.getCurrentElementPrice().ToString();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliLockedUntilLevelDijalog();
            soundScript.PustiZvuk(9);
        }
    }


    /// <summary>
    /// Commits or restores the active decor before the mission check, so ProveriDecorMisije reads
    /// the final active indices.
    /// </summary>
    void OnDisable()
    {
        
        logicScript.SetOnEnd();
        logicScript.GetActiveData();

        ProveriDecorMisije();
    }

    /// <summary>
    /// Checks two fixed decor combinations and reports at most one, because the second test is an
    /// else-if. For example, element 1 in category 3 with element 6 in category 8 calls
    /// IspunjenZadatak(41, 1, 41). Nothing happens if no object named "AchCounter" exists.
    /// </summary>
    private void ProveriDecorMisije()
    {
        #region provera ispunjen usaova misije
        // Category indices match the button mapping in Update: 3 windows, 4 carpet, 8 pictures.
        int prozoriEl = logicScript.getActiveElementIndex(3);
        int tepihEl = logicScript.getActiveElementIndex(4);
        int slikeEl = logicScript.getActiveElementIndex(8);

        if ((prozoriEl == 1) && (slikeEl == 6))
        {
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(41,1,41);
            }
        }
        else if ((tepihEl == 3) && (slikeEl == 11))
        {
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(57, 1, 57);
            }
        }
        #endregion
    }


    #region animacije i inputi
    private void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }

    /// <summary>
    /// Escape is ignored while Konstante.dialogActive is set, so it does not leave the screen from
    /// under an open dialog.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Konstante.dialogActive)
            {
                Exit();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // A hit on "SelectButtons" presses every child of btnSelect (indices 0 to 5) that
                // is active, since the visible select state is one of those children.
                if (hit.transform.name == "SelectButtons")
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
                    AnimacijaDugmeta(hit.transform.name, 0);
                }

                // Records which button was pressed. If the hit is none of these buttons,
                // tempTransform keeps its earlier value.
                if (hit.transform == btn_Zid_Dugme)
                {
                    tempTransform = btn_Zid_Dugme;
                }
                if (hit.transform == btn_Pod_Dugme)
                {
                    tempTransform = btn_Pod_Dugme;
                }
                if (hit.transform == btn_Tepih_Dugme)
                {
                    tempTransform = btn_Tepih_Dugme;
                }
                if (hit.transform == btn_Kreveti_Dugme)
                {
                    tempTransform = btn_Kreveti_Dugme;
                }
                if (hit.transform == btn_Lampe_Dugme)
                {
                    tempTransform = btn_Lampe_Dugme;
                }
                if (hit.transform == btn_Prozor_Dugme)
                {
                    tempTransform = btn_Prozor_Dugme;
                }
                if (hit.transform == btn_Posteljine_Dugme)
                {
                    tempTransform = btn_Posteljine_Dugme;
                }
                if (hit.transform == btn_Orman_Dugme)
                {
                    tempTransform = btn_Orman_Dugme;
                }
                if (hit.transform == btn_Slike_Dugme)
                {
                    tempTransform = btn_Slike_Dugme;
                }
                if (hit.transform == btnLeft)
                {
                    tempTransform = btnLeft;
                }
                if (hit.transform == btnRight)
                {
                    tempTransform = btnRight;
                }
                if (hit.transform == btnSelect)
                {
                    tempTransform = btnSelect;
                }
                if (hit.transform == btnCoins)
                {
                    tempTransform = btnCoins;
                }
                if (hit.transform == btnExit)
                {
                    tempTransform = btnExit;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // On release all six select children are reset, whether active or not.
                if (hit.transform.name == "SelectButtons")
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
                    // The name passed here is not used by AnimacijaDugmeta on release. It resets
                    // the object saved in pom at press, so the pressed button comes back up even
                    // when the pointer moved.
                    AnimacijaDugmeta(hit.transform.name, 1);
                }

                // Moving off a button between press and release cancels the action.
                if (hit.transform == tempTransform)
                {
                    #region transforms
                    // Coloring is hidden for category 0 and never offered.
                    if (hit.transform == btn_Lampe_Dugme)
                    {	
                        soundScript.PustiZvuk(0);
                        DeactivateColoringButtons();
                        ClickOnButton(0, NextOrPrev.next);
                    }
                    if (hit.transform == btn_Kreveti_Dugme)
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
                    if (hit.transform == btn_Pod_Dugme)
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
                    // Category 3 does not open the palette here. It calls SimulirajKlikNaProzor on
                    // the coloring component instead.
                    if (hit.transform == btn_Prozor_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(3, NextOrPrev.next);
                        coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();
                    }
                    if (hit.transform == btn_Tepih_Dugme)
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
                    if (hit.transform == btn_Zid_Dugme)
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
                    if (hit.transform == btn_Posteljine_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(6, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(6, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }

                    }
                    if (hit.transform == btn_Orman_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(7, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(7, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }

                    }
                    // Coloring is hidden before the step and then shown again only if the new
                    // element can be colored.
                    if (hit.transform == btn_Slike_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        DeactivateColoringButtons();
                        ClickOnButton(8, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(8, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }

                    }
                    // Steps backward within activeButtonIndex. Category 3 gets the
                    // SimulirajKlikNaProzor path, and the other categories refresh coloring for
                    // the current category index.
                    if (hit.transform == btnLeft)
                    {
                        soundScript.PustiZvuk(32);


                        ClickOnButton(activeButtonIndex, NextOrPrev.previous);
                        if (activeButtonIndex == 3)
                        {
                            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();
                        }
                        else if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btnRight)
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
                    if (hit.transform == btnSelect)
                    {
                        ClickedSelectedButton();
                    }
                    // The current decor is committed before the coin shop opens.
                    if (hit.transform == btnCoins)
                    {
                        soundScript.PustiZvuk(0);
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                    }
                    if (hit.transform == btnExit)
                    {
                        soundScript.PustiZvuk(0);
                        Exit();
                    }

                    #endregion
                }
            }
        }
    }


    /// <summary>
    /// Commits the current decor, switches to the room screen, then stops loop 71 that OnEnable
    /// started.
    /// </summary>
    private void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuSpavacu();
        
         soundScript.ZaustaviJedanZvuk(71);
    }

    enum NextOrPrev
    {
        next,
        previous
    }

    /// <summary>
    /// Switches to a category and moves one element. ResetOtherElements and the highlight run
    /// first. A forward step prefers unseen elements: when any remain, newItemDugme is shown and
    /// the next unseen one is viewed. A backward step always goes to the previous element and does
    /// not prefer unseen ones. Text, badges and select button are refreshed afterwards, so viewing
    /// an unseen element lowers its badge count.
    /// </summary>
    private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
    {
        logicScript.ResetOtherElements(buttonIndex);
        newItemDugme.SetActive(false);
        ButtonSetActive(buttonIndex);

        if (nextOrPrev == NextOrPrev.next)
        {
            if (logicScript.getUnseenElements(buttonIndex).Count > 0)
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
            logicScript.ViewPrevElement(buttonIndex);
        }

        
        SetElementText(logicScript.GetCurrentElementName());
        CheckNewElements();
        SetAppropriateSelectButton();
    }

    /// <summary>
    /// buttonIndex must be a valid index into activeButtons.
    /// </summary>
    private void ButtonSetActive(int buttonIndex)
    {
        for (int i = 0; i < activeButtons.Length; i++)
        {
            activeButtons[i].SetActive(false);
        }
        activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;
    }

    private void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);


    }

    /// <summary>
    /// Applies colorIndex to the current element of the current category.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

    /// <summary>
    /// Always shows the palette, so callers check ReturnIsColorableElement first. The element's
    /// colors and its current color index are passed to Setuj_Vrednosti before both objects are
    /// enabled.
    /// </summary>
    private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {


                int colorPalleteLength = 0;


                colorPalleteLength = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);

                Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

                coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));

                coloringScript.gameObject.SetActive(true);
                forColoring.SetActive(true);
            
    }

    /// <summary>
    /// Shows the palette only when the palette length is above 1. A single-color element hides it.
    /// </summary>
    private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

        int colorPalleteLength = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
        if (colorPalleteLength > 1)
        {
            Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));

            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);
        }
        else
        {
            DeactivateColoringButtons();
        }
    }

    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }

    /// <summary>
    /// Chooses the button state by priority: Selected, then LockedUntil, then Select, then Premium
    /// (only without the full game), then Buy. If none applies, the button is left as it was.
    /// </summary>
    public void SetAppropriateSelectButton()
    {
        if (logicScript.IsCurrentElementSelected())
        {
            SetSelectButton(SelectButtonType.Selected);
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            SetSelectButton(SelectButtonType.LockedUntil);        
        }
        else if (logicScript.IsCurrentElementSelect())
        {
            SetSelectButton(SelectButtonType.Select);         
        } 
        else if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
        {
            SetSelectButton(SelectButtonType.Premium);    
        } 
        else if (logicScript.IsCurrentElementBuyable()) 
        {
            SetSelectButton(SelectButtonType.Buy);
        }
    }

    public enum SelectButtonType
    {
        Selected,
        LockedUntil,
        Select,
        Premium,
        Buy
    }

    /// <summary>
    /// Maps the local state to SelectButtonInterface. Selected also hides newItemDugme, LockedUntil
    /// writes the unlock level, and Buy writes the price.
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
    }

    /// <summary>
    /// Writes every color of the array, space separated, into one debug log line.
    /// </summary>
    private void PrintColorArray(Color[] colorsForMenu)
    {
        string s = string.Empty;
        for (int j = 0; j < colorsForMenu.Length; j++)
        {
            s += " " + colorsForMenu[j].ToString();
        }
        Debug.Log("lista boja je : " + s);
    }
    #endregion
    #region animacije

    /// <summary>
    /// Name of the object pressed last, shared between the press and release calls of
    /// AnimacijaDugmeta.
    /// </summary>
    string pom = string.Empty;
    /// <summary>
    /// on 0 stores arg and sets "dugmePritisnuto" true. Any other value ignores arg and clears the
    /// flag on the stored object. The object is skipped when it cannot be found or has no Animator.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)//na pritisak
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    #endregion
}
