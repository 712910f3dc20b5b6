/*
 * Runs the dress-up screen. On enable it places the avatar, starts the sounds and opens either the
 * saved costume category or a plain category. Each frame, Update turns mouse presses on HUD
 * buttons into category, arrow, select, coin-shop and exit actions. logicScript holds the category
 * browsing, ownership, prices and the outfit shown; this class only decides which of its methods
 * to call. After each browse step it refreshes the category highlight, the two name texts, the
 * select button and the new-item badges. On disable it compares the active element indices with
 * fixed combinations to report achievements.
 */
using System.Collections.Generic;
using UnityEngine;

public class DressUpSoba : MonoBehaviour {

	/// <summary>
	/// Its first child is the avatar root. OnEnable resets that child's position, the scale of its
	/// child and the rotation of the child below that, so the hierarchy needs at least three nested
	/// levels.
	/// </summary>
	public Transform Model;

	public KontrolaAnimacija animacije;
	public DressCharacter logicScript;

	/// <summary>
	/// Update maps these seven buttons to category indices: btn_Kape 0, btn_Oci 1, btn_Naocare 2,
	/// btn3_KostimiBoys 3, btn3_KostimiFunny 4, btn3_KostimiGirls 5 and btn3_KostimiAnimals 6.
	/// </summary>
	public Transform btn_Oci;
	public Transform btn_Kape;
	public Transform btn_Naocare;
	public Transform btn3_KostimiBoys;
	public Transform btn3_KostimiFunny;
	public Transform btn3_KostimiGirls;
	public Transform btn3_KostimiAnimals;

	public Transform btnLeft;
	public Transform btnRight;

	public Transform btnExit;
	public Transform btnSelect;
	public Transform btnCoins;

	/// <summary>
	/// Holds the known button hit on mouse press. A release acts only when its raycast hits this
	/// same transform, so pressing one button and releasing over another does nothing.
	/// </summary>
	Transform tempTransform;

	/// <summary>
	/// Holds one highlight object per category. ButtonSetActive indexes it directly with a category
	/// index, so it needs an entry for every index up to 6.
	/// </summary>
	public GameObject[] activeButtons;
	/// <summary>
	/// Is read in parallel with the per-category unseen counts from logicScript. Badge i belongs to
	/// entry i of that list, so this array must be at least as long as the list.
	/// </summary>
	public GameObject[] newItemBadges;

	public GameObject newItemDugme;

	/// <summary>
	/// Holds the last index given to ButtonSetActive. The arrows use it for categories 0 to 2
	/// instead of aktivanIndeks.
	/// </summary>
	int activeButtonIndex;

	bool firstTime = true;

	public KontrolaZvuka soundScript;

	public TextMesh SkupljaCenaTxt;
	public TextMesh SkupljaCenaTxt2;

	public enum NextOrPrev{
		next, 
		previous, 
	}

	/// <summary>
	/// Mirrors SelectButtonInterface.SelectButtonType. SetSelectButton maps LockedUntil to that
	/// enum's LockedUntilLevel.
	/// </summary>
	public enum SelectButtonType{
		Selected, 
		LockedUntil, 
		Select, 
		Premium, 
		Buy, 
	}

	/// <summary>
	/// These flags are set only in ClickOnNonCostumesButton: category 3 turns on outfitBoys and
	/// category 5 turns on outfitGirls. Because they are static, their values outlive this
	/// component being disabled.
	/// </summary>
	public static bool outfitBoys = false;
	public static bool outfitGirls=false;


	public TextMesh ElementName;
	public TextMesh ElementNameFront;

	public Transform ControlFlow;
	public Transform ControlCoins;

	public Camera HUDCamera ;
	/// <summary>
	/// Holds the category chosen by the last category button, or the logicScript category when a
	/// costume was saved. The arrows send values above 2 through ClickOnCostumesButton, which still
	/// clears the costume flag for 3 and 5.
	/// </summary>
	int aktivanIndeks = 0;
	/// <summary>
	/// Holds the name of the last pressed button, so the release call in AnimacijaDugmeta clears
	/// the animator of the pressed object, not of the object under the pointer.
	/// </summary>
	string pom = string.Empty;
	// Use this for initialization

	void OnEnable(){
		// The avatar transform is reset to the constants each time the screen is shown, so a pose
		// or scale left by another room does not carry over.
		Model.GetChild(0).position = Konstante.PozAvataraDnevnaSoba;
		Model.GetChild(0).GetChild(0).localScale = Konstante.ScaleAvataraDefault;
		Model.GetChild(0).GetChild(0).GetChild(0).eulerAngles = Konstante.RotAvataraDefault;

		// Set true for as long as this screen is enabled; OnDisable clears it.
		Konstante.aktivanModZaDressUp = true;

		animacije.PustiIdleSalon ();

		soundScript.PustiZvuk (0);
		soundScript.PustiLoop (71);

		aktivanIndeks = 0;

		CheckNewElements ();

		// When the saved costumeSelected value is 1, the screen reopens the current logicScript
		// category with costumes shown. Otherwise it opens category 3 during the tutorial or
		// category 0 after it, each on the stored element. In the tutorial case aktivanIndeks
		// stays 0, so the arrows then browse with activeButtonIndex 3.
		if (PlayerPrefs.GetInt ("costumeSelected", 0) == 1) {
			ActivateArrows ();
			Debug.Log ("costume selected");
			aktivanIndeks = logicScript.getCurrentCategoryIndex ();
			MarkCostumesButton ();
		} else {
			ActivateArrows ();
			Debug.Log ("costume not selected");
			if (TutorijalGlavnaScena.tutorijalAktivan) {
				logicScript.ViewElement (3, logicScript.getCurrentElementIndex (3));
				MarkNonCostumesButton (3);
			} else {
				logicScript.ViewElement (0, logicScript.getCurrentElementIndex (0));
				MarkNonCostumesButton (0);
			}
		}
	}


	/// <summary>
	/// Hides every badge, then shows badge i for each category whose unseen count is above 0. The
	/// count is written into a TextMesh on child 1, or on child 0 when child 1 has none. For
	/// example, counts {0, 2, 0} show only badge 1, with the text "2".
	/// </summary>
	void CheckNewElements(){

		for (int i = 0; i < newItemBadges.Length; i++) {
			newItemBadges [i].gameObject.SetActive (false);
		}

		List<int> lista = new List<int>();

		lista = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements ();
					
		for (int i = 0; i < lista.Count; i++) {

			if (lista [i] > 0) {
				newItemBadges [i].SetActive (true);
				if(newItemBadges [i].transform.GetChild (1).GetComponent<TextMesh>()!=null){
					newItemBadges [i].transform.GetChild (1).GetComponent<TextMesh> ().text = lista [i].ToString ();
				}else if(newItemBadges [i].transform.GetChild (0).GetComponent<TextMesh>()!=null){
					newItemBadges [i].transform.GetChild (0).GetComponent<TextMesh> ().text = lista [i].ToString ();
				}
			}
		}



	}

	/// <summary>
	/// Buys the current element when its price is no more than Konstante.brojKoina; for example, a
	/// price of 300 with exactly 300 coins succeeds and leaves 0. On success it takes the coins,
	/// marks the element bought, makes it the active prop, saves the category data and shows
	/// Selected. On failure it restores the outfit through SetOnEnd, stops sound 67 and opens the
	/// not-enough-coins dialog.
	/// </summary>
	public void KupiItemSkuplje(){
		if (logicScript.getCurrentElementPrice () <= Konstante.brojKoina) {
			soundScript.PustiZvuk (5);
			ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojKoina (logicScript.getCurrentElementPrice ());
			logicScript.SetCurrentElementBought ();
			logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (),
				logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
			logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

			SetSelectButton (SelectButtonType.Selected);

			Konstante.promenioOutFit = true;
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UgasiSveDijaloge ();
		} else {
			soundScript.PustiZvuk (9);
			logicScript.SetOnEnd ();
			soundScript.ZaustaviJedanZvuk (67);
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliNotEnoughCoinsDijalog ();
		}
	}

	/// <summary>
	/// Makes four independent checks rather than an else-if chain. Each state that logicScript
	/// reports true runs its own branch in turn: select, premium without the full game, buyable,
	/// then locked.
	/// </summary>
	void ClickedSelectedButton(){
		// Re-selecting an element that is already selected plays a different sound, but it is
		// still reapplied as the active prop and saved.
		if (logicScript.IsCurrentElementSelect ()) {
			if (logicScript.IsCurrentElementSelected ()) {
				soundScript.PustiZvuk (0);
			} else {
				soundScript.PustiZvuk (11);
			}
			logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (),
				logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
			logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());
			SetSelectButton( SelectButtonType.Selected);
			Konstante.promenioOutFit = true;
		}

		// A premium element without the full game is not applied. The worn outfit is restored
		// through SetOnEnd and GetActiveData before the full-game offer opens.
		if(logicScript.IsCurrentElementPremium() && !Konstante.fullGame){
			soundScript.PustiZvuk (9);
			logicScript.SetOnEnd ();
			logicScript.GetActiveData();
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliBuyFullGame ();
		}


		if(logicScript.IsCurrentElementBuyable()){
			if (logicScript.getCurrentElementPrice () <= Konstante.brojKoina) {
				soundScript.PustiZvuk (5);
				ControlCoins.GetComponent<CoinsKontroler> ().SmanjiBrojKoina (logicScript.getCurrentElementPrice ());
				logicScript.SetCurrentElementBought ();
				logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex (),
					logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ()));
				logicScript.SetActiveDataForCategory (logicScript.getCurrentCategoryIndex ());

				SetSelectButton (SelectButtonType.Selected);
				Konstante.promenioOutFit = true;
			} else {
				soundScript.PustiZvuk (9);
				logicScript.SetOnEnd ();
				soundScript.ZaustaviJedanZvuk (67);
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliNotEnoughCoinsDijalog ();
			}
		}
		// The current price is written into both texts before the locked-until-level dialog opens,
		// so the dialog shows the price of this element.
		if (logicScript.IsCurrentElementLocked ()) {
			Debug.Log("Zakljucan Upali Locked Unitil Level");
			SkupljaCenaTxt.text=	( logicScript.getCurrentElementPrice ()).ToString();
			SkupljaCenaTxt2.text=	( logicScript.getCurrentElementPrice ()).ToString();

			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliLockedUntilLevelDijalog ();
			soundScript.PustiZvuk (9);		
		}
	}

	/// <summary>
	/// SetOnEnd and GetActiveData run before the combination check, so the check reads the active
	/// indices in the state those calls leave.
	/// </summary>
	void OnDisable(){
		Konstante.aktivanModZaDressUp = false;
		logicScript.SetOnEnd ();
		logicScript.GetActiveData ();
		ProveriOutFitKombinaciju ();

	}
	/// <summary>
	/// Reads the active element index of categories 0 to 5 under local names. The else-if chain
	/// reports at most one achievement per disable, the first that matches. For example, hat 3,
	/// shirt 16, footwear 1 and lipstick 8 report only task 31. Nothing is reported when no
	/// AchCounter object exists.
	/// </summary>
	private void ProveriOutFitKombinaciju(){

		int hat = logicScript.getActiveElementIndex (3);
		int jacket = logicScript.getActiveElementIndex (5);
		int shirt = logicScript.getActiveElementIndex (0);
		int skirt = logicScript.getActiveElementIndex (2);
		int footWear = logicScript.getActiveElementIndex (1);
		int lipstick = logicScript.getActiveElementIndex (4);

		Debug.Log ("Komb je: "+lipstick+" : "+footWear+" : "+skirt);

		if ( hat == 5 && shirt ==26 && skirt == 7) {
			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (18, 1, 18);
			}
		}

		else  if ( hat == 3 && shirt ==16) {
			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (31, 1, 31);
			}
		}

		else  if ( footWear == 1 && lipstick ==8) {
			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (74, 1, 74);
			}
		}

		else  if ( footWear == 2 && jacket ==1) {
			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (77, 1, 77);
			}
		}

		else  if ( jacket == 5 && shirt ==19 && skirt==11) {
			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (83, 1, 83);
			}
		}

	}

	/// <summary>
	/// Relies on aktivanIndeks already being set, because it highlights that index rather than
	/// taking a parameter.
	/// </summary>
	void MarkCostumesButton(){
		logicScript.ActivateCostumes ();
		logicScript.DeactivateAllButCostumes ();
		ButtonSetActive (aktivanIndeks);
		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();
	}

	/// <summary>
	/// This is the reverse of MarkCostumesButton: the non-costume items are shown, the costumes are
	/// hidden, and the given category is highlighted.
	/// </summary>
	void MarkNonCostumesButton(int categoryIndex){
		logicScript.ActivateAllButCostumes ();
		logicScript.DeactivateCostumes ();
		ButtonSetActive (categoryIndex);
		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();
	}

	/// <summary>
	/// The costume flag is set only for categories 4 and 6. Unlike the non-costume path, this one
	/// never resets the previous category. Forward steps prefer the next unseen element and show
	/// the new-item button; backward steps always go to the previous element.
	/// </summary>
	void ClickOnCostumesButton(int category, NextOrPrev nextOrPrev){
		if (category == 4 || category == 6) {
			logicScript.PodesiCostumesSelectedBool (true);
		} else {
			logicScript.PodesiCostumesSelectedBool (false);
		}
		ActivateArrows ();
		logicScript.ResetElements ();

		newItemDugme.SetActive (false);


		if (nextOrPrev==DressUpSoba.NextOrPrev.next) {
			
			if (logicScript.getUnseenElements (category).Count > 0) {
				newItemDugme.SetActive (true);
				logicScript.ViewNextUnseenElement (category);
			} else {
				logicScript.ViewNextElement (category);
			}

		} else {
			logicScript.ViewPrevElement (category);
		}

		ButtonSetActive (category);
		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();
		CheckNewElements ();
		// ProveriMasku runs after the view change, so it sees the element just shown.
		logicScript.ProveriMasku ();
	}




	/// <summary>
	/// Categories 3 and 5 switch the static outfit flags; the other categories leave them
	/// unchanged. The costume flag is always cleared here.
	/// </summary>
	public void ClickOnNonCostumesButton(int categoryIndex, NextOrPrev nextOrPrev){
		if (categoryIndex == 3) {
			outfitBoys = true;
			outfitGirls = false;
		} else if (categoryIndex == 5) {
			outfitBoys = false;
			outfitGirls = true;
		}

		logicScript.PodesiCostumesSelectedBool(false);

		ActivateArrows ();
		logicScript.ResetElements ();

		newItemDugme.SetActive (false);
		Debug.Log("categoryIndex:  "+categoryIndex);

		// Switching to a new category resets the old one first, then opens the new one on its next
		// unseen element or its stored element. Pressing the button of the category already open
		// steps forward like the right arrow; for example, btn_Kape pressed again while on
		// category 0 shows the next hat.
		if (categoryIndex != logicScript.getCurrentCategoryIndex ()) {
			// reset prev category data
			Debug.Log("razlicit je:________________");
			logicScript.ResetCategory (logicScript.getCurrentCategoryIndex ());

			if (logicScript.getUnseenElements (categoryIndex).Count > 0) {
				newItemDugme.SetActive (true);
				Debug.Log("razlicit je:________________getUnseenElements");
				logicScript.ViewNextUnseenElement (categoryIndex);
			} else {
				Debug.Log("razlicit je:________________ViewElement "+categoryIndex);
				// With no current element (1000, as after a costume) the category opens on element 0.
				int element = logicScript.getCurrentElementIndex (categoryIndex);
				logicScript.ViewElement (categoryIndex, element == 1000 ? 0 : element);
			}

		} else {
			if (nextOrPrev == DressUpSoba.NextOrPrev.next) {
				if (logicScript.getUnseenElements (categoryIndex).Count > 0) {
					newItemDugme.SetActive (true);
					Debug.Log("ViewNextUnseenElement:________________");
					logicScript.ViewNextUnseenElement (categoryIndex);
				} else {
					Debug.Log("ViewNextElement:________________");
					logicScript.ViewNextElement (categoryIndex);
				}
			} else {
				logicScript.ViewPrevElement (categoryIndex);
			}
		}


		ButtonSetActive (categoryIndex);
		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();
		CheckNewElements ();
		logicScript.ProveriMasku ();
	}

	void ClickOnEyeColorButton(){
		DeActivateArrows ();
		logicScript.ResetElements ();
		logicScript.ResetCategory (logicScript.getCurrentCategoryIndex ());
		logicScript.ViewNextNewElement (5);

		ButtonSetActive (6);
		SetElementText (logicScript.GetCurrentElementName ());
		SetAppropriateSelectButton ();
		CheckNewElements ();
	}

	void DeActivateArrows(){
		btnLeft.gameObject.SetActive (false);
		btnRight.gameObject.SetActive (false);
	}
	void ActivateArrows(){
		btnLeft.gameObject.SetActive (true);
		btnRight.gameObject.SetActive (true);
	}

	/// <summary>
	/// Hides every highlight and then shows one, so exactly one category highlight stays on. It
	/// also records that index for the arrows.
	/// </summary>
	void ButtonSetActive(int buttonIndex){
		for (int i = 0; i < activeButtons.Length; i++) {
			activeButtons [i].SetActive (false);
		}
		activeButtons [buttonIndex].SetActive (true);
		activeButtonIndex = buttonIndex;
	}

	public void SetElementText(string texttt){
		ElementName.text = texttt;
		ElementNameFront.text = texttt;
	}

	/// <summary>
	/// Uses a fixed priority: Selected, LockedUntil, Select, Premium (only without the full game),
	/// then Buy. If none of these is true, the button keeps whatever state it had before.
	/// </summary>
	public void SetAppropriateSelectButton(){
		if (logicScript.IsCurrentElementSelected ()) {
			SetSelectButton (SelectButtonType.Selected);
		}
		else if (logicScript.IsCurrentElementLocked ()) {
			SetSelectButton(SelectButtonType.LockedUntil);
		}
		else if (logicScript.IsCurrentElementSelect ()) {
			SetSelectButton(SelectButtonType.Select);
		}else if(logicScript.IsCurrentElementPremium() && !Konstante.fullGame){
			SetSelectButton (SelectButtonType.Premium);
		}
		else if(logicScript.IsCurrentElementBuyable()){
			SetSelectButton(SelectButtonType.Buy);
		}
	}

	/// <summary>
	/// Selected also hides the new-item button. LockedUntil and Buy also fill in the unlock level
	/// or the price text.
	/// </summary>
	public void SetSelectButton(SelectButtonType selectButtType){
		if (selectButtType == SelectButtonType.Selected) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.Selected);
			newItemDugme.SetActive (false);
		} else if (selectButtType == SelectButtonType.LockedUntil) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.LockedUntilLevel);
			btnSelect.GetComponent<SelectButtonInterface> ().SetUnlockAtLevelText (logicScript.getCurrentElementUnlockLvl ());
		} else if (selectButtType == SelectButtonType.Select) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.Select);
		}else if (selectButtType == SelectButtonType.Premium) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.Premium);
		}else if (selectButtType == SelectButtonType.Buy) {
			btnSelect.GetComponent<SelectButtonInterface> ().Activate (SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface> ().SetBuyPriceText (logicScript.getCurrentElementPrice());
		}
	}

	// Update is called once per frame
	void Update () {

		// Escape exits unless a dialog is open; during the tutorial it is ignored entirely.
		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.dialogActive) {
			if (TutorijalGlavnaScena.tutorijalAktivan) {
				return;
			}
			Exit ();

		}


		// On press, the ray is cast from HUDCamera. A hit on the SelectButtons object starts the
		// press animation on each of its six children that is active; any other hit animates the
		// hit object by name. Each call overwrites pom, so the last active child is the one the
		// release will clear.
		if (Input.GetMouseButtonDown (0)) {

			Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				// Get reference to HUD button

				if (hit.transform.name == "SelectButtons") {
					if (btnSelect.GetChild (0).gameObject.activeSelf) {
						AnimacijaDugmeta (btnSelect.GetChild (0).name, 0);
					}
					if (btnSelect.GetChild (1).gameObject.activeSelf) {
						AnimacijaDugmeta (btnSelect.GetChild (1).name, 0);
					}
					if (btnSelect.GetChild (2).gameObject.activeSelf) {
						AnimacijaDugmeta (btnSelect.GetChild (2).name, 0);
					}
					if (btnSelect.GetChild (3).gameObject.activeSelf) {
						AnimacijaDugmeta (btnSelect.GetChild (3).name, 0);
					}
					if (btnSelect.GetChild (4).gameObject.activeSelf) {
						AnimacijaDugmeta (btnSelect.GetChild (4).name, 0);
					}
					if (btnSelect.GetChild (5).gameObject.activeSelf) {
						AnimacijaDugmeta (btnSelect.GetChild (5).name, 0);
					}

				}else
				{
					AnimacijaDugmeta(hit.transform.name,0);
				}

				if (hit.transform == btn_Oci) {

					tempTransform = btn_Oci;

				}
				if (hit.transform == btn_Kape) {
					tempTransform=btn_Kape;
				}
				if (hit.transform == btn_Naocare) {
					tempTransform=btn_Naocare;
				}
				if (hit.transform == btn3_KostimiBoys) {
					tempTransform=	btn3_KostimiBoys;
				}
				if (hit.transform == btn3_KostimiFunny) {
					tempTransform=	btn3_KostimiFunny;
				}
				if (hit.transform == btn3_KostimiGirls) {
					tempTransform=	btn3_KostimiGirls;
				}
				if (hit.transform == btn3_KostimiAnimals) {
					tempTransform=	btn3_KostimiAnimals;
				}


				if (hit.transform == btnLeft) {
					tempTransform=btnLeft;
				}
				if (hit.transform == btnRight) {
					tempTransform=btnRight;
				}


				if (hit.transform == btnSelect) {
					tempTransform=btnSelect;
				}
				if (hit.transform == btnCoins) {
					tempTransform=btnCoins;
				}

				if (hit.transform == btnExit) {

					tempTransform=btnExit;
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			
			Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform.name == "SelectButtons") {
					AnimacijaDugmeta (btnSelect.GetChild (0).name, 1);
					AnimacijaDugmeta (btnSelect.GetChild (1).name, 1);
					AnimacijaDugmeta (btnSelect.GetChild (2).name, 1);
					AnimacijaDugmeta (btnSelect.GetChild (3).name, 1);
					AnimacijaDugmeta (btnSelect.GetChild (4).name, 1);
					AnimacijaDugmeta (btnSelect.GetChild (5).name, 1);
				}else
				{
					AnimacijaDugmeta(hit.transform.name,1);
				}
				if (hit.transform == tempTransform) {


					if (hit.transform == btn_Oci) {
						soundScript.PustiZvuk(0);

						// aktivanIndeks is set before the category call. The avatar animation
						// plays only while Konstante.zabranaKlika is false.
						aktivanIndeks = 1;
						ClickOnNonCostumesButton (1, DressUpSoba.NextOrPrev.next);
						if(!Konstante.zabranaKlika){
							animacije.PustiIdleSalon ();
						}

					}
					else if (hit.transform == btn_Kape) {
						soundScript.PustiZvuk(0);
						aktivanIndeks = 0;
						ClickOnNonCostumesButton (0, DressUpSoba.NextOrPrev.next);
						if(!Konstante.zabranaKlika){
							animacije.MenjaStajling ();
						}
					}
					else if (hit.transform == btn_Naocare) {
						soundScript.PustiZvuk(0);

						aktivanIndeks = 2;
						ClickOnNonCostumesButton (2, DressUpSoba.NextOrPrev.next);
						if(!Konstante.zabranaKlika){
							animacije.MenjaStajling ();
						}
					}
					else if (hit.transform == btn3_KostimiBoys) {

						if (TutorijalGlavnaScena.tutorijalAktivan) {
							TutorijalGlavnaScena.tutorijalGlavnaSkripta.KliknuoNaBoysDugmeTutorijal ();
						}
						soundScript.PustiZvuk(0);

						aktivanIndeks = 3;
						ClickOnNonCostumesButton (3, DressUpSoba.NextOrPrev.next);
						if(!Konstante.zabranaKlika){
							animacije.PustiIdleSalon ();
						}
					}
					else if (hit.transform == btn3_KostimiFunny) {
						soundScript.PustiZvuk(0);

						aktivanIndeks = 4;
						ClickOnCostumesButton (4, DressUpSoba.NextOrPrev.next);
						if(!Konstante.zabranaKlika){
							animacije.MenjaStajling ();
						}
					}
					else if (hit.transform == btn3_KostimiGirls) {
						soundScript.PustiZvuk(0);

						aktivanIndeks = 5;
						ClickOnNonCostumesButton (5, DressUpSoba.NextOrPrev.next);
						if(!Konstante.zabranaKlika){
							animacije.PustiIdleSalon ();
						}
					}
					else if (hit.transform == btn3_KostimiAnimals) {
						soundScript.PustiZvuk(0);
						aktivanIndeks = 6;
						ClickOnCostumesButton (6, DressUpSoba.NextOrPrev.next);
						if(!Konstante.zabranaKlika){
							animacije.MenjaStajling ();
						}
					}


					else if (hit.transform == btnLeft) {			
						soundScript.PustiZvuk(32);

						// For example, with aktivanIndeks 4 the left arrow calls
						// ClickOnCostumesButton(4, previous). With aktivanIndeks 1 it calls
						// ClickOnNonCostumesButton with activeButtonIndex instead.
						if (aktivanIndeks > 2) {
							ClickOnCostumesButton (aktivanIndeks, DressUpSoba.NextOrPrev.previous);
						} else {
							ClickOnNonCostumesButton (activeButtonIndex, DressUpSoba.NextOrPrev.previous);
						}
						if(!Konstante.zabranaKlika){
							animacije.MenjaStajling ();
						}
					}
					else if (hit.transform == btnRight) {
						soundScript.PustiZvuk(32);

						if (aktivanIndeks > 2) {
							ClickOnCostumesButton (aktivanIndeks, DressUpSoba.NextOrPrev.next);
						} else {
							ClickOnNonCostumesButton (activeButtonIndex, DressUpSoba.NextOrPrev.next);
						}
						if(!Konstante.zabranaKlika){
							animacije.MenjaStajling ();
						}
					}

					else if (hit.transform == btnSelect) {
						// The tutorial is notified before the select logic runs.
						if (TutorijalGlavnaScena.tutorijalAktivan) {
							TutorijalGlavnaScena.tutorijalGlavnaSkripta.KliknuoNaBuyDugmeDressTutorijal ();
						}
						ClickedSelectedButton ();
					}
					else if (hit.transform == btnCoins) {
						soundScript.PustiZvuk(0);

						// The worn outfit is restored before the coin shop opens, so a preview
						// that has not been bought is not left on the avatar.
						logicScript.SetOnEnd ();
						logicScript.GetActiveData();
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliShopZaCoins ();	
					}

					else if (hit.transform == btnExit) {
						if (TutorijalGlavnaScena.tutorijalAktivan) {
							TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZatvorioDressUpDeoTutorijal ();
						}
						soundScript.PustiZvuk(0);

						Exit ();
					}
				}
			}
		}
	}




	/// <summary>
	/// Stops loop 71, which OnEnable started, clears the costume flag and restores the active
	/// outfit before opening the previous room.
	/// </summary>
	void Exit(){
		soundScript.ZaustaviJedanZvuk (71);
		logicScript.PodesiCostumesSelectedBool (false);
		logicScript.SetOnEnd ();
		logicScript.GetActiveData ();

		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane> ().UpaliPrethodnuSobu ();
	}


	void PrintColorArray(Color[] colorsForMenu){
		string shee = string.Empty;
		for (int i = 0; i < colorsForMenu.Length; i++) {
			shee += (" " + colorsForMenu [i].ToString());
		}
		Debug.Log ("lista boja je : " + shee);
	}
	/// <summary>
	/// When on is 0, the name is stored in pom and the dugmePritisnuto bool is set on that object's
	/// Animator. Any other value clears the bool on the object named in pom and ignores arg.
	/// Missing objects or animators are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator>() != null) {
					GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator>() != null) {
					GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}

}
