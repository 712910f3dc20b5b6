using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ArabicSupport;
using Malee;

public class DressCharacter : MonoBehaviour {
	
	public Material eyesMat;
	public Material avatarMat;
	/// <summary>
	/// Category last matched in ViewElement, or forced by GetActiveData; every GetCurrent and
	/// IsCurrent method reads the current element of this category.
	/// </summary>
	int currentCategoryIndex;
	/// <summary>
	/// In-memory counterpart of the "costumeSelected" pref. ViewElement and ViewResetedElements
	/// show a Costumes-type element only while this is true.
	/// </summary>
	bool costumeSelected = false;
	[Space(10)]
	public Category[] catArray;

	public ColoringPalette[] palette;

	[System.Serializable]
	public class ColoringPalette
	{
		public Color[] list;
	}

	/// <summary>
	/// Position in catArray matters as much as categoryType, because many methods below name slots
	/// 0 to 6 directly.
	/// </summary>
	[System.Serializable]
	public class Category
	{
		/// <summary>
		/// Chooses the display path in ViewElement: Hats, Glasses and OutFits toggle objects,
		/// EyeColor swaps a texture, Costumes shows parts only while a costume is selected. Clothes
		/// and Furs have no branch there, so viewing them changes flags only.
		/// </summary>
		public enum Type
		{
			Costumes,
			Clothes, 
			Glasses,
			Furs,
			Hats,
			EyeColor,
			OutFits

		}

		public string categoryName;
		public Type categoryType;
		[Reorderable]
		public ElementList elements;
	}

	[System.Serializable]
	public class ElementList : ReorderableArray<Element> { }

	[System.Serializable]
	public class Element {
		public string elementName;
		[Header("Booleans")]
		public bool unlocked;
		public bool bought;
		/// <summary>
		/// Persisted per category under "characterSeen"+index. ViewElement sets it once
		/// Konstante.level reaches unlockAtLvl, and the unseen counts read it.
		/// </summary>
		public bool seen;
		public bool boolNew;
		/// <summary>
		/// Worn element. SetActiveProp clears the whole category before setting one, so at most one
		/// element per category carries it after that call.
		/// </summary>
		public bool active;
		/// <summary>
		/// Browsed element. ViewElement clears it across the category and sets at most one, and
		/// getCurrentElementIndex returns the first one found.
		/// </summary>
		public bool current;
		public bool premium;
		[Header("LevelAndPrice")]
		public int unlockAtLvl;
		public int price;

		[Header("MaterialObjects")]
		public Material mat;
		/// <summary>
		/// Appended to "Kostimi/" to load the texture placed on mat when hasDiferentStyles is set.
		/// </summary>
		public int materialID;
		[Tooltip("ako ima masku onda se na isti mat kao druga tekstura stavlja maska")]
		public bool hasMaskForMaterial;
		/// <summary>
		/// Appended to "MaskeKostimi/" to load the texture set as _AlphaCostumTex on avatarMat.
		/// </summary>
		public int numberOfMask;
        [Header("SimpleObjects")]
        public bool simpleObjects;
        /// <summary>
        /// Object toggled for this element outside slots 3 and 5; the hide loops over slots 0 and 2
        /// accept it being null.
        /// </summary>
        public GameObject Object1;
		[Header("Colors")]
		public bool colorable;
		/// <summary>
		/// Stored in PlayerPrefs under "colorActiveCharacterC{category}E{element}" by ColorElement
		/// and SetActiveDataForCategory.
		/// </summary>
		public int currentColorIndex;
		public int indexOfColorToShow;
		public int numberOfPalette;

		[Header("Localisation")]
		public int localizationIndex;
		public float localizationSize = 1f;
		[Header("Costumes&Outfits")]	
		public GameObject[] partsOfCostumes;
		[Tooltip("za ustedu koristiti mat iz MaterialObjects kao materijal za deo kome se menja stil")]
		public bool hasDiferentStyles;
	}

	[System.Serializable]
	public class MaterialProps{
		public int xTiling;
		public int yTiling;
		public string pathToResource;
	}

	/// <summary>
	/// Resources paths that get a number appended before loading; for eye element 3 the texture
	/// path becomes "Oci/Oko3".
	/// </summary>
	string pathToResourcesEyes = "Oci/Oko";
	string pathToResourcesFurs = "Skinovi/Textura";
	string pathToResourcesCostumes = "Kostimi/";
	string pathToResourcesMaske = "MaskeKostimi/";
	[Space(10)]
	public TextMesh nameOfItemText;

	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;
	public bool showNumber = true;

	public DressUpLocalization dressLocalization;

	/// <summary>
	/// Objects whose activeSelf ProverDaLiImaOdecu reads to decide whether any outfit is shown;
	/// ViewResetedElements deactivates both.
	/// </summary>
	public GameObject praznaOdecaBoys;
	public GameObject praznaOdecaGirls;

	/// <summary>
	/// Groups toggled as a whole by the Activate and Deactivate methods below, independent of
	/// element flags.
	/// </summary>
	public GameObject[] costumesParent;
	public GameObject[] allButCostumesParent;

	public void SetElementNames()
    {
	}
	private void SetNameOfElement(int indexInXML , float textSize)
	{
	}
	/// <summary>
	/// Sums the per-category unseen counts. With a total of 0 the badge is hidden, but its text is
	/// still set to "0".
	/// </summary>
	public void SetNewElementsBadgeMainInterface()
	{
		List<int> categoryIndecesAndElementsUnseen = GetCategoryIndecesAndElementsNumberForUnseenElements();
		int sumOfElements = 0;
		for (int i = 0; i < categoryIndecesAndElementsUnseen.Count; i++)
		{
			sumOfElements += categoryIndecesAndElementsUnseen[i];
		}
		if (sumOfElements == 0)
		{
			MainDressUpBadge.SetActive(false);
		}
		else
			MainDressUpBadge.SetActive(true);

		newElementsCountBadge.text = sumOfElements.ToString();
	}
	/// <summary>
	/// Returns one count per category, in catArray order. An element counts when it is unseen and
	/// either its unlockAtLvl is above 1 and reached, or its unlockAtLvl is 0 and it is bought; at
	/// level 5, unlockAtLvl 4 counts, unlockAtLvl 1 never does.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
	{
		List<int> listOfElements = new List<int>();
		// Pre-fills one zero per category so the indexer assignment below has an existing entry to
		// overwrite; List indexing past Count would throw.
		for (int i = 0; i < catArray.Length; i++)
		{
			listOfElements.Add(0);
		}

		for (int i = 0; i < catArray.Length; i++)
		{
			int numberOfElements = 0;
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (!catArray[i].elements[j].seen && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1)
				{
					numberOfElements++;
				}
				else if (catArray[i].elements[j].unlockAtLvl == 0 && !catArray[i].elements[j].seen && catArray[i].elements[j].bought)
				{
					numberOfElements++;
				}
			}
			listOfElements[i] = numberOfElements;
		}
		return listOfElements;
	}

	/// <summary>
	/// Indices of elements still flagged boolNew, in list order; empty when none are.
	/// </summary>
	public List<int> getNewElements(int categoryIndex)
	{
		List<int> returnIndexes = new List<int>();
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (catArray[categoryIndex].elements[i].boolNew)
			{
				returnIndexes.Add(i);
			}
		}
		return returnIndexes;
	}

	/// <summary>
	/// Uses the same rule as the count above, so for a category the list length equals that
	/// category's count.
	/// </summary>
	public List<int> getUnseenElements(int categoryIndex)
	{
		List<int> returnIndexes = new List<int>();

		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
			{
				returnIndexes.Add(i);
			}
			else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought)
			{
				returnIndexes.Add(i);
			}
		}
		return returnIndexes;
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
	/// ViewElement runs before SetActiveProp, so while the view is built getActiveElementIndex
	/// still reports the previously worn elements of other categories.
	/// </summary>
	public void SetElement( int categoryIndex, int elementIndex)
	{
		ViewElement(categoryIndex, elementIndex);
		SetActiveProp(categoryIndex, elementIndex);
	}

	/// <summary>
	/// Passing 1000 clears the category without choosing anything, matching the sentinel
	/// getActiveElementIndex returns for slots 0 to 2.
	/// </summary>
	public void SetActiveProp(int categoryIndex, int elementIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			catArray[categoryIndex].elements[i].active = false;
		}
		if(elementIndex != 1000)
			catArray[categoryIndex].elements[elementIndex].active = true;
	}

	/// <summary>
	/// Hides slot 0 and 2 objects and every costume part in slots 3 to 6, then restores the default
	/// mask. Active flags are left as they are, so ResetElements can show the same choices again.
	/// </summary>
	public void DisableAllEllements()
	{
		for (int i = 0; i < catArray[0].elements.Length; i++)
		{
            if (catArray[0].elements[i].Object1 != null)
                catArray[0].elements[i].Object1.SetActive (false);
		}

		for (int i = 0; i < catArray[2].elements.Length; i++)
		{
            if (catArray[2].elements[i].Object1 != null)
                catArray[2].elements[i].Object1.SetActive (false);
		}
		for (int i = 0; i < catArray[3].elements.Length; i++)
		{
			for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}
		for (int i = 0; i < catArray[4].elements.Length; i++)
		{
			for (int j = 0; j < catArray[4].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		for (int i = 0; i < catArray[5].elements.Length; i++)
		{
			for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		for (int i = 0; i < catArray[6].elements.Length; i++)
		{
			for (int j = 0; j < catArray[6].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[6].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}
		Debug.Log("Resetujem masku na salon");
		ResetujMasku();
	}

	/// <summary>
	/// Re-shows each active element category by category. A later category's view can hide objects
	/// an earlier one showed, since the costume view hides slots 0 and 2 to 6.
	/// </summary>
	public void ResetElements()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (catArray[i].elements[j].active)
				{
					ViewResetedElements(i, j);
				}
			}

		}
	}

	/// <summary>
	/// Changes only the field; the "costumeSelected" pref stays as it was until
	/// SetActiveDataForCategory writes it.
	/// </summary>
	public void PodesiCostumesSelectedBool(bool arg)
	{
		costumeSelected = arg;
	}

	/// <summary>
	/// For slots above 2, 1000 becomes element 0. For slots 0 to 2 it passes through, no element
	/// matches, every current flag is cleared and nothing is shown, which is how nothing-browsed is
	/// kept.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		if (elementIndex == 1000 && categoryIndex > 2)
			elementIndex = 0;
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (i == elementIndex)
			{
				// Dispatch by category type; see the Type enum for which types have no display
				// branch.
				if (catArray[categoryIndex].categoryType == Category.Type.Hats)
				{
                    ViewElementSimpleObject(categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.Glasses)
				{
                    ViewElementSimpleObject(categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.OutFits)
				{
					ViewElementSimpleObject (categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
				{
					ViewElementMaterialObject (categoryIndex, i);	
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.Costumes && costumeSelected)
				{
					ViewElementCostumeObject (categoryIndex, i);
				}
				// Only set when an element matches, so a 1000 index in slots 0 to 2 leaves the
				// current category unchanged.
				currentCategoryIndex = categoryIndex;
				if (catArray[categoryIndex].elements[i].boolNew)
				{
					catArray[categoryIndex].elements[i].boolNew = false;
				}

				// Seen is set only once the player's level reaches unlockAtLvl, so viewing a
				// still-locked element leaves it counted as unseen later.
				if (!catArray[categoryIndex].elements[i].seen )
				{
					if(Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl )
						catArray[categoryIndex].elements[i].seen = true;
				}
			}
			catArray[categoryIndex].elements[i].current = false;
		}
		if(elementIndex <1000)
			catArray[categoryIndex].elements[elementIndex].current = true;
		// Frees textures that Resources.Load calls replaced on the materials.
		Resources.UnloadUnusedAssets();
		
	}
	
	/// <summary>
	/// Hides slot 0 and 2 objects and slot 3 and 5 parts, then re-shows what is worn. For slots 3
	/// and 5 getActiveElementIndex has no sentinel and falls back to element 0, so element 0's
	/// parts are shown when nothing there is active.
	/// </summary>
	private void ResetOtherParts()
	{
		for (int i = 0; i < catArray[0].elements.Length; i++)
		{
			if (catArray[0].elements[i].Object1 != null)
                catArray[0].elements[i].Object1.SetActive (false);	
		}
		for (int i = 0; i < catArray[2].elements.Length; i++)
		{
			if (catArray[2].elements[i].Object1 != null)
				catArray[2].elements[i].Object1.SetActive (false);	
		}
		
		for (int i = 0; i < catArray[3].elements.Length; i++)
		{
			for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		for (int i = 0; i < catArray[5].elements.Length; i++)
		{
			for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		// Re-enables the active hat and glasses. With none active, getActiveElementIndex gives the
		// 1000 sentinel and nothing is shown.
		if (getActiveElementIndex(0) < 1000 && catArray[0].elements[getActiveElementIndex(0)].Object1 != null)
			catArray[0].elements[getActiveElementIndex(0)].Object1.SetActive(true);
		if (getActiveElementIndex(2) < 1000 && catArray[2].elements[getActiveElementIndex(2)].Object1 != null)
			catArray[2].elements[getActiveElementIndex(2)].Object1.SetActive(true);
		// The side is chosen by the static DressUpSoba flags: boys show slot 3, girls show slot 5,
		// and with neither set no outfit is re-shown.
		if (DressUpSoba.outfitBoys)
		{
			for (int i = 0; i < catArray[3].elements.Length; i++)
			{
				for (int j = 0; j < catArray[3].elements[getActiveElementIndex(3)].partsOfCostumes.Length; j++)
				{
					catArray[3].elements[getActiveElementIndex(3)].partsOfCostumes[j].SetActive(true);
				}
			}


		}
		else if (DressUpSoba.outfitGirls)
		{
			for (int i = 0; i < catArray[5].elements.Length; i++)
			{
				for (int j = 0; j < catArray[5].elements[getActiveElementIndex(5)].partsOfCostumes.Length; j++)
				{
					catArray[5].elements[getActiveElementIndex(5)].partsOfCostumes[j].SetActive(true);
				}
			}

		}
			
	}
	/// <summary>
	/// First hides costume parts of slots 4 and 6 so a costume comes off, then ResetOtherParts
	/// restores worn items. Slots 3 and 5 also get the style texture and mask; any other slot just
	/// shows Object1.
	/// </summary>
	public void ViewElementSimpleObject(int categoryIndex, int elementIndex)
	{
		for (int i = 0; i < catArray[4].elements.Length; i++)
		{
			for (int j = 0; j < catArray[4].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		for (int i = 0; i < catArray[6].elements.Length; i++)
		{
			for (int j = 0; j < catArray[6].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[6].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		ResetOtherParts();
		// Clears this category after ResetOtherParts re-enabled its worn element, so the old hat
		// or glasses do not stay visible beside the new one.
		if (categoryIndex == 0 || categoryIndex == 2)
		{
			for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
			{

				if (catArray[categoryIndex].elements[i].Object1 != null)
					catArray[categoryIndex].elements[i].Object1.SetActive (false);
			}
		}

		if (categoryIndex == 3)
		{
			for (int i = 0; i < catArray[3].elements.Length; i++)
			{
				for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
				{
					catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
				}
			}

			for (int j = 0; j < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; j++)
			{
				catArray[categoryIndex].elements[elementIndex].partsOfCostumes[j].SetActive(true);
			}
			if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
			{
				catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
			}

            // Element 0 does not load a mask, so avatarMat keeps whichever _AlphaCostumTex it
            // already had.
            if (catArray[categoryIndex].elements[elementIndex].hasMaskForMaterial && elementIndex != 0)
			{
				avatarMat.SetTexture("_AlphaCostumTex", Resources.Load(pathToResourcesMaske + catArray[categoryIndex].elements[elementIndex].numberOfMask.ToString()) as Texture2D);
			}

		}
		else if (categoryIndex == 5)
		{
			for (int i = 0; i < catArray[5].elements.Length; i++)
			{
				for (int j = 0; j < catArray[categoryIndex].elements[i].partsOfCostumes.Length; j++)
				{
					catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
				}
			}

			for (int j = 0; j < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; j++)
			{
				catArray[categoryIndex].elements[elementIndex].partsOfCostumes[j].SetActive(true);
			}

			if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
			{
				catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
			}
            if (catArray[categoryIndex].elements[elementIndex].hasMaskForMaterial && elementIndex != 0)
			{
				avatarMat.SetTexture("_AlphaCostumTex", Resources.Load(pathToResourcesMaske + catArray[categoryIndex].elements[elementIndex].numberOfMask.ToString()) as Texture2D);
			}

		}
		else
			catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);


	}
		
	/// <summary>
	/// When a costume is worn (field or pref), first re-shows the stored costume from
	/// "categoryCostume"; a stored 0, the key's default, skips that. Eye elements then load
	/// "Oci/Oko"+index, so element 2 loads "Oci/Oko2".
	/// </summary>
	public void ViewElementMaterialObject(int categoryIndex, int elementIndex)
	{
		if (costumeSelected || PlayerPrefs.GetInt("costumeSelected", 0) == 1)
		{
			int catId = PlayerPrefs.GetInt("categoryCostume", 0);
			if (catId != 0)
			{
				Debug.Log("ViewElementMaterialObject: " + categoryIndex.ToString() + " elementIndex : " + elementIndex.ToString() + " costumeSelected " + costumeSelected);
				ViewElementCostumeObject(catId, getActiveElementIndex(catId));
			}
		}
		if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
		{
			eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + elementIndex.ToString()) as Texture2D;
		}

	}
	/// <summary>
	/// Hides everything in slots 0, 2 and 3 to 6, then shows parts only for slots 4 and 6. Unlike
	/// ViewElementSimpleObject, the mask is applied here for element 0 as well.
	/// </summary>
	public void ViewElementCostumeObject(int categoryIndex, int elementIndex)
	{
		Debug.Log("ViewElementCostumeObject: " + categoryIndex.ToString() + " elementIndex : " + elementIndex.ToString() + "costumeSlected: " + costumeSelected);
		for (int i = 0; i < catArray[0].elements.Length; i++)
		{
			if (catArray[0].elements[i].Object1 != null)
                catArray[0].elements[i].Object1.SetActive (false);
		}
		for (int i = 0; i < catArray[2].elements.Length; i++)
		{
			if (catArray[2].elements[i].Object1 != null)
				catArray[2].elements[i].Object1.SetActive (false);
		}
		
		for (int i = 0; i < catArray[3].elements.Length; i++)
		{
			for (int j = 0; j < catArray[3].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[3].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		for (int i = 0; i < catArray[4].elements.Length; i++)
		{
			for (int j = 0; j < catArray[4].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[4].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		for (int i = 0; i < catArray[5].elements.Length; i++)
		{
			for (int j = 0; j < catArray[5].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[5].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}

		for (int i = 0; i < catArray[6].elements.Length; i++)
		{
			for (int j = 0; j < catArray[6].elements[i].partsOfCostumes.Length; j++)
			{
				catArray[6].elements[i].partsOfCostumes[j].SetActive(false);
			}
		}
		

		if (categoryIndex == 4 || categoryIndex == 6)
		{
			for (int j = 0; j < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; j++)
			{
				catArray[categoryIndex].elements[elementIndex].partsOfCostumes[j].SetActive(true);
			}
		}

		if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
		{
			catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
		}

		if (catArray[categoryIndex].elements[elementIndex].hasMaskForMaterial)
		{
			avatarMat.SetTexture("_AlphaCostumTex", Resources.Load(pathToResourcesMaske + catArray[categoryIndex].elements[elementIndex].numberOfMask.ToString()) as Texture2D);
		}

	}

	/// <summary>
	/// Restores the default mask when the browsed element has no mask of its own and no outfit is
	/// on.
	/// </summary>
	public void ProveriMasku()
	{
		int categoryIndex = getCurrentCategoryIndex();
		int elementIndex = getCurrentElementIndex(categoryIndex);
		if (!catArray[categoryIndex].elements[elementIndex].hasMaskForMaterial)
		{
			if (!ProverDaLiImaOdecu())
			{
				ResetujMasku();
			}
		}
	}

	/// <summary>
	/// Outfit counts as worn unless the placeholder object for the current side is active; when
	/// outfitBoys is false the girls object is checked.
	/// </summary>
	private bool ProverDaLiImaOdecu()
	{
		if (DressUpSoba.outfitBoys)
		{
			if (praznaOdecaBoys.activeSelf)
			{
				return false;
			}
			else
				return true;
		}
		else
		{
			if (praznaOdecaGirls.activeSelf)
			{
				return false;
			}
			else
				return true;
		}

	}

	/// <summary>
	/// Loads "Skinovi/Textura0" as the _AlphaCostumTex on avatarMat.
	/// </summary>
	private void ResetujMasku()
	{
		avatarMat.SetTexture("_AlphaCostumTex", Resources.Load(pathToResourcesFurs + 0.ToString()) as Texture2D);

	}
	/// <summary>
	/// Same display dispatch as ViewElement but without touching current, seen, boolNew or
	/// currentCategoryIndex, so restoring looks does not count as viewing.
	/// </summary>
	public void ViewResetedElements(int categoryIndex, int elementIndex)
    {
		praznaOdecaBoys.SetActive(false);
		praznaOdecaGirls.SetActive(false);
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (i == elementIndex)
			{
				if (catArray[categoryIndex].categoryType == Category.Type.Hats)
				{
					ViewElementSimpleObject(categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.Glasses)
				{
					ViewElementSimpleObject(categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.OutFits)
				{
					ViewElementSimpleObject(categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
				{
					ViewElementMaterialObject(categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.Costumes && costumeSelected)
				{
					ViewElementCostumeObject(categoryIndex, i);				
				}
			}
			

		}
		Resources.UnloadUnusedAssets();
		
	}

	public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}

	/// <summary>
	/// Eye colours are committed at once through SetActiveDataForCategory. For other types the
	/// index is recorded and written to a per-element key inside a loop over Object1's children;
	/// category 2 element 5 uses "colorActiveCharacterC2E5".
	/// </summary>
	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{

		if(catArray[categoryIndex].categoryType != Category.Type.EyeColor)
		for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].Object1.transform.childCount; i++)
		{
			setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
	
			PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), palletteColorIndex);
		}			
		else
		{
			setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
			SetActiveDataForCategory(categoryIndex);
		}
	}

	public int getCurrentColorIndex(int categoryIndex, int elementIndex)
	{
		return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
	}

	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
	{
		catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
	}

	public int getColorPaletteLengthForCurrentElement(int elementIndex)
	{

		return 0;
	}

	public int getColorPaletteLengthForNextElement(int categoryIndex)
	{

		return 0;
	}

	public int getColorPaletteLengthForPreviousElement(int categoryIndex)
	{

		return 0;

	}


	/// <summary>
	/// Steps forward with wraparound. An element is accepted when its nonzero unlockAtLvl is
	/// reached or it is seen or bought; otherwise the search goes forward without wrapping, first
	/// for a bought element, then for any accepted one, and falls back to 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex)
	{
		int returnID = getCurrentElementIndex(categoryIndex);
		int  pom = getCurrentElementIndex(categoryIndex) + 1 ;
		// With nothing browsed in slots 0 to 2 the current index is 1000, so 1001 exceeds the last
		// index and wraps to 0; with 5 elements and current 4, 5 also wraps to 0.
		if (pom > catArray[categoryIndex].elements.Length - 1)
		{
			pom = 0;
		}

		if (pom < 0)
			pom = catArray[categoryIndex].elements.Length - 1;
		
		if ((catArray[categoryIndex].elements[pom].unlockAtLvl != 0 && catArray[categoryIndex].elements[pom].unlockAtLvl <= Konstante.level) ||
    (catArray[categoryIndex].elements[pom].seen || catArray[categoryIndex].elements[pom].bought))
		{
			returnID = pom;
		}

		else
		{
			bool postoji = false;
			int indexNext = 0;
			for (int i = pom; i < catArray[categoryIndex].elements.Length; i++)
			{
				if (catArray[categoryIndex].elements[i].bought)
				{
					indexNext = i;
					postoji = true;
					break;

				}
			}
			if (!postoji)
			{
				int newIndexInd = 0;
				for (int i = pom; i < catArray[categoryIndex].elements.Length; i++)
				{
					if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) ||
                    (catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought))
					{
						newIndexInd = i;
						break;

					}
				}
				pom = newIndexInd;
				returnID = pom;
			}
			else
			{
				pom = indexNext;
				returnID = pom;
			}
		}
		return returnID;
	}

	/// <summary>
	/// Mirror of getNextElementIndex going backwards: current 0 gives -1, which wraps to the last
	/// index, and the 1000 sentinel gives 999, which wraps to 0 for lists shorter than 1000.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex)
	{
		int returnID = getCurrentElementIndex(categoryIndex);
		int pom = getCurrentElementIndex(categoryIndex) - 1 ;
		if (pom < 0)
		{
			pom = catArray[categoryIndex].elements.Length - 1;
		}
		if (pom > catArray[categoryIndex].elements.Length - 1)
		{
			pom = 0;
		}

		if ((catArray[categoryIndex].elements[pom].unlockAtLvl != 0 && catArray[categoryIndex].elements[pom].unlockAtLvl <= Konstante.level) ||
    (catArray[categoryIndex].elements[pom].seen || catArray[categoryIndex].elements[pom].bought))
		{
			returnID = pom;
		}

		else
		{
			// Searches backwards from pom for a bought element, then for an accepted one, falling
			// back to 0 when neither is found.
			bool postoji = false;
			int indexNext = 0;
			for (int i = pom; i > 0; i--)
			{

				if (catArray[categoryIndex].elements[i].bought)
				{
					indexNext = i;
					postoji = true;
					break;

				}
			}
			if (!postoji)
			{
				int newIndexInd = 0;
				for (int i = pom; i >= 0; i--)
				{
					if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) ||
                    (catArray[categoryIndex].elements[i].seen || catArray[categoryIndex].elements[i].bought))
					{
						newIndexInd = i;
						break;

					}
				}
				pom = newIndexInd;
				returnID = pom;
			}
			else
			{
				pom = indexNext;
				returnID = pom;
			}

		}
		return returnID;
	}
	public Color[] getColorsForElement(int categoryIndex, int elementIndex)
	{
		if (catArray[categoryIndex].categoryType != Category.Type.Costumes)
		{
			return null;
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Views the first element still flagged new and clears its flag; does nothing when none is
	/// flagged.
	/// </summary>
	public void ViewNextNewElement(int categoryIndex)
    {
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{

			if (catArray[categoryIndex].elements[i].boolNew)
			{
				catArray[categoryIndex].elements[i].boolNew = false;
				ViewElement(categoryIndex, i);

				return;
            }
		}
	}

	/// <summary>
	/// Views the first element matching the unseen rule. For elements matched by the level branch
	/// ViewElement sets seen, so the next call moves on to another.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{

			if (!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
			{
				ViewElement(categoryIndex, i);

				return;
			}
			else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought)
			{
				ViewElement(categoryIndex, i);

				return;
			}
		}
	}

	public void ViewNextElement(int categoryIndex)
	{	
		ViewElement(categoryIndex, getNextElementIndex(categoryIndex));

	}

	public void ViewPrevElement(int categoryIndex)
	{
		ViewElement(categoryIndex, getPreviousElementIndex(categoryIndex));

	}

	/// <summary>
	/// Sets bought, the flag the purchase checks and PlayerPrefsX storage use; unlocked is left
	/// unchanged.
	/// </summary>
	public void SetItemsUnlocked(int category, int element)
	{
		catArray[category].elements[element].bought = true;

	}

	/// <summary>
	/// First element flagged current; without one, slots above 2 report 0 and slots 0 to 2 report
	/// the 1000 sentinel.
	/// </summary>
	public int getCurrentElementIndex(int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (catArray[categoryIndex].elements[i].current)
			{
				return i;
			}
		}
		if (categoryIndex > 2)
			return 0;
		return 1000;
	}

	/// <summary>
	/// Same fallback rule as getCurrentElementIndex, applied to the active flag.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex)
	{
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if (catArray[categoryIndex].elements[i].active)
			{
				return i;
			}
		}
		if (categoryIndex > 2)
			return 0;
		return 1000;
	}

	/// <summary>
	/// Toggles only the costume parent objects; element flags and prefs are unchanged.
	/// </summary>
	public void DeactivateCostumes()
	{
		for (int i = 0; i < costumesParent.Length; i++)
		{
			costumesParent[i].SetActive(false);
		}
	}

	public void ActivateCostumes()
	{
		for (int i = 0; i < costumesParent.Length; i++)
		{
			costumesParent[i].SetActive(true);
		}
	}

	public void DeactivateAllButCostumes()
	{
		for (int i = 0; i < allButCostumesParent.Length; i++)
		{
			allButCostumesParent[i].SetActive(false);
		}
	}

	public void ActivateAllButCostumes()
	{
		for (int i = 0; i < allButCostumesParent.Length; i++)
		{
			allButCostumesParent[i].SetActive(true);
		}
	}

	/// <summary>
	/// Commits the browsed element of a category to PlayerPrefs. A costume sets both costume prefs
	/// and resets the other non-eye categories. Another non-eye item drops costumes in slots 4 and
	/// 6 and the opposite outfit slot. Eye colour takes neither branch, so a worn costume stays.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex)
	{
		if (catArray[categoryIndex].categoryType == Category.Type.Costumes)
		{
			costumeSelected = true;
			PlayerPrefs.SetInt("costumeSelected", 1);
			PlayerPrefs.SetInt("categoryCostume", categoryIndex);

			// Choosing a costume resets every other non-eye category to element 0.
			for (int i = 0; i < catArray.Length; i++)
			{
				if (i != categoryIndex && catArray[i].categoryType != Category.Type.EyeColor)
				{
					SetActiveProp(i,0);
					PlayerPrefs.SetInt("characterActive" + i.ToString(), 0);
				}
			}
		}
		else if (catArray[categoryIndex].categoryType != Category.Type.EyeColor)
		{
			costumeSelected = false;
			PlayerPrefs.SetInt("costumeSelected", 0);
			Debug.Log("moguce da ovo zeza jer izabere prvi kao aktivni kostim");
			DeselectAllCostumes();
			PlayerPrefs.SetInt("characterActive4", 0);
			PlayerPrefs.SetInt("characterActive6", 0);
			// Keeps only one outfit side: a boys outfit clears slot 5, a girls outfit clears slot
			// 3, and with neither flag set both stay.
			if (DressUpSoba.outfitBoys)
			{
				SetActiveProp(5,0);
				PlayerPrefs.SetInt("characterActive5", 0);

			}
			else if (DressUpSoba.outfitGirls)
			{
				SetActiveProp(3, 0);
				PlayerPrefs.SetInt("characterActive3", 0);

			}

		}
		// For slots 0 to 2 with nothing browsed this stores 1000, which GetActiveData later passes
		// back to SetElement to mean nothing worn.
		PlayerPrefs.SetInt("characterActive" + categoryIndex.ToString(), getCurrentElementIndex(categoryIndex));
		if (catArray[categoryIndex].categoryType != Category.Type.Costumes)
		{
			PlayerPrefs.SetInt("colorActiveCharacterC" + categoryIndex.ToString() + "E" + getCurrentElementIndex(categoryIndex).ToString(), catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].currentColorIndex);
		}
		
	}
	/// <summary>
	/// Clears active flags in slots 4 and 6 only; shown objects are left as they are.
	/// </summary>
	private void DeselectAllCostumes()
	{
		for (int i = 0; i < catArray[4].elements.Length; i++)
		{
			catArray[4].elements[i].active = false;
		}
		for (int i = 0; i < catArray[6].elements.Length; i++)
		{
			catArray[6].elements[i].active = false;
		}
	}
	/// <summary>
	/// Reads slots 3 to 6; a missing key reads as 0, which counts as no clothing.
	/// </summary>
	private bool ProveriDaLiAvatarImaOdecu()
	{
		for (int i = 3; i < 7; i++)
		{
			if (PlayerPrefs.GetInt("characterActive" + i.ToString()) != 0)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Restores the outfit side, the worn elements and the badge from PlayerPrefs. Slot 3 nonzero
	/// means boys, otherwise slot 5 nonzero means girls, and both 0 leaves the static flags as they
	/// were.
	/// </summary>
	public void GetActiveData()
	{
		if (PlayerPrefs.GetInt("characterActive3",0) != 0)
		{
            DressUpSoba.outfitBoys = true;
            DressUpSoba.outfitGirls = false;
		}
		else if (PlayerPrefs.GetInt("characterActive5",0) != 0)
		{
            DressUpSoba.outfitBoys = false;
            DressUpSoba.outfitGirls = true;
		}
		if (PlayerPrefs.GetInt("costumeSelected", 0) == 1)
		{
			// A missing key gives 3; the default passed for each "characterActive" key is the
			// element already flagged active.
			int categoryIndex = PlayerPrefs.GetInt("categoryCostume", 3);

			SetElement(categoryIndex, PlayerPrefs.GetInt("characterActive"+categoryIndex.ToString(), getActiveElementIndex(categoryIndex)));
			for (int i = 0; i < catArray.Length - 1; i++)
			{
				if (catArray[i].categoryType == Category.Type.EyeColor)
				{

					SetElement(i, PlayerPrefs.GetInt("characterActive" + i.ToString(), getActiveElementIndex(i)));
				}
			}
			// The worn costume, not the eye colour restored after it, stays the current category.
			currentCategoryIndex = categoryIndex;
		}
		else
		{
			
			for (int i = 0; i < catArray.Length - 1; i++)
			{
				SetElement(i, PlayerPrefs.GetInt("characterActive" + i.ToString(), getActiveElementIndex(i)));
			}
		}

		// The default mask is restored only when no costume is selected and slots 3 to 6 all read
		// 0.
		if (!ProveriDaLiAvatarImaOdecu() && PlayerPrefs.GetInt("costumeSelected", 0) == 0)
		{
			ResetujMasku();
		}
		
		SetNewElementsBadgeMainInterface();

	}

	/// <summary>
	/// Discards browsing in one category by re-applying its stored worn element, or the active one
	/// when nothing is stored.
	/// </summary>
	public void ResetCategory(int categoryIndex)
	{
		SetElement(categoryIndex, PlayerPrefs.GetInt("characterActive" + categoryIndex.ToString(), getActiveElementIndex(categoryIndex)));

	}

	/// <summary>
	/// Returns the text dressLocalization gives for the element's localizationIndex, not
	/// elementName.
	/// </summary>
	public string GetElementName(int categoryIndex, int elementIndex)
	{
		return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
	}

	public string GetCurrentElementName()
    {
		return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
	}


	/// <summary>
	/// While a costume is worn, only costume and eye categories can report selected; a costume
	/// element also needs the pref, not just the field, before its active flag counts.
	/// </summary>
	public bool IsCurrentElementSelected()
	{
		if (costumeSelected ||PlayerPrefs.GetInt("costumeSelected",0) == 1)
		{
			if (catArray[getCurrentCategoryIndex()].categoryType != Category.Type.Costumes
				&& catArray[getCurrentCategoryIndex()].categoryType != Category.Type.EyeColor)
			{
				return false;
			}
		}
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active)
		{
			if (catArray[getCurrentCategoryIndex()].categoryType == Category.Type.Costumes)
				if (PlayerPrefs.GetInt("costumeSelected", 0) != 1)
					return false;
			return true;
		}
		return false;
	}
	/// <summary>
	/// False once the level is reached. Below it, premium items not yet bought report false, and
	/// other items report true while unbought with price 0 or more; a bought item reports false.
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
	/// Wearable when a nonzero unlockAtLvl is reached, unless it is premium without
	/// Konstante.fullGame or priced and unbought. Otherwise only bought items qualify, so an
	/// unlockAtLvl 0 item needs to be bought.
	/// </summary>
	public bool IsCurrentElementSelect()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 )
		{
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium)
			{
				if (!Konstante.fullGame)
                {
					return false;
                }
			}
			if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
				return false;
            }
			return true;
		}
		else if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
		{
			return true;
		}
		return false;
	}

	public bool IsCurrentElementPremium()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Requires a positive price, not bought, and a nonzero unlockAtLvl already reached;
	/// level-locked items are not buyable here.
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
	/// Below the unlock level the price rises 500 per missing level, capped at 5000. Price 300,
	/// unlockAtLvl 7, level 4 gives 3*500+300 = 1800; unlockAtLvl 20 gives 8300, capped to 5000.
	/// </summary>
	public int getCurrentElementPrice()
	{
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
		{
			return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
		}
		else
		{
			int pom = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
			int razlika = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
			int noviLvl = razlika - Konstante.level;
			int blabla = (noviLvl * 500) + pom;
			if (blabla > 5000)
				blabla = 5000;
			return blabla;
		}
	}

	public int getCurrentElementUnlockLvl()
    {
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl; 
	}

	public void UnlockAllUntilLvl(int lvl)
	{
	}

	/// <summary>
	/// Reads one bool array per category sized to its element count, defaulting to false. Stored
	/// entry j lands on element j, so reordering an element list moves the stored flags onto other
	/// elements.
	/// </summary>
	public void GetNotSeenObj()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] seenBools = PlayerPrefsX.GetBoolArray("characterSeen" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen = seenBools[j];
			}
		}
	}

	/// <summary>
	/// Writes seen flags in element order under "characterSeen"+category, the same keys
	/// GetNotSeenObj reads.
	/// </summary>
	public void SetNotSeenObj()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] dummy = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				dummy[j] = catArray[i].elements[j].seen;
			}
			PlayerPrefsX.SetBoolArray("characterSeen" + i.ToString(), dummy);
		}
	}

	/// <summary>
	/// Writes bought flags under "boughtCharacter"+category in element order, matching
	/// GetBoughtElements.
	/// </summary>
	void SetBoughtElements()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] dummy = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				dummy[j] = catArray[i].elements[j].bought;
			}

			PlayerPrefsX.SetBoolArray("boughtCharacter" + i.ToString(), dummy);
		}
	}
	void GetBoughtElements()
	{
		for (int i = 0; i < catArray.Length; i++)
		{
			bool[] boughtBools = PlayerPrefsX.GetBoolArray("boughtCharacter" + i.ToString(), false, catArray[i].elements.Length);
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = boughtBools[j];
			}

		}
	}

	[Serializable]
	public class ColorCombination
	{
		public Color[] list;
	}

	void Awake()
	{
		
	}

	/// <summary>
	/// Seen and bought are loaded before GetActiveData, so the restored views and the badge counted
	/// at its end work on stored flags and the restore's own seen updates are not overwritten.
	/// </summary>
	void OnEnable()
	{

		Debug.Log("****************** on enable dress character Logic *****************");
		GetNotSeenObj();
		GetBoughtElements();
		GetActiveData();


	}

	/// <summary>
	/// Persists seen and bought and flushes PlayerPrefs; worn choices were already written by
	/// SetActiveDataForCategory.
	/// </summary>
	public void SetOnEnd()
	{
		SetNotSeenObj();
		SetBoughtElements();
		PlayerPrefs.Save();


	}

	/// <summary>
	/// Permutes the elements of categories 1, 0 and 3: new position i takes old element
	/// correctOrder[i], so position 1 of category 1 takes old element 5. Building a list first
	/// keeps the source from being overwritten mid-permutation.
	/// </summary>
	private void ReorderElements()
	{
		int[] correctOrder = new int[] { 0, 5, 9, 13, 18, 25, 1, 2, 3, 4,20,22,23,27,30,6,7,24,16,19,17,14,8,10,29,28,26,15,11,12,21 };
		List<Element> orderedList = new List<Element>();
		for (int i = 0; i < catArray[1].elements.Length; i++)
		{
			orderedList.Add(catArray[1].elements[correctOrder[i]]);
		}

		for (int i = 0; i < correctOrder.Length; i++)
		{
			catArray[1].elements[i] = orderedList[i];
		}


		int[] correctOrderKape = new int[] { 0,1,2,3,7,6,8,4,9,10,11,12,13,14,15,5,16,17,18,19,20,21,22,23,24,25,26,27 };
		List<Element> orderedListKape = new List<Element>();
		for (int i = 0; i < catArray[0].elements.Length; i++)
		{
			orderedListKape.Add(catArray[0].elements[correctOrderKape[i]]);
		}

		for (int i = 0; i < correctOrderKape.Length; i++)
		{
			catArray[0].elements[i] = orderedListKape[i];
		}

		int[] correctOrderDecaki = new int[] { 0,30,28,34,40,44,48,1,2,3,32,37,27,4,5,31,35,29,6,8,33,36,7,9,10,38,39,41,43,11,13,12,42,14,45,21,16,17,18,19,15,46,20,22,23,24,25,26,47 };

		List<Element> orderedDecaci = new List<Element>();

		for (int i = 0; i < catArray[3].elements.Length; i++)
		{
			orderedDecaci.Add(catArray[3].elements[correctOrderDecaki[i]]);
		}

		for (int i = 0; i < correctOrderDecaki.Length; i++)
		{
			catArray[3].elements[i] = orderedDecaci[i];
		}

	}

	void PrintBoolArray(bool[] array)
	{
		string s = string.Empty;
		for (int i = 0; i < array.Length; i++)
		{
			s = s + " " + array[i].ToString();
		}
	}

	void OnApplicationPause(bool paused)
	{
	
	}

	/// <summary>
	/// Both arrays are indexed by localizationIndex, so each must be longer than the largest index
	/// any element uses.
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

	/// <summary>
	/// Maps a category slot to TypeOfDressElement; any value not from 0 to 5, including negatives,
	/// gives the last type.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category)
    {
		if (category == 0) return TypeOfDressElement.Kape;
		else if (category == 1) return TypeOfDressElement.Oci;
		else if (category == 2) return TypeOfDressElement.Naocare;
		else if (category == 3) return TypeOfDressElement.KostimiBoys;
        else if (category == 4) return TypeOfDressElement.KostimiFunny;
        else if (category == 5) return TypeOfDressElement.KostimiGirls;
        else return TypeOfDressElement.KostimiZivotinje;
	}

	/// <summary>
	/// Builds one LevelElement per element whose unlockAtLvl equals the level, in category then
	/// element order; empty when none match.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> returnList = new List<LevelElement>();
		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (catArray[i].elements[j].unlockAtLvl == level)
				{
					LevelElement elementToAdd = new LevelElement();
					elementToAdd.level = level;
					elementToAdd.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
					elementToAdd.sizeOfName = catArray[i].elements[j].localizationSize;
					elementToAdd.typeOfElement = ReturnGlobalType(i);
					returnList.Add(elementToAdd);
				}
			}
		}

		return returnList;
	}

	public enum TipModela
	{
		VelikiModel,
		MaliModel
	}

	public enum TipSobeZaDressUp
	{
		DressUp,
		Dnevna,
		Kuhinja,
		Kupatilo,
		Spavaca,
		SminkanjeSoba
	}

}
