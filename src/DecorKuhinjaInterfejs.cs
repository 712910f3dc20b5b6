/*
 * Runs the decor screen by turning HUD-camera raycasts on mouse press and release into logicScript
 * (a DecorKuhinja) calls: switching category, browsing elements, showing the colour palette, and
 * select, buy or premium actions. Each category button maps to a fixed index from 0 to 5, and that
 * index also picks the highlight in activeButtons. activeButtonIndex remembers the current
 * category for the left and right arrows. After each browse step, ClickOnButton refreshes the name
 * text, new-item badges and select-button state in that order. Exit and OnDisable both call
 * SetOnEnd and then GetActiveData on the logic script before leaving, and OnDisable then checks
 * the decor achievements.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using ArabicSupport;

public class DecorKuhinjaInterfejs : MonoBehaviour {


    /// <summary>
    /// All element data, prices, ownership and colour state are read from and written to this
    /// component; this class keeps no copy of them.
    /// </summary>
    public DecorKuhinja logicScript;

    public Transform btn_Zid_Dugme;
    public Transform btn_Pod_Dugme;
    public Transform btn_Stoljnak_Dugme;
    public Transform btn_Frizider_Dugme;
    public Transform btn_Elementi_Dugme;
    public Transform btn_Prozor_Dugme;
    public Transform btnLeft;
    public Transform btnRight;
    public Transform btnExit;
    public Transform btnSelect;
    public Transform btnCoins;

    public Transform coloringScript;
    public GameObject forColoring;

    /// <summary>
    /// Button hit on mouse press; a release acts only when it hits this same transform, so a press
    /// that starts on one button and ends on another does nothing.
    /// </summary>
    private Transform tempTransform;
    private Transform animatingTransform;
    private bool animButtonOn = false;

    /// <summary>
    /// Name of the object last pressed; AnimacijaDugmeta uses it on release and ignores its
    /// argument then.
    /// </summary>
    private string pom = string.Empty;


    public Transform ControlFlow;
    public Transform ControlCoins;


    /// <summary>
    /// Badge objects matched by position to the counts that logicScript returns for unseen
    /// elements; the list must not be longer than this array.
    /// </summary>
    public GameObject[] newItemBadges;
    public GameObject newItemDugme;

    public KontrolaZvuka soundScript;


    public Camera HUDCamera;
    public TextMesh SkupljaCenaTxt;
    public TextMesh SkupljaCenaTxt2;



    /// <summary>
    /// One highlight object per category index 0 to 5; ButtonSetActive shows exactly one of them.
    /// </summary>
    public GameObject[] activeButtons;

    /// <summary>
    /// Category currently highlighted, used by the left and right arrows to browse within it.
    /// </summary>
    private int activeButtonIndex;



    private bool firstTime = true;

    public TextMesh ElementName;
    public TextMesh ElementNameFront;


    #region Select Buttons
    /// <summary>
    /// States of the select button, picked in priority order by SetAppropriateSelectButton and
    /// mapped to SelectButtonInterface's own enum by SetSelectButton.
    /// </summary>
    public enum SelectButtonType
    {
        Selected,
        LockedUntil,
        Select,
        Premium,
        Buy

    }

    #endregion
    /// <summary>
    /// Browse direction; only next prefers unseen elements.
    /// </summary>
    private enum NextOrPrev
    {
        next,
        previous
    }
    void OnEnable()
    {
        // The screen always opens on category 5 and shows its active element, so the highlight,
        // palette and select button below describe that element.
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

        // Runs after ViewElement so the button state matches the element just shown.
        SetAppropriateSelectButton();
       
        soundScript.PustiZvuk(clip.button_click);
        soundScript.PustiLoop(clip.zvuk_sobe_kuhinje);
        PaliGasiIkonice();
    }
    /// <summary>
    /// Shows the category 1 and category 0 buttons only when the count returned for that category
    /// is above one; a count of 1 or 0 hides the button.
    /// </summary>
    void PaliGasiIkonice()
    {
        if(logicScript.BrojAktvnihElemenata(1) > 1)
        {
            btn_Frizider_Dugme.gameObject.SetActive(true);
        }
        else
        {
            btn_Frizider_Dugme.gameObject.SetActive(false);
        }
        if(logicScript.BrojAktvnihElemenata(0) > 1)
        {
            btn_Elementi_Dugme.gameObject.SetActive(true);
        }
        else
        {
            btn_Elementi_Dugme.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides every badge first so categories whose unseen count dropped to zero lose their badge.
    /// Then, for each list entry above zero, it shows the matching badge with the count as text.
    /// </summary>
    public void CheckNewElements()
    {
        for(int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }
        List<int> lista = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();

        for (int i = 0; i < lista.Count; i++)
        {
            
            if (lista[i] > 0)
            {
                newItemBadges[i].SetActive(true);
                // The count goes into child 1's TextMesh if there is one, otherwise into child
                // 0's; if neither has a TextMesh the badge shows without a number.
                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = lista[i].ToString();
                }
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = lista[i].ToString();
                }
               
            }
        }
    }
    /// <summary>
    /// Buys the current element on coins alone, without the locked, premium or buyable checks that
    /// ClickedSelectedButton makes. Price &lt;= coins means an exact balance is enough: price 100
    /// with 100 coins buys.
    /// </summary>
    public void KupiItemSkuplje()
    {
       
        if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
        {
            soundScript.PustiZvuk(clip.daLiJeDovoljnoNovca);
            // Coins are taken before the element is marked bought, then it is made active and its
            // category data stored, in that order.
            ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
            logicScript.SetCurrentElementBought();
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;

            // Unlike the select-button path, a successful buy here also closes every open dialog.
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
        }
        else
        {

            soundScript.PustiZvuk(clip.ravenicaJosNovca);
            // Before the not-enough-coins dialog opens, the logic script is told to end the
            // session, as it is before every other screen change in this class.
            logicScript.SetOnEnd();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
        }
        
    }
    /// <summary>
    /// Four independent ifs checked in order, not an else chain: the state of a branch that ran
    /// earlier is what the later checks see.
    /// </summary>
    void ClickedSelectedButton()
    {
        //select
        if (logicScript.IsCurrentElementSelect())
        {
            // The sound is the only difference: reselecting the element already chosen gives a
            // plain click.
            if (logicScript.IsCurrentElementSelected())
            {
                soundScript.PustiZvuk(clip.button_click);
            }
            else
            {
                soundScript.PustiZvuk(clip.swoosh_decor_shop);
            }
            // Makes the viewed element the category's active one, then stores the category's data,
            // before the button shows Selected.
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;
        }

        //premium

        if (logicScript.IsCurrentElementPremium() && Konstante.fullGame == false)
        {
            soundScript.PustiZvuk(clip.ravenicaJosNovca);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliBuyFullGame();
        }

        //buy
        if (logicScript.IsCurrentElementBuyable())
        {
            // Same purchase steps as KupiItemSkuplje, apart from closing the dialogs.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
            {
                soundScript.PustiZvuk(clip.daLiJeDovoljnoNovca);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                Konstante.promenioDecorSobe = true;
            }
            else
            {
                soundScript.PustiZvuk(clip.ravenicaJosNovca);
                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();

            }
        }
        if (logicScript.IsCurrentElementLocked())
        {
            Debug.Log("Zakljucan Upali Locked Unitil Level");
            // Both price texts get the element's price before the locked-until-level dialog opens.
            SkupljaCenaTxt.text = logicScript.getCurrentElementPrice().ToString();
            SkupljaCenaTxt2.text = logicScript.getCurrentElementPrice().ToString();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliLockedUntilLevelDijalog();
            soundScript.PustiZvuk(clip.ravenicaJosNovca);

        }
    }
    /// <summary>
    /// Leaving the screen by any route ends the session and reads the stored data before the
    /// achievement check, so ProveriDecorMisije sees the final active indices.
    /// </summary>
    void OnDisable()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ProveriDecorMisije();
    }
    /// <summary>
    /// Achievements depend on the active wall (category 5) and floor (category 2) indices read
    /// after the data is saved. Wall 6 with floor 4 completes task 32, and wall 1 with floor 5
    /// completes task 80. The counter is optional; without an "AchCounter" object nothing happens.
    /// </summary>
    void ProveriDecorMisije()
    {

        int zid_index = logicScript.getActiveElementIndex(5);
        int pod_index = logicScript.getActiveElementIndex(2);
        if (zid_index == 6 && pod_index == 4)//rusticni
        {
            if (GameObject.Find("AchCounter") != null) { GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(32, 1, 32); }
        }
        // With a single index per category, at most one of these two pairs can match.
        if (zid_index == 1 && pod_index == 5)//veliki krug
        {
            if (GameObject.Find("AchCounter") != null) { GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(80, 1, 80); }
        }
    }
    /// <summary>
    /// Records a pressed button for animation; Update does not call it.
    /// </summary>
    void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }
    void Update()
    {
        // Escape leaves the screen only when Konstante.dialogActive is false, so it does not close
        // the screen behind an open dialog.
        if (Input.GetKeyUp(KeyCode.Escape) && Konstante.dialogActive == false)
        {
            Exit();
        }
        // The press phase only starts animations and records which known button was hit; no action
        // happens until release.
        if (Input.GetMouseButtonDown(0))
        {

            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;


            if (Physics.Raycast(ray, out hit))
            {
                // The select button's visible part is one of its six children, so each active
                // child gets the press animation. Because AnimacijaDugmeta stores each name, pom
                // ends up holding the last active child.
                if (hit.transform.name == "SelectButtons")
                {
                    if (btnSelect.GetChild(0).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(0).name, 0);
                    if (btnSelect.GetChild(1).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(1).name, 0);
                    if (btnSelect.GetChild(2).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(2).name, 0);
                    if (btnSelect.GetChild(3).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(3).name, 0);
                    if (btnSelect.GetChild(4).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(4).name, 0);
                    if (btnSelect.GetChild(5).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(5).name, 0);
                }
                else
                {
                    AnimacijaDugmeta(hit.transform.name, 0);
                }
                // If the hit object matches none of these buttons, tempTransform keeps its earlier
                // value.
                if (hit.transform == btn_Zid_Dugme)
                {

                    tempTransform = btn_Zid_Dugme;
                }
                if (hit.transform == btn_Pod_Dugme)
                {

                    tempTransform = btn_Pod_Dugme;
                }
                if (hit.transform == btn_Stoljnak_Dugme)
                {
                    tempTransform = btn_Stoljnak_Dugme;
                }
                if (hit.transform == btn_Frizider_Dugme)
                {
                    tempTransform = btn_Frizider_Dugme;
                }
                if (hit.transform == btn_Elementi_Dugme)
                {
                    tempTransform = btn_Elementi_Dugme;
                }
                if (hit.transform == btn_Prozor_Dugme)
                {
                    tempTransform = btn_Prozor_Dugme;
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
                if (hit.transform.name == "SelectButtons")
                {
                    // Each call passes a name, but on release AnimacijaDugmeta ignores it and
                    // resets only the stored pom, so these six calls all clear the same object.
                    AnimacijaDugmeta(btnSelect.GetChild(0).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(1).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(2).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(3).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(4).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(5).name, 1);
                }
                else
                {
                    AnimacijaDugmeta(hit.transform.name, 1);
                }

                // Matches the release against the button recorded on press, and then runs that
                // button's action.
                if (hit.transform == tempTransform)
                {
                    if (hit.transform == btn_Elementi_Dugme)
                    {
                        soundScript.PustiZvuk(clip.button_click);
                        // Categories 0 and 1 never show the palette, so it is hidden before
                        // browsing them.
                        DeactivateColoringButtons();
                        ClickOnButton(0, NextOrPrev.next);
                    }
                    if (hit.transform == btn_Frizider_Dugme)
                    {
                        soundScript.PustiZvuk(clip.button_click);
                        DeactivateColoringButtons();
                        ClickOnButton(1, NextOrPrev.next);
                    }
                    if (hit.transform == btn_Pod_Dugme)
                    {
                        soundScript.PustiZvuk(clip.button_click);
                        ClickOnButton(2, NextOrPrev.next);
                        // The colourable check runs after ClickOnButton so it tests the element
                        // just shown, not the previous one.
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(2, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btn_Prozor_Dugme)
                    {
                        soundScript.PustiZvuk(clip.button_click);
                        ClickOnButton(3, NextOrPrev.next);
                        // Category 3 hands the palette to BojaDugmeMenjanjeBoja through a
                        // simulated click instead of the colourable check.
                        coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().SimulirajKlikNaProzor();
                    }
                    if (hit.transform == btn_Stoljnak_Dugme)
                    {
                        soundScript.PustiZvuk(clip.button_click);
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
                        soundScript.PustiZvuk(clip.button_click);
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
                    if (hit.transform == btnLeft)
                    {
                        soundScript.PustiZvuk(clip.decor_flip);
                        // Browses backward in the highlighted category. Category 3 again goes
                        // through the simulated click, and the others show or hide the palette for
                        // the element now shown.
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
                        soundScript.PustiZvuk(clip.decor_flip);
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
                        // Plays no sound here; ClickedSelectedButton picks the sound from the
                        // element's state.
                        ClickedSelectedButton();


                    }
                    if (hit.transform == btnCoins)
                    {
                        soundScript.PustiZvuk(clip.button_click);
                        // Session data is ended and read before the coin shop opens, the same
                        // steps as Exit.
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                    }
                    if (hit.transform == btnExit)
                    {
                        soundScript.PustiZvuk(clip.button_click);
                        Exit();
                    }
                }
            }
        }

    }
    /// <summary>
    /// Leaves through the flow controller and stops the looping room sound that OnEnable started.
    /// </summary>
    void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuKuhinju();
        soundScript.ZaustaviJedanZvuk(clip.zvuk_sobe_kuhinje);
    }
    /// <summary>
    /// Shared browse step for category buttons and arrows. It resets the other categories,
    /// highlights this one and hides the new-item marker. Next prefers unseen elements and shows
    /// the marker when it goes to one; previous always steps back in plain order. The text, badge
    /// and select-button refresh come last so they describe the element that was just shown.
    /// </summary>
    void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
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
    /// buttonIndex must be a valid index into activeButtons; it also becomes the category the
    /// arrows act on.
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
    /// <summary>
    /// Hides both the palette script's object and the forColoring object; ActivateColoringButtons
    /// shows both again.
    /// </summary>
    private void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);
    }
    /// <summary>
    /// Applies colorIndex to the element currently shown in the current category.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }
    /// <summary>
    /// Loads the element's colours and its current colour index into BojaDugmeMenjanjeBoja, then
    /// shows the palette. Unlike the method below, it shows the palette even when the element has
    /// only one colour.
    /// </summary>
    private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {
        int colorCount = 0;
        colorCount = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);

        Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));


        coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
        coloringScript.gameObject.SetActive(true);
        forColoring.SetActive(true);
    }
    /// <summary>
    /// Shows the element again, then shows the palette only when the palette length is above one; a
    /// length of 1 or 0 hides it.
    /// </summary>
    private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

        int colorCount = 0;
     
        colorCount = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
        if (colorCount > 1)
        {
            Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu,logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);
        }
        else
        {
            DeactivateColoringButtons();
        }
    }

    /// <summary>
    /// Writes the same name to both TextMesh objects so the two always match.
    /// </summary>
    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }

    /// <summary>
    /// Priority order: selected, then locked, select, premium without the full game, then buyable.
    /// If none applies, the button keeps its previous state.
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
        else if (logicScript.IsCurrentElementPremium() && Konstante.fullGame == false)
        {
            SetSelectButton(SelectButtonType.Premium);
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            SetSelectButton(SelectButtonType.Buy);
        }







    }
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        switch (selectButtType)
        {
            case SelectButtonType.Selected:
                {
                    // Choosing Selected also hides the new-item marker that ClickOnButton may have
                    // shown.
                    btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
                    newItemDugme.SetActive(false);


                    break;
                }

            case SelectButtonType.LockedUntil:
                {

                    btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
                    // The locked state shows the unlock level taken from the logic script.
                    btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
                    break;
                }
            case SelectButtonType.Select:
                {
                    btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
                    break;
                }
            case SelectButtonType.Premium:
                {
                    btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);

                    break;
                }
            case SelectButtonType.Buy:
                {
                    btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
                    // The buy state shows the current element's price.
                    btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
                    break;
                }
        }
    }
    /// <summary>
    /// Joins each colour's ToString, each with a leading space, into one debug log line.
    /// </summary>
    void PrintColorArray(Color[] colorsForMenu)
    {
        string listColors = string.Empty;
        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            listColors = listColors + " " + colorsForMenu[i].ToString();
        }
        Debug.Log("lista boja je : " + listColors);
    }
    /// <summary>
    /// on == 0 is a press: it stores the name and sets the Animator bool "dugmePritisnuto" to true.
    /// Any other value is a release, which clears that bool on the stored name. GameObject.Find
    /// returns only active objects, so a name with no active object or no Animator is skipped
    /// without error.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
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
