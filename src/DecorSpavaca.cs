/*
 * Holds a catalogue of decor categories, each a list of elements, and applies the chosen element
 * of each category to the scene, either by toggling its GameObjects or by setting texture and tint
 * on shared materials. ViewElement is the central step: navigation, selection through SetElement
 * and loading through GetActiveData all end in it. It moves the per-category current flag that the
 * many "current element" queries read through currentCategoryIndex and getCurrentElementIndex.
 * Seen and bought flags are loaded from PlayerPrefsX in OnEnable and written back by SetOnEnd,
 * while active element and color indices live in PlayerPrefs keys built from category and element
 * numbers. A single unseen-element rule is repeated in several methods and feeds the badge count.
 */
using UnityEngine;
using Malee;
using System;
using System.Collections.Generic;

public class DecorSpavaca : MonoBehaviour{

	

	/// <summary>
	/// Shared materials, one per material-driven category type. ColorElement, ColorElementToWhite
	/// and ChangeMaterialForCategory write to them, so every object using one of them changes
	/// together.
	/// </summary>
	public Material ZidoviMat;
	
	[Space(5f)][Space(5f)]
	public Material TepihMat;
	

	[Space(5f)]
	public Material PosteljinaMat;

	[Space(5f)]
	public Material ProzorMat;

	[Space(5f)]
	public Material OrmanMat;



	
	/// <summary>
	/// Resource folders used by ChangeMaterialForCategory, which appends the element's materialID
	/// to form the load path; for example, materialID 4 gives
	/// "MenjanjeSoba/ZajednickiPaterniZid/4".
	/// </summary>
	private string pathToResourcesZidovi = "MenjanjeSoba/ZajednickiPaterniZid/";
	
	private string pathToResourcesPodovi = "MenjanjeSoba/PaterniPodoviZajednicki/";
	
	private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiZajednicki/";

	private string pathToResourcesPosteljine = "MenjanjeSoba/PaterniPosteljine/";
	

	/// <summary>
	/// Set by ViewElement to the category of the last viewed element. Every Current* query below
	/// reads it, and it stays 0 until the first view.
	/// </summary>
	private int currentCategoryIndex;
	private bool start = true;



	public bool ExecuteInThisScene = true;
	



	[Serializable]
	public class ElementList : ReorderableArray<Element> {}
	
	/// <summary>
	/// One entry of catArray; categoryType decides how ViewElement and ColorElement treat its
	/// elements.
	/// </summary>
	[Serializable]
	public class Category {
		public String categoryName;
		public Type categoryType;
		
		[Reorderable()]
		public ElementList elements;
		
		/// <summary>
		/// Lampe, Kreveti and Slike toggle Object1/Object2, while the other types drive shared
		/// materials. Only Zid, Posteljina and Tepih get textures; Pod has no branch in any
		/// material method.
		/// </summary>
		public enum Type
		{
			Kreveti,
			Lampe,
			Zid,
			Pod,
			Tepih,
			Prozor,
			Posteljina,
			Orman,
			Slike
		};
		
		public bool colorableSimple;
		public int paletteIndex;
		
	}
	

	
	[Space(10f)]
	public Category[] catArray;
	
	/// <summary>
	/// The seen and bought flags are persisted. current marks the element being shown and is moved
	/// by ViewElement, while active marks the one committed by SetActiveProp, so the two differ
	/// while the player browses.
	/// </summary>
	[Serializable]
	public class Element {
		
		public String elementName;
		
		public bool unlocked;
		
		public bool bought;
		
		public bool seen;
		
		public bool boolNew;
		
		public bool active;
		
		public bool current;
		
		public bool premium;
		
		/// <summary>
		/// An unlockAtLvl of 0 means the element is not level-gated; the badge, selection and
		/// navigation checks then count it only once it is bought or seen.
		/// </summary>
		public int unlockAtLvl;
		
		public int price;
		
		
		
		public bool materialChange;
		
		public Material mat;
		
		/// <summary>
		/// materialID selects the texture file under the category's resource folder, and
		/// materialElements gives the integer tiling applied with it.
		/// </summary>
		public int materialID;

		public MaterialProps materialElements;

		public bool simpleObjects;
		
		/// <summary>
		/// Object1 is required for toggle-type categories, because ViewElement calls SetActive on
		/// it without a null check; Object2 is optional.
		/// </summary>
		public GameObject Object1;
		
		public GameObject Object2;
		
		
		
		public bool colorable;
		
		/// <summary>
		/// currentColorIndex indexes palette.list and is stored under
		/// "colorActiveSpavacaC{category}E{element}". defaultColorIndex is the fallback
		/// GetActiveData uses for some categories when no stored key exists.
		/// </summary>
		public int currentColorIndex;
		
		public int defaultColorIndex;
		
		/// <summary>
		/// localizationIndex indexes the text arrays in ChangeLanguage and the lookup in
		/// GetElementName.
		/// </summary>
		public int localizationIndex;
		
		public float localizationSize = 1f;
		
	}

	[Serializable]
	public class MaterialProps {
		public int xTiling;
		public int yTiling;
		public String pathToResource;
	}
	
	[Serializable]
	public class ColoringPalette {
		public String name;
		public Color[] list;
	}
	
	/// <summary>
	/// One palette serves every category, so every palette-length getter returns its length
	/// regardless of its arguments.
	/// </summary>
	public ColoringPalette palette;
	


	
	/// <summary>
	/// Sums the per-category unseen counts. The badge object is hidden at zero, but its text is
	/// still set; for example, counts [0,2,1] show the badge with "3".
	/// </summary>
	public void SetNewElementsBadgeMainInterface() {
		List<int> listOfBadgeNumbers = GetCategoryIndecesAndElementsNumberForUnseenElements();
		
		int totalSum = 0;
		
		for(int i = 0; i < listOfBadgeNumbers.Count; i++) {
			totalSum += listOfBadgeNumbers[i];
		}
		
		if(totalSum == 0) {
			MainDressUpBadge.SetActive(false);
		} else {
			MainDressUpBadge.SetActive(true);
		}
		
		newElementsCountBadge.text = totalSum.ToString();
	}
	
	/// <summary>
	/// An element counts as unseen if it is not seen and either is level-gated above 1 and reached,
	/// or is ungated (unlockAtLvl 0) and bought. getUnseenElements and ViewNextUnseenElement use
	/// the same rule. Example at level 5: an unseen element at unlockAtLvl 3 counts, 7 does not, 1
	/// never does, and 0 counts only when bought.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements() {
		// Prefilled with zeros so badgeNumbers[i] can be assigned by index; the result has one
		// entry per category.
		List<int> badgeNumbers = new List<int>();
		for(int n = 0; n < catArray.Length; n++) {
			badgeNumbers.Add(0);
		}
		
		for(int i = 0; i < catArray.Length; i++) {
			
			int count = 0;
			
			for(int j = 0; j < catArray[i].elements.Length; j++) {
				
				
				if(!catArray[i].elements[j].seen && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1) {
					count++;
				} else {
					
					if(catArray[i].elements[j].unlockAtLvl == 0 && !catArray[i].elements[j].seen && catArray[i].elements[j].bought) {
						count++;
					}
				}
				
			}
			
			badgeNumbers[i] = count;
		}
		
		return badgeNumbers;
	}

	/// <summary>
	/// Counts the elements that are unseen under the badge rule plus every seen one, and skips
	/// unseen elements that fail the rule. Example at level 5 with four elements, two seen, one
	/// unseen at unlockAtLvl 3 and one at 7: the result is 3.
	/// </summary>
	public int BrojAktvnihElemenata(int kategorija) {

		int n = 0;
		
		for(int j = 0; j < catArray[kategorija].elements.Length; j++) {
			
				if(!catArray[kategorija].elements[j].seen && Konstante.level >= catArray[kategorija].elements[j].unlockAtLvl && catArray[kategorija].elements[j].unlockAtLvl > 1) {
				
					n++;
				
				
				} else if (catArray[kategorija].elements[j].unlockAtLvl == 0 && !catArray[kategorija].elements[j].seen && catArray[kategorija].elements[j].bought) {
					
					n++;
				} else if (catArray[kategorija].elements[j].seen) {

					n++;
				}
				
			}

		return n;
	}
	

	
	/// <summary>
	/// Returns the indices flagged boolNew in ascending order; ViewNextNewElement consumes the same
	/// flag.
	/// </summary>
	public List<int> getNewElements(int categoryIndex) {
		List<int> newElements = new List<int>();
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if(catArray[categoryIndex].elements[i].boolNew) {
				newElements.Add(i);
			}
		}
		return newElements;
	}
	
	public List<int> getUnseenElements(int categoryIndex) {
		List<int> newElements = new List<int>();
		
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			
			
			if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1) {
				newElements.Add(i);
			} else {
				
				if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought) {
					newElements.Add(i);
				}
			}
			
		}
		return newElements;
	}



	public int getElementPrice(int categoryIndex, int elementIndex) {
		
		return catArray[categoryIndex].elements[elementIndex].price;
		
	} 

	public void UnlockElement(int categoryIndex, int elementIndex) {
		catArray[categoryIndex].elements[elementIndex].unlocked = true;
	}
	
	/// <summary>
	/// Views the element first, which moves current and applies the visuals, then commits it as
	/// active, clearing active on every sibling.
	/// </summary>
	public void SetElement(int categoryIndex, int elementIndex) {
		ViewElement(categoryIndex, elementIndex);
		SetActiveProp(categoryIndex, elementIndex);
	}
	
	public void SetActiveProp(int categoryIndex, int elementIndex) {
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			catArray[categoryIndex].elements[i].active = false;
		}
		catArray[categoryIndex].elements[elementIndex].active = true;
	}
	
	/// <summary>
	/// Re-applies the committed element of every category, moving current back onto the active
	/// element in each one after browsing.
	/// </summary>
	public void ResetElements() {
		for(int i = 0; i < catArray.Length; i++) {
			
			for(int j = 0; j < catArray[i].elements.Length; j++) {
				if(catArray[i].elements[j].active) {
					ViewElement(i, j);
				}
			}
		}
	}

	/// <summary>
	/// Works like ResetElements but skips the category being edited, so its browsed element stays
	/// on screen.
	/// </summary>
	public void ResetOtherElements(int exceptThisCat) {
		for(int i = 0; i < catArray.Length; i++) {
			
			if (i != exceptThisCat) {
				for (int j = 0; j < catArray [i].elements.Length; j++) {
					if (catArray [i].elements [j].active) {
						ViewElement (i, j);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// elementIndex must lie within the category, because the final current assignment indexes it
	/// directly. The loop clears current on every element and does the visual work only when it
	/// reaches elementIndex.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex) {
		
		
		
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if(i == elementIndex) {
				
				
				
				// For toggle-type categories, every element's objects are switched off before the
				// chosen one is switched on, so only that element's objects stay visible.
				if(catArray[categoryIndex].categoryType == Category.Type.Lampe || catArray[categoryIndex].categoryType == Category.Type.Kreveti || catArray[categoryIndex].categoryType == Category.Type.Slike) {

					//SOBA ZA SPAVANJE
					
					
					for(int j = 0; j < catArray[categoryIndex].elements.Length; j++) {
						
						catArray[categoryIndex].elements[j].Object1.SetActive(false);
						
						if(catArray[categoryIndex].elements[j].Object2 != null) {
							catArray[categoryIndex].elements[j].Object2.SetActive(false);
						}
					}
					
					
					catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
					if(catArray[categoryIndex].elements[elementIndex].Object2 != null) {
						catArray[categoryIndex].elements[elementIndex].Object2.SetActive(true);
					}




					// Only beds re-apply their stored color here; lamps and pictures keep whatever
					// their materials already hold.
					if(catArray[categoryIndex].categoryType == Category.Type.Kreveti) {
						if(catArray[categoryIndex].elements[elementIndex].colorable) {
							
							ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
							
						}
					}
					
				} else {
					
					// For material-type categories, the texture is set first, then either the
					// stored palette color or white. On ZidoviMat, PosteljinaMat and TepihMat this
					// means a non-colorable pattern is not left tinted by the previous element's
					// color.
					ChangeMaterialForCategory(categoryIndex, elementIndex);
					
					
					if(catArray[categoryIndex].elements[elementIndex].colorable) {
						
						
						ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
						
					} else {
						
						
						ColorElementToWhite(categoryIndex, elementIndex);
						
						
					}
				}
				
				
				// Only changes when the loop found elementIndex, so a valid index is needed for
				// the Current* queries to follow.
				currentCategoryIndex = categoryIndex;


				// Viewing marks an element seen once the level reaches its unlockAtLvl, which
				// drops it from the unseen counts; this test has no unlockAtLvl > 1 or bought
				// clause.
				if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) {

					catArray[categoryIndex].elements[i].seen = true;
				}
				
				
				
				
			}


			catArray[categoryIndex].elements[i].current = false;
		}

		

		
		catArray[categoryIndex].elements[elementIndex].current = true;
		
		
		
		// Asks Unity to release assets nothing references anymore, such as a texture just replaced
		// by ChangeMaterialForCategory.
		Resources.UnloadUnusedAssets();
		
		
	}
	
	
	
	/// <summary>
	/// Writes palette.list[palletteColorIndex] to the material matching the category type, and
	/// always records the index, even for types with no branch such as Lampe or Pod. The index must
	/// lie within the palette.
	/// </summary>
	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex) {
		
		
		if(catArray[categoryIndex].categoryType == Category.Type.Zid) {
			ZidoviMat.color = palette.list[palletteColorIndex];
		} else if(catArray[categoryIndex].categoryType == Category.Type.Pod) {
		} else if(catArray[categoryIndex].categoryType == Category.Type.Tepih) {
			TepihMat.color = palette.list[palletteColorIndex];
		} else if(catArray[categoryIndex].categoryType == Category.Type.Prozor) {
			ProzorMat.color = palette.list[palletteColorIndex];
		} else if(catArray[categoryIndex].categoryType == Category.Type.Posteljina) {
			PosteljinaMat.color = palette.list[palletteColorIndex];
		} else if(catArray[categoryIndex].categoryType == Category.Type.Orman) {
			OrmanMat.color = palette.list[palletteColorIndex];
		} else if(catArray[categoryIndex].categoryType == Category.Type.Kreveti) {
			if(catArray[categoryIndex].elements[elementIndex].colorable) {
				catArray[categoryIndex].elements[elementIndex].mat.color = palette.list[palletteColorIndex];
			}
		} else if(catArray[categoryIndex].categoryType == Category.Type.Slike) {
			if(catArray[categoryIndex].elements[elementIndex].colorable) {
				// Pictures are tinted through the "_NewColor" shader property of their own
				// material rather than through the main color.
				catArray[categoryIndex].elements[elementIndex].mat.SetColor("_NewColor", palette.list[palletteColorIndex]);
			}
		}
		
		
		
		setCurrentColorIndex(categoryIndex, elementIndex, palletteColorIndex);
	}

	/// <summary>
	/// Reads the colorable flag of the current element in the current category, so that category
	/// must have an element marked current.
	/// </summary>
	public bool ReturnIsColorableElement() {
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].colorable;
	}
	
	
	/// <summary>
	/// Resets the tint only on ZidoviMat, PosteljinaMat and TepihMat; Prozor, Orman and Pod leave
	/// their materials as they are.
	/// </summary>
	public void ColorElementToWhite(int categoryIndex, int elementIndex) {
		
		
		
		if(catArray[categoryIndex].categoryType == Category.Type.Zid) {
			ZidoviMat.color = Color.white;
		} else if(catArray[categoryIndex].categoryType == Category.Type.Pod) {
		} else if(catArray[categoryIndex].categoryType == Category.Type.Posteljina) {
			PosteljinaMat.color = Color.white;
		} else if(catArray[categoryIndex].categoryType == Category.Type.Tepih) {
			TepihMat.color = Color.white;
		} else if(catArray[categoryIndex].categoryType == Category.Type.Prozor) {

		} else if(catArray[categoryIndex].categoryType == Category.Type.Orman) {

		}
	}
	
	
	/// <summary>
	/// Loads the element's texture through an "as Texture2D" cast, which yields null if the asset
	/// is missing or is not a texture, and sets mainTextureScale from the element's integer tiling.
	/// </summary>
	private void ChangeMaterialForCategory(int categoryIndex, int elementIndex) {
		
		if(catArray[categoryIndex].categoryType == Category.Type.Zid) {
			ZidoviMat.mainTexture = Resources.Load((pathToResourcesZidovi) + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
			// For example, an xTiling of 2 and a yTiling of 3 repeat the pattern twice across and
			// three times up.
			ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		} else if(catArray[categoryIndex].categoryType == Category.Type.Pod) {
		} else if(catArray[categoryIndex].categoryType == Category.Type.Posteljina) {
			PosteljinaMat.mainTexture = Resources.Load((pathToResourcesPosteljine) + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
			PosteljinaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		} else if(catArray[categoryIndex].categoryType == Category.Type.Tepih) {
			TepihMat.mainTexture = Resources.Load((pathToResourcesTepisi) + catArray[categoryIndex].elements[elementIndex].materialID) as Texture2D;
			TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.yTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		} else if(catArray[categoryIndex].categoryType == Category.Type.Prozor) {
		} else if(catArray[categoryIndex].categoryType == Category.Type.Orman) {
		} 
		
		
	}
	
	public int getCurrentCategoryIndex() {
		return currentCategoryIndex;
	}
	
	public int getDefaultColorIndex(int categoryIndex, int elementIndex) {
		
		return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
		
	}
	
	public int getCurrentColorIndex(int categoryIndex, int elementIndex) {
		
		return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
		
	}
	
	/// <summary>
	/// Persists immediately under a key built from both indices; for example, category 3, element 2
	/// gives "colorActiveSpavacaC3E2". PlayerPrefs.Save is left to the callers.
	/// </summary>
	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex) {
		catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
		
		PlayerPrefs.SetInt("colorActiveSpavacaC" + categoryIndex + "E" + elementIndex, colorIndex);
	}
	
	public int getColorPaletteLengthForCurrentElement(int elementIndex) {
		
		return palette.list.Length;
		
	}
	
	public int getColorPaletteLengthForNextElement(int categoryIndex) {
		
		return palette.list.Length;
		
	}
	
	public int getColorPaletteLengthForPreviousElement(int categoryIndex) {
		return palette.list.Length;
	}
	
	/// <summary>
	/// Wraps forward; with 5 elements, current 4 gives 0. If no element is current,
	/// getCurrentElementIndex returns 1000, 1001 exceeds the last index, and the result is 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex) {
		int index = getCurrentElementIndex(categoryIndex) + 1;
		if(index > catArray[categoryIndex].elements.Length - 1) {
			index = 0;
		}
		
		if(index < 0) {
			index = catArray[categoryIndex].elements.Length - 1;
		}
		return index;
	}
	
	/// <summary>
	/// Wraps backward; with 5 elements, current 0 gives -1 and then 4. With no current element, 999
	/// exceeds the last index of any category with up to 999 elements and becomes 0.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex) {
		int index = getCurrentElementIndex(categoryIndex) - 1;
		if(index < 0) {
			index = catArray[categoryIndex].elements.Length - 1;
		}
		if(index > catArray[categoryIndex].elements.Length - 1) {
			index = 0;
		}
		return index;
	}


	
	/// <summary>
	/// Copies the shared palette into a new array; the indices do not affect the result.
	/// </summary>
	public Color[] getColorsForElement(int categoryIndex, int elementIndex) {
		
		Color[] tempColors = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
		
		for(int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++) {
			tempColors[i] = palette.list[i];
		}
		
		return tempColors;
		
	}

	
	/// <summary>
	/// Views the first element still flagged boolNew and clears that flag, so repeated calls walk
	/// through the new elements in order; it does nothing when none remain.
	/// </summary>
	public void ViewNextNewElement(int categoryIndex) {
		
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if(catArray[categoryIndex].elements[i].boolNew) {
				catArray[categoryIndex].elements[i].boolNew = false;
				ViewElement(categoryIndex, i);
				return;
			}
		}
		
	}

	/// <summary>
	/// Views the first element that meets the unseen rule. ViewElement then marks it seen, so the
	/// next call moves on to the following one.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex) {
		
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {



			if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1) {
				ViewElement(categoryIndex, i);
				return;
			} else {
				
				if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought) {
					ViewElement(categoryIndex, i);
					return;
				}
			}

		}
		
	}

	
	/// <summary>
	/// Steps to the next element the player may see: one that is level-gated and reached, seen, or
	/// bought. When Konstante.otkljucaniSviItemi is set, the plain neighbour is shown instead.
	/// </summary>
	public void ViewNextElement(int categoryIndex) {

		
		int tempLastElement = getCurrentElementIndex(categoryIndex);
		
		int indexOfNewEl = getCurrentElementIndex(categoryIndex) + 1;
		if(indexOfNewEl > catArray[categoryIndex].elements.Length - 1) {
			indexOfNewEl = 0;
		}
		
		if(indexOfNewEl < 0) {
			indexOfNewEl = catArray[categoryIndex].elements.Length - 1;
		}


		if (Konstante.otkljucaniSviItemi == true)
		{
			ViewElement(categoryIndex, indexOfNewEl);
			return;
		}
		
		// Because && binds tighter than ||, this reads as (gated and reached) or seen or bought.
		if(catArray[categoryIndex].elements[indexOfNewEl].unlockAtLvl != 0 && catArray[categoryIndex].elements[indexOfNewEl].unlockAtLvl <= Konstante.level ||
		   catArray[categoryIndex].elements[indexOfNewEl].seen || 
		   catArray[categoryIndex].elements[indexOfNewEl].bought) {
			
			
			tempLastElement = indexOfNewEl;
			
		} else {
			
			
			// The neighbour is hidden, so the code searches forward, without wrapping, for the
			// first bought element, which wins even over a nearer reached one. Example: [current,
			// locked, reached, bought] goes to index 3.
			bool boughtContinues = false;
			int boughtIndexOfNewEl = 0;


			for(int i = indexOfNewEl; i < catArray[categoryIndex].elements.Length; i++) {
				
				if(catArray[categoryIndex].elements[i].bought) {
					boughtIndexOfNewEl = i;
					boughtContinues = true;
					break;
				}
			}
			
			
			
			// With nothing bought ahead, it takes the first accessible element ahead. If there is
			// none, temporaryFirstElement stays 0 and the view falls back to the first element.
			if(!boughtContinues) {
				int temporaryFirstElement = 0;
				for(int i = indexOfNewEl; i < catArray[categoryIndex].elements.Length; i++) {
					
					
					if(catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level ||
					   catArray[categoryIndex].elements[i].seen ||
					   catArray[categoryIndex].elements[i].bought) {

						

						temporaryFirstElement = i;
						break;
						
					}
				}
				
				
				indexOfNewEl = temporaryFirstElement;
				
				tempLastElement = indexOfNewEl;
				

			} else {
				
				indexOfNewEl = boughtIndexOfNewEl;
				tempLastElement = indexOfNewEl;
				
			}
			

			
		}

		ViewElement(categoryIndex, tempLastElement);
		
	}
	
	/// <summary>
	/// Mirrors ViewElementNext going backwards: the predecessor of index 0 is the last element, and
	/// the same access test and fallbacks apply.
	/// </summary>
	public void ViewPrevElement(int categoryIndex) {


		
		int tempLastElement = getCurrentElementIndex(categoryIndex);
		
		int indexOfPrevEl = getCurrentElementIndex(categoryIndex) - 1;
		if(indexOfPrevEl < 0) {
			indexOfPrevEl = catArray[categoryIndex].elements.Length - 1;
		}
		if(indexOfPrevEl > catArray[categoryIndex].elements.Length - 1) {
			indexOfPrevEl = 0;
		}


		if (Konstante.otkljucaniSviItemi == true)
		{
			ViewElement(categoryIndex, indexOfPrevEl);
			return;
		}
		
		if(catArray[categoryIndex].elements[indexOfPrevEl].unlockAtLvl != 0 && catArray[categoryIndex].elements[indexOfPrevEl].unlockAtLvl <= Konstante.level ||
		   catArray[categoryIndex].elements[indexOfPrevEl].seen || 
		   catArray[categoryIndex].elements[indexOfPrevEl].bought) {
			
			
			tempLastElement = indexOfPrevEl;
			
		} else {
			
			
			
			bool boughtContinues = false;
			int boughtIndexOfPrevEl = 0;
			
			// The bought search stops at index 1 (i > 0), while the accessible search below
			// reaches index 0. With neither found, the result is 0.
			for(int i = indexOfPrevEl; i > 0; i--) {
				
				if(catArray[categoryIndex].elements[i].bought) {
					boughtIndexOfPrevEl = i;
					boughtContinues = true;
					break;
				}
			}
			
			
			if(!boughtContinues) {
				int temporaryFirstElement = 0;
				for(int i = indexOfPrevEl; i >= 0; i--) {
					
					
					if(catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level ||
					   catArray[categoryIndex].elements[i].seen ||
					   catArray[categoryIndex].elements[i].bought) {
						
						
						
						temporaryFirstElement = i;
						break;
						
					}
				}
				
				
				indexOfPrevEl = temporaryFirstElement;
				
				tempLastElement = indexOfPrevEl;

				
			} else {
				
				
				indexOfPrevEl = boughtIndexOfPrevEl;
				tempLastElement = indexOfPrevEl;
				
			}
			
			

			
		}
		

		ViewElement(categoryIndex, tempLastElement);
		
	}

	
	/// <summary>
	/// Marks an element bought by its indices; the flag is persisted only when SetOnEnd runs.
	/// </summary>
	public void SetItemsUnlocked(int category, int element)
	{
		catArray[category].elements[element].bought = true;
    }



	
	/// <summary>
	/// Returns the first element flagged current, or 1000 when none is; callers that index with the
	/// result need a current element.
	/// </summary>
	public int getCurrentElementIndex(int categoryIndex) {
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if(catArray[categoryIndex].elements[i].current) {
				return i;
			}
		}
		return 1000;
	}
	
	/// <summary>
	/// Works the same way for the active flag, returning 1000 when no element in the category is
	/// active.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex) {
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if(catArray[categoryIndex].elements[i].active) {
				return i;
			}
		}
		return 1000;
	}

	
	/// <summary>
	/// Source of element display text: GetElementName and GetCurrentElementName pass the element's
	/// localizationIndex to it.
	/// </summary>
	public DressUpLocalization dressLocalization;
	
	
	
	public string GetElementName(int categoryIndex, int elementIndex) {
		
		return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
		
	}
	
	public string GetCurrentElementName() {
		
		return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[(getCurrentElementIndex(getCurrentCategoryIndex()))].localizationIndex);
	}
	
	public bool IsCurrentElementSelected() {
		
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The tests run in order: an element reached by level is never locked, and a premium unbought
	/// one returns false. Otherwise a non-negative price without a purchase locks it. Example at
	/// level 3, unlockAtLvl 6, price 200, not premium: true if unbought, false if bought.
	/// </summary>
	public bool IsCurrentElementLocked() {

		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
			
			return false;
			
		}
		
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {

			
			return false;
		}
		
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {

			
			return true;
		}
		
		
		return false;
	}
	
	/// <summary>
	/// A reached, gated element is selectable unless it is premium without Konstante.fullGame, or
	/// priced above 0 and unbought. Ungated or unreached elements are selectable only when bought.
	/// Example: level 4, unlockAtLvl 2, price 0 gives true.
	/// </summary>
	public bool IsCurrentElementSelect() {
		
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0) {
			
			
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !Konstante.fullGame) {
				
				return false;
				
			}
			
			
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought ) {
				
				return false;
			}
			
			return true;
			
		} else {
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {
				return true;
			}
		}
		
		return false;
	}
	
	public bool IsCurrentElementPremium() {
		
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {
			
			return true;
		}
		return false;
	}

	
	/// <summary>
	/// An element is buyable only if it is priced above 0, unbought, level-gated and reached;
	/// ungated or unreached elements never qualify here.
	/// </summary>
	public bool IsCurrentElementBuyable() {
		
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought &&
		   catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 &&
		   catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
			return true;
		}
		return false;
	}
	
	public void SetCurrentElementBought() {
		
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
	}
	
	/// <summary>
	/// Reached elements cost their price, while unreached ones add 500 per missing level, capped at
	/// 5000. Example: price 300, unlockAtLvl 7, level 4 gives 3*500+300 = 1800; twelve levels short
	/// with the same price gives 6300, capped to 5000.
	/// </summary>
	public int getCurrentElementPrice() {
		
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
			
			return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
			
		} else {
			
			int temp = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
			int tempUnlock = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
			
			int tempDiff = tempUnlock - Konstante.level;
			
			int completePrice = tempDiff * 500 + temp;

			if(completePrice > 5000) {
				completePrice = 5000;
			}
			
			return completePrice;
			
		}
		
	}

	public int getCurrentElementUnlockLvl() {

		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
	}



	
	/// <summary>
	/// Saves the current element of categories 0 to 8 and the color of every element in categories
	/// 8 down to 1, then flushes. catArray needs at least nine categories, and category 0 colors
	/// are not written here.
	/// </summary>
	private void SetActiveData() {
		
		PlayerPrefs.SetInt("spavacaActive0", getCurrentElementIndex(0));
		PlayerPrefs.SetInt("spavacaActive1", getCurrentElementIndex(1));
		PlayerPrefs.SetInt("spavacaActive2", getCurrentElementIndex(2));
		PlayerPrefs.SetInt("spavacaActive3", getCurrentElementIndex(3));
		PlayerPrefs.SetInt("spavacaActive4", getCurrentElementIndex(4));
		PlayerPrefs.SetInt("spavacaActive5", getCurrentElementIndex(5));
		PlayerPrefs.SetInt("spavacaActive6", getCurrentElementIndex(6));
		PlayerPrefs.SetInt("spavacaActive7", getCurrentElementIndex(7));
		PlayerPrefs.SetInt("spavacaActive8", getCurrentElementIndex(8));
		
		
		
		int tempCatIndex = 8;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			PlayerPrefs.SetInt("colorActiveSpavacaC8E" + i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 7;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			PlayerPrefs.SetInt("colorActiveSpavacaC7E" + i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 6;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			PlayerPrefs.SetInt("colorActiveSpavacaC6E" + i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 5;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			PlayerPrefs.SetInt("colorActiveSpavacaC5E" + i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 4;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			PlayerPrefs.SetInt("colorActiveSpavacaC4E" + i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 3;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			PlayerPrefs.SetInt("colorActiveSpavacaC3E" + i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 2;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			PlayerPrefs.SetInt("colorActiveSpavacaC2E" + i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 1;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			PlayerPrefs.SetInt("colorActiveSpavacaC1E" + i, getCurrentColorIndex(tempCatIndex, i));
		}


		PlayerPrefs.Save();
		
	}


	/// <summary>
	/// Loads seen flags per category from "SpavacaSeen{i}", defaulting to false, with each array
	/// sized to the category's element count.
	/// </summary>
	public void GetNotSeenObj() {
		for(int i = 0; i < catArray.Length; i++) {
			
			bool[] temp = PlayerPrefsX.GetBoolArray("SpavacaSeen" + i, false, catArray[i].elements.Length);
			
			for(int j = 0; j < catArray[i].elements.Length; j++) {
				catArray[i].elements[j].seen = temp[j];
			}
			
		}
	}
	
	/// <summary>
	/// Writes the seen flags back under the same per-category keys GetNotSeenObj reads, so element
	/// order must match between save and load.
	/// </summary>
	public void SetNotSeenObj() {
		
		for(int i = 0; i < catArray.Length; i++) {
			
			bool[] temp = new bool[catArray[i].elements.Length];
			
			for(int j = 0; j < catArray[i].elements.Length; j++) {
				temp[j] = catArray[i].elements[j].seen;
			}
			
			PlayerPrefsX.SetBoolArray("SpavacaSeen" + i, temp);
		}	
	}


	/// <summary>
	/// Uses the same per-category scheme for bought flags, under "boughtSpavaca{i}".
	/// </summary>
	private void SetBoughtElements() {
		
		for(int i = 0; i < catArray.Length; i++) {
			
			bool[] temp = new bool[catArray[i].elements.Length];
			
			for(int j = 0; j < catArray[i].elements.Length; j++) {
				temp[j] = catArray[i].elements[j].bought;
			}
			
			PlayerPrefsX.SetBoolArray("boughtSpavaca" + i, temp);
		}
		
	}
	
	private void GetBoughtElements() {
		
		for(int i = 0; i < catArray.Length; i++) {
			
			bool[] temp = PlayerPrefsX.GetBoolArray("boughtSpavaca" + i, false, catArray[i].elements.Length);
			
			for(int j = 0; j < catArray[i].elements.Length; j++) {
				catArray[i].elements[j].bought = temp[j];
			}
		}
		
	}




	/// <summary>
	/// Restores seen and bought state on enable, so later badge counts, navigation checks and
	/// ViewElement's seen marking start from stored values rather than inspector defaults.
	/// </summary>
	private void OnEnable() {
		
		GetNotSeenObj();
		GetBoughtElements();
		
	}
	
	/// <summary>
	/// Persists the seen and bought arrays and flushes PlayerPrefs; color indices are stored by
	/// setCurrentColorIndex whenever they change.
	/// </summary>
	public void SetOnEnd() {

		SetNotSeenObj();
		SetBoughtElements();
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Commits the current element of one category: saves its index under "spavacaActive{n}" and
	/// applies it with SetElement so it becomes active. For categories 1 to 8 it also saves that
	/// element's color. Example: category 3 with element 2 current writes "spavacaActive3" = 2 and
	/// "colorActiveSpavacaC3E2". Indices outside 0 to 8 do nothing.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex) {
		
		
		switch(categoryIndex)
		{
			
		case 0:
			PlayerPrefs.SetInt("spavacaActive0", getCurrentElementIndex(0));
			SetElement(categoryIndex, getCurrentElementIndex(0));
			break;
		case 1:
			PlayerPrefs.SetInt("spavacaActive1", getCurrentElementIndex(1));
			SetElement(categoryIndex, getCurrentElementIndex(1));
			PlayerPrefs.SetInt("colorActiveSpavacaC1E" + getCurrentElementIndex(1), getCurrentColorIndex(1, getCurrentElementIndex(1)));
			break;
		case 2:
			PlayerPrefs.SetInt("spavacaActive2", getCurrentElementIndex(2));
			SetElement(categoryIndex, getCurrentElementIndex(2));
			PlayerPrefs.SetInt("colorActiveSpavacaC2E" + getCurrentElementIndex(2), getCurrentColorIndex(2, getCurrentElementIndex(2)));
			break;
		case 3:
			PlayerPrefs.SetInt("spavacaActive3", getCurrentElementIndex(3));
			SetElement(categoryIndex, getCurrentElementIndex(3));
			PlayerPrefs.SetInt("colorActiveSpavacaC3E" + getCurrentElementIndex(3), getCurrentColorIndex(3, getCurrentElementIndex(3)));
			break;
		case 4:
			PlayerPrefs.SetInt("spavacaActive4", getCurrentElementIndex(4));
			SetElement(categoryIndex, getCurrentElementIndex(4));
			PlayerPrefs.SetInt("colorActiveSpavacaC4E" + getCurrentElementIndex(4), getCurrentColorIndex(4, getCurrentElementIndex(4)));
			break;
		case 5:
			PlayerPrefs.SetInt("spavacaActive5", getCurrentElementIndex(5));
			SetElement(categoryIndex, getCurrentElementIndex(5));
			PlayerPrefs.SetInt("colorActiveSpavacaC5E" + getCurrentElementIndex(5), getCurrentColorIndex(5, getCurrentElementIndex(5)));
			break;
		case 6:
			PlayerPrefs.SetInt("spavacaActive6", getCurrentElementIndex(6));
			SetElement(categoryIndex, getCurrentElementIndex(6));
			PlayerPrefs.SetInt("colorActiveSpavacaC6E" + getCurrentElementIndex(6), getCurrentColorIndex(6, getCurrentElementIndex(6)));
			break;
		case 7:
			PlayerPrefs.SetInt("spavacaActive7", getCurrentElementIndex(7));
			SetElement(categoryIndex, getCurrentElementIndex(7));
			PlayerPrefs.SetInt("colorActiveSpavacaC7E" + getCurrentElementIndex(7), getCurrentColorIndex(7, getCurrentElementIndex(7)));
			break;
		case 8:
			PlayerPrefs.SetInt("spavacaActive8", getCurrentElementIndex(8));
			SetElement(categoryIndex, getCurrentElementIndex(8));
			PlayerPrefs.SetInt("colorActiveSpavacaC8E" + getCurrentElementIndex(8), getCurrentColorIndex(8, getCurrentElementIndex(8)));
			break;
			
			
			
		}
		
		
	}
	
	/// <summary>
	/// Restores colors before selecting elements. ColorElement on a shared material is overwritten
	/// by each element in turn, so the later SetElement calls are what let ViewElement apply the
	/// chosen element's color, or white, last.
	/// </summary>
	public void GetActiveData() { //dohvatanje za LOAD
		
		
		// Categories 1, 3, 5, 6 and 7 fall back to each element's defaultColorIndex, while 2, 4
		// and 8 fall back to 0. Category 1 tints only colorable elements; the others call
		// ColorElement on every element, and setCurrentColorIndex re-stores each value read.
		int tempCatIndex = 1;

		
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {

			int tempDefColIndex = getDefaultColorIndex(tempCatIndex, i);
			setCurrentColorIndex(tempCatIndex, i, PlayerPrefs.GetInt("colorActiveSpavacaC1E" + i, tempDefColIndex));
			
			if(catArray[tempCatIndex].elements[i].colorable) {
				
				ColorElement(tempCatIndex, i, getCurrentColorIndex(tempCatIndex, i));
				
			}
		}
		
		tempCatIndex = 2;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			setCurrentColorIndex(tempCatIndex, i, PlayerPrefs.GetInt("colorActiveSpavacaC2E" + i, 0));
			
			ColorElement(tempCatIndex, i, getCurrentColorIndex(tempCatIndex, i));
		}
		tempCatIndex = 3;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			int tempDefColIndex = getDefaultColorIndex(tempCatIndex, i);
			setCurrentColorIndex(tempCatIndex, i, PlayerPrefs.GetInt("colorActiveSpavacaC3E" + i, tempDefColIndex));
			
			ColorElement(tempCatIndex, i, getCurrentColorIndex(tempCatIndex, i));
		}
		tempCatIndex = 4;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			setCurrentColorIndex(tempCatIndex, i, PlayerPrefs.GetInt("colorActiveSpavacaC4E" + i, 0));
			
			ColorElement(tempCatIndex, i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 5;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			int tempDefColIndex = getDefaultColorIndex(tempCatIndex, i);
			setCurrentColorIndex(tempCatIndex, i, PlayerPrefs.GetInt("colorActiveSpavacaC5E" + i, tempDefColIndex));
			
			ColorElement(tempCatIndex, i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 6;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			int tempDefColIndex = getDefaultColorIndex(tempCatIndex, i);
			setCurrentColorIndex(tempCatIndex, i, PlayerPrefs.GetInt("colorActiveSpavacaC6E" + i, tempDefColIndex));
			
			ColorElement(tempCatIndex, i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 7;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			int tempDefColIndex = getDefaultColorIndex(tempCatIndex, i);
			setCurrentColorIndex(tempCatIndex, i, PlayerPrefs.GetInt("colorActiveSpavacaC7E" + i, tempDefColIndex));
			
			ColorElement(tempCatIndex, i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		tempCatIndex = 8;
		for(int i = 0; i < catArray[tempCatIndex].elements.Length; i++) {
			setCurrentColorIndex(tempCatIndex, i, PlayerPrefs.GetInt("colorActiveSpavacaC8E" + i, 0));
			
			ColorElement(tempCatIndex, i, getCurrentColorIndex(tempCatIndex, i));
		}
		
		//aktiviranje

		


		SetElement(0, PlayerPrefs.GetInt("spavacaActive0", getActiveElementIndex(0)));
		// Together with the line above, re-selects each category 0 to 8 from "spavacaActive{n}".
		// The fallback is the element marked active in the inspector data, or 1000 if none is.
		SetElement(1, PlayerPrefs.GetInt("spavacaActive1", getActiveElementIndex(1)));
		SetElement(2, PlayerPrefs.GetInt("spavacaActive2", getActiveElementIndex(2)));
		SetElement(3, PlayerPrefs.GetInt("spavacaActive3", getActiveElementIndex(3)));
		SetElement(4, PlayerPrefs.GetInt("spavacaActive4", getActiveElementIndex(4)));
		SetElement(5, PlayerPrefs.GetInt("spavacaActive5", getActiveElementIndex(5)));
		SetElement(6, PlayerPrefs.GetInt("spavacaActive6", getActiveElementIndex(6)));
		SetElement(7, PlayerPrefs.GetInt("spavacaActive7", getActiveElementIndex(7)));
		SetElement(8, PlayerPrefs.GetInt("spavacaActive8", getActiveElementIndex(8)));
		
		
		
		
		// Runs after the selections so the badge reflects the elements ViewElement just marked
		// seen.
		SetNewElementsBadgeMainInterface();
    }


	private void OnApplicationPause(bool paused)
	{
	}




	/// <summary>
	/// Replaces each element's name and text size from arrays indexed by localizationIndex, so both
	/// arrays must cover every index in use.
	/// </summary>
	public void ChangeLanguage(string[] items, float[] size) {
		for(int i = 0; i < catArray.Length; i++) {
			for(int j = 0; j < catArray[i].elements.Length; j++) {
				catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
				catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
			}
		}
	}
	
	public void SetElementNames() {
		
	}

	/// <summary>
	/// Maps a category index to the global element type. Indices 0, 1, 2, 4, 5, 6 and 7 have fixed
	/// types, and every other index, including 3 and 8, maps to SlikeSpavaca.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category){


		if(category == 0) {
			return TypeOfDressElement.Lampe;
		} else if(category == 1) {
			return TypeOfDressElement.Kreveti;
		} else if(category == 2) {
			return TypeOfDressElement.PodoviSpavaca;
		} else if(category == 4) {
			return TypeOfDressElement.TepisiSpavaca;
		} else if(category == 5) {
			return TypeOfDressElement.ZidoviSpavaca;
		} else if(category == 6) {
			return TypeOfDressElement.Posteljine;
		} else if(category == 7) {
			return TypeOfDressElement.Ormani;
		} else {
			
			return TypeOfDressElement.SlikeSpavaca;
		}


	}

	/// <summary>
	/// Collects every element, across all categories, whose unlockAtLvl equals level, along with
	/// its name index, text size and global type. A level of 0 returns the ungated elements.
	/// </summary>
	public List <LevelElement> ReturnElementsOnLevel(int level){


		List <LevelElement> elements = new List<LevelElement>();


		for(int i = 0; i < catArray.Length; i++) {
			for(int j = 0; j < catArray[i].elements.Length; j++) {
				
				
				
				if(catArray[i].elements[j].unlockAtLvl == level) {
					
					LevelElement tempEl = new LevelElement();
					tempEl.level = level;
					tempEl.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
					tempEl.sizeOfName = catArray[i].elements[j].localizationSize;
					tempEl.typeOfElement = ReturnGlobalType(i);		
					
					elements.Add(tempEl);
					
				}
				
			}
		}

		return elements;

	}

	/// <summary>
	/// The badge object and text mesh that SetNewElementsBadgeMainInterface shows or hides and
	/// fills with the unseen total.
	/// </summary>
	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;
	

}
