/*
 * Drives the decorating screen for the room that DecorDnevna manages, turning HUD taps into calls
 * on that logic script. Each press is raycast through HUDCamera and remembered in tempTransform. A
 * release on the same collider then runs that button's action. A category button switches to
 * category 0 to 5, left and right step through elements of the last chosen category, and the
 * select button applies, buys or opens a dialog depending on the element's state. After each move
 * the name labels, new-item badges, select-button face and color palette are refreshed from
 * logicScript. Leaving the screen calls SetOnEnd and GetActiveData before anything else.
 */
using UnityEngine;
using System.Collections.Generic;

public class DecorDnevnaInterfejs : MonoBehaviour {

    /// <summary>
    /// Holds every category, element, price, color and seen/unseen query; nearly every method here
    /// reads or changes its current category and element.
    /// </summary>
    public DecorDnevna logicScript;
    public Transform btn_Zid_Dugme;
    public Transform btn_Pod_Dugme;
    public Transform btn_Tepih_Dugme;
    public Transform btn_KonzolaGames_Dugme;
    public Transform btn_KonzolaSlike_Dugme;
    public Transform btn_Prozor_Dugme;
	public Transform btnLeft;
	public Transform btnRight;
    public Transform btnExit;
    public Transform btnSelect;
    public Transform btnCoins;
    /// <summary>
    /// Only its BojaDugmeMenjanjeBoja component and its GameObject's active state are used; it is
    /// shown together with forColoring when a palette is offered.
    /// </summary>
    public Transform coloringScript;
    public GameObject forColoring;
    /// <summary>
    /// Collider hit on the last mouse-down when it matched one of the eleven button fields; a
    /// mouse-up acts only if it hits this same transform.
    /// </summary>
    private Transform tempTransform;
    private Transform animatingTransform;
    /// <summary>
    /// ClickDown writes these two fields; nothing else in this class reads them.
    /// </summary>
    private bool animButtonOn = false;
    public Transform ControlFlow;
    public Transform ControlCoins;
    /// <summary>
    /// Indexed by category, matching the list from
    /// GetCategoryIndecesAndElementsNumberForUnseenElements; each badge shows its count in a
    /// TextMesh on child 1 or, failing that, child 0.
    /// </summary>
    public GameObject[] newItemBadges;
    /// <summary>
    /// Marker shown when ClickOnButton jumps to an unseen element; hidden at the start of every
    /// ClickOnButton and whenever the Selected face is set.
    /// </summary>
    public GameObject newItemDugme;
    public KontrolaZvuka soundScript;
    public Camera HUDCamera;
    

    /// <summary>
    /// One highlight object per category, in the same 0 to 5 order that ClickOnButton uses.
    /// </summary>
    public GameObject[] activeButtons;
    /// <summary>
    /// Category last passed to ButtonSetActive; the left and right arrows step within it.
    /// </summary>
    private int activeButtonIndex;

    public TextMesh ElementName;
    public TextMesh ElementNameFront;

    private bool firstTime = true;

    /// <summary>
    /// Name of the last pressed object; AnimacijaDugmeta releases this one, whatever name the
    /// release call passes.
    /// </summary>
    string pom = string.Empty;

    public TextMesh SkupljaCenaTxt;
    public TextMesh SkupljaCenaTxt2;

    /// <summary>
    /// Local mirror of SelectButtonInterface.SelectButtonType; SetSelectButton maps each value onto
    /// that enum, with LockedUntil mapped to LockedUntilLevel.
    /// </summary>
    public enum SelectButtonType
    {
        Selected,
        LockedUntil,
        Select,
        Premium,
        Buy
    }

    /// <summary>
    /// Direction for ClickOnButton: next prefers unseen elements, previous only steps back.
    /// </summary>
    private enum NextOrPrev
    {
        next, previous
    }

    /// <summary>
    /// Each time the screen opens it starts on category 5, the btn_Zid_Dugme category, showing the
    /// element already active there. That category is then highlighted, and its palette is shown or
    /// hidden. Sound 0 plays and loop 71 starts; Exit stops that loop.
    /// </summary>
    void OnEnable()
    {
        CheckNewElements();
        logicScript.ViewElement(5, logicScript.getActiveElementIndex(5));
        ButtonSetActive(5);
        if (logicScript.ReturnIsColorableElement())
        {
            ActivateColoringButtons(5, NextOrPrev.next);
        }//aktiviraj boje
        else
        {
            DeactivateColoringButtons();
        }//deaktiviraj boje
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
        soundScript.PustiZvuk(0);
        soundScript.PustiLoop(71);
    }

    /// <summary>
    /// All badges are hidden first, so a category whose unseen count fell to zero loses its badge.
    /// For a list of, say, [0, 3, 0, 0, 1, 0], badges 1 and 4 are switched on and show "3" and "1".
    /// The list must not be longer than newItemBadges, or indexing throws.
    /// </summary>
    public void CheckNewElements()
    {
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }
        List<int> newElemList = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < newElemList.Count; i++)
        {
            if (newElemList[i] > 0)
            {
                newItemBadges[i].SetActive(true);
                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = newElemList[i].ToString();
                }
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = newElemList[i].ToString();
                }
            }
        }
    }

    /// <summary>
    /// Buys the current element at its listed price, for example a price of 300 against
    /// Konstante.brojKoina of 250 takes the else branch. On success, the coins are deducted through
    /// CoinsKontroler, and the element is marked bought, made the active prop and stored as the
    /// category's active data. The button switches to Selected, promenioDecorSobe is raised and all
    /// open dialogs are closed. On failure sound 9 plays, SetOnEnd runs and the not-enough-coins
    /// dialog opens.
    /// </summary>
    public void KupiItemSkuplje()
    {
        if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
        {
            soundScript.PustiZvuk(5);
            ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
            logicScript.SetCurrentElementBought();
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
        }
        else
        {
            soundScript.PustiZvuk(9);
            logicScript.SetOnEnd();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
        }
    }

    /// <summary>
    /// Action for a tap on btnSelect, with one branch for each element state that logicScript
    /// reports. A selectable element becomes the active prop at once, and a premium one without
    /// Konstante.fullGame opens the full-game offer. A buyable element runs the same purchase as
    /// KupiItemSkuplje but leaves dialogs open, and a locked one opens the locked-until-level
    /// dialog.
    /// </summary>
    void ClickedSelectedButton()
    {
        if (logicScript.IsCurrentElementSelect())
        {
            // Sound 0 plays if the element is already the selected one and sound 11 if not; either
            // way it is set active again.
            if(logicScript.IsCurrentElementSelected())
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
        if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
        {
            soundScript.PustiZvuk(9);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();
        }
        if (logicScript.IsCurrentElementBuyable())
        {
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
                soundScript.PustiZvuk(9);
                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
            }
        }
        // The price is written into both SkupljaCenaTxt labels before the dialog opens, so the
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
    /// Leaving the screen by any route commits the active choices through SetOnEnd and
    /// GetActiveData. The mission check then reads those active indices.
    /// </summary>
    void OnDisable()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ProveriDecorMisije();
    }

    //Proverava da li je misija za decorisanje (sa ikonicom) poleljna
    private void ProveriDecorMisije()
    {
        int setZid = logicScript.getActiveElementIndex(5);
        int setPod = logicScript.getActiveElementIndex(2);

        if (setZid == 2 && setPod == 6 && GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(72, 1,72);
        }
    }


    void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && Konstante.dialogActive == false)
        {
            Exit();
        }

        // On press, the hit object's Animator is set to pressed and the hit is stored in
        // tempTransform when it is one of the eleven button fields; nothing is run yet.
        if(Input.GetMouseButtonDown(0))
        {           
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit))
            {
                // The object named SelectButtons has six children for the button's faces; every
                // active one is passed to AnimacijaDugmeta, so pom ends up holding the last active
                // child's name.
                if (hit.transform.name == "SelectButtons")
                {
                    if (btnSelect.GetChild(0).gameObject.activeSelf)
                    {
                        this.AnimacijaDugmeta(btnSelect.GetChild(0).name, 0);
                    }
                    if (btnSelect.GetChild(1).gameObject.activeSelf)
                    {
                        this.AnimacijaDugmeta(btnSelect.GetChild(1).name, 0);
                    }
                    if (btnSelect.GetChild(2).gameObject.activeSelf)
                    {
                        this.AnimacijaDugmeta(btnSelect.GetChild(2).name, 0);
                    }
                    if (btnSelect.GetChild(3).gameObject.activeSelf)
                    {
                        this.AnimacijaDugmeta(btnSelect.GetChild(3).name, 0);
                    }
                    if (btnSelect.GetChild(4).gameObject.activeSelf)
                    {
                        this.AnimacijaDugmeta(btnSelect.GetChild(4).name, 0);
                    }
                    if (btnSelect.GetChild(5).gameObject.activeSelf)
                    {
                        this.AnimacijaDugmeta(btnSelect.GetChild(5).name, 0);
                    }
                }
                else
                {
                    this.AnimacijaDugmeta(hit.transform.name, 0);
                }
               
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
                if (hit.transform == btn_KonzolaGames_Dugme)
                {
                    tempTransform = btn_KonzolaGames_Dugme;
                }
                if (hit.transform == btn_KonzolaSlike_Dugme)
                {
                    tempTransform = btn_KonzolaSlike_Dugme;
                }
                if(hit.transform == btn_Prozor_Dugme)
                {
                    tempTransform = btn_Prozor_Dugme;
                }
                if (hit.transform==btnLeft)
                {
                    tempTransform = btnLeft;
                }
                if(hit.transform==btnRight)
                {
                    tempTransform = btnRight;
                }
                if(hit.transform==btnSelect)
                {
                    tempTransform = btnSelect;
                }
                if(hit.transform==btnCoins)
                {
                    tempTransform = btnCoins;
                }
                if(hit.transform==btnExit)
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
                if(hit.transform.name == "SelectButtons")
                {
                    // All six calls release the same object, because AnimacijaDugmeta with on = 1
                    // uses pom instead of the name passed in.
                    this.AnimacijaDugmeta(btnSelect.GetChild(0).name, 1);
                    this.AnimacijaDugmeta(btnSelect.GetChild(1).name,1);
                    this.AnimacijaDugmeta(btnSelect.GetChild(2).name,1);
                    this.AnimacijaDugmeta(btnSelect.GetChild(3).name,1);
                    this.AnimacijaDugmeta(btnSelect.GetChild(4).name,1);
                    this.AnimacijaDugmeta(btnSelect.GetChild(5).name,1);
                }
                else
                {
                    this.AnimacijaDugmeta(hit.transform.name, 1);
                }
                if (hit.transform == tempTransform)
                {
                    // Each category button passes its fixed index: KonzolaSlike 0, KonzolaGames 1,
                    // Pod 2, Prozor 3, Tepih 4, Zid 5. The palette is then shown or hidden for the
                    // element now displayed.
                    if (hit.transform == btn_KonzolaSlike_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(0, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(0, NextOrPrev.next);
                        }//aktiviraj boje
                        else
                        {
                            DeactivateColoringButtons();
                        }//deaktiviraj boje

                    }
                    if (hit.transform == btn_KonzolaGames_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(1, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(1, NextOrPrev.next);
                        }//aktiviraj boje
                        else
                        {
                            DeactivateColoringButtons();
                        }//deaktiviraj boje
                    }
                    if (hit.transform == btn_Pod_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(2, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(2, NextOrPrev.next);
                        }//aktiviraj boje
                        else
                        {
                            DeactivateColoringButtons();
                        }//deaktiviraj boje
                    }
                    if (hit.transform == btn_Prozor_Dugme)
                    {
                        // Category 3 does not ask ReturnIsColorableElement; BojaDugmeMenjanjeBoja
                        // handles its colors through SimulirajKlikNaProzor.
                        soundScript.PustiZvuk(0);
                        ClickOnButton(3, NextOrPrev.next);
                        coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();//aktiviraj boje za prozorske zavese
                    }
                    if (hit.transform == btn_Tepih_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(4, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(4, NextOrPrev.next);
                        }//aktiviraj boje
                        else
                        {
                            DeactivateColoringButtons();
                        }//deaktiviraj boje
                    }
                    if (hit.transform == btn_Zid_Dugme)
                    {
                        soundScript.PustiZvuk(0);
                        ClickOnButton(5, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(5, NextOrPrev.next);
                        }//aktiviraj boje
                        else
                        {
                            DeactivateColoringButtons();
                        }//deaktiviraj boje
                    }
                    // The arrows act on activeButtonIndex, the last category highlighted. Index 3
                    // takes the same window path as btn_Prozor_Dugme, and other categories pass
                    // getCurrentCategoryIndex to the palette.
                    if (hit.transform == btnLeft)
                    {
                        soundScript.PustiZvuk(32);
                        ClickOnButton(activeButtonIndex, NextOrPrev.previous);
                        if (activeButtonIndex == 3)//za prozor
                        {
                            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();//aktiviraj boje za prozorske zavese
                        }
                        else if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
                        }//aktiviraj boje
                        else
                        {
                            DeactivateColoringButtons();
                        }//deaktiviraj boje
                    }
                    if (hit.transform == btnRight)
                    {
                        soundScript.PustiZvuk(32);
                        ClickOnButton(activeButtonIndex, NextOrPrev.next);
                        if (activeButtonIndex == 3)//za prozor
                        {
                            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();//aktiviraj boje za prozorske zavese
                        }
                        else if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
                        }//aktiviraj boje
                        else
                        {
                            DeactivateColoringButtons();
                        }//deaktiviraj boje
                    }
                    if (hit.transform == btnSelect)
                    {
                        ClickedSelectedButton();
                    }
                    if (hit.transform == btnCoins)
                    {
                        soundScript.PustiZvuk(0);
                        // Active choices are committed before the coin shop opens, as they are
                        // before the other dialogs this screen opens.
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                    }
                    if (hit.transform == btnExit)
                    {
                        soundScript.PustiZvuk(0);
                        Exit();
                    }
                }
            }
        }
    }


    /// <summary>
    /// Commits the active data and switches to the room screen through UpaliSobuDnevnu. It also
    /// stops loop 71, which OnEnable started; both Escape and btnExit come here.
    /// </summary>
    void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuDnevnu();
        soundScript.ZaustaviJedanZvuk(71);
    }

    /// <summary>
    /// Moves within one category and refreshes everything that depends on the element shown. For
    /// next, an unseen element is preferred while getUnseenElements reports any, and newItemDugme
    /// marks it. Previous always steps back through ViewPrevElement. Badges and the select button
    /// are updated after the move, so they describe the new element.
    /// </summary>
    void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
    {
        newItemDugme.SetActive(false);
        logicScript.ResetOtherElements(buttonIndex);
        ButtonSetActive(buttonIndex);
        if (nextOrPrev == NextOrPrev.next)
        {
            if (logicScript.getUnseenElements(buttonIndex).Count > 0)
            {
                logicScript.ViewNextUnseenElement(buttonIndex);
                newItemDugme.SetActive(true);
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
    /// Only the highlight at buttonIndex stays on; an index outside activeButtons throws before
    /// activeButtonIndex is updated.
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

    void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);
    }

    /// <summary>
    /// Applies palette entry colorIndex to the current element of the current category; the index
    /// must match the colors passed to Setuj_Vrednosti.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

    /// <summary>
    /// Loads the current element's colors and its chosen color index into BojaDugmeMenjanjeBoja,
    /// then shows the palette objects. The element is looked up through getCurrentElementIndex for
    /// testCategoryIndex, so a move must happen before this call.
    /// </summary>
    void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {
        int colorPaletteLength = 0;
        colorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);

        Color[] testColors = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

        coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(testColors, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
        coloringScript.gameObject.SetActive(true);
        forColoring.SetActive(true);
    }

    /// <summary>
    /// Shows the element again through ViewElement, then offers a palette only when its length is
    /// above 1; with one color or none the palette is hidden.
    /// </summary>
    void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        int colorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
        if (colorPaletteLength > 1)
        {
            Color[] testColors = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(testColors, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);
        }
        else
        {
            DeactivateColoringButtons();
        }
    }

    /// <summary>
    /// Both text meshes get the same string.
    /// </summary>
    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }

    /// <summary>
    /// Picks the button face by fixed priority: Selected, then LockedUntil, then Select, then
    /// Premium (only without Konstante.fullGame), then Buy. An element that is both locked and
    /// buyable shows LockedUntil. If no check holds, for example a premium element under fullGame
    /// that is not buyable, only a debug message is logged and the button keeps its previous face.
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
        else
        {
            Debug.Log("Greska Decor Dnevna Interfejs");
        }
    }

    /// <summary>
    /// Besides switching the face, Selected hides newItemDugme, LockedUntil writes the unlock level
    /// and Buy writes the current element's price.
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
    /// Logs every color in the array on one line, for debugging.
    /// </summary>
    void PrintColorArray(Color[] colorsForMenu)
    {
        string listOfColors = string.Empty;

        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            listOfColors += " " + colorsForMenu[i].ToString();
        }
        Debug.Log("lista boja je : " + listOfColors);
    }

    /// <summary>
    /// With on = 0, the name is stored in pom and that object's Animator gets dugmePritisnuto set
    /// true. With any other value the stored pom object is set false and arg is ignored. Objects
    /// that cannot be found or have no Animator are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg,int on)
    {
        if (on == 0)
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

}
