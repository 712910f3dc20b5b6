/*
 * Switches a select button between six display states by turning on exactly one of its first six
 * children and turning off the other five, and fills its level and price labels. The button must
 * have at least six children, in the same order as SelectButtonType; Activate gives a value
 * outside the enum no matching branch, so it changes nothing.
 */
using UnityEngine;

public class SelectButtonInterface : MonoBehaviour {
	
	/// <summary>
	/// Each member's position is also the index of the child that Activate turns on: Selected 0,
	/// LockedUntilLevel 1, Select 2, Premium 3, Buy 4, LockedPainting 5, so reordering the members
	/// or the children breaks the mapping.
	/// </summary>
	public enum SelectButtonType
    {
        Selected,
        LockedUntilLevel,
        Select,
        Premium,
        Buy,
        LockedPainting
    }

    public TextMesh lockedUntilText;
    public TextMesh priceText;

    /// <summary>
    /// Every branch sets all six children, so the result does not depend on the state shown before;
    /// for example, Buy turns on only child 4.
    /// </summary>
    public void Activate(SelectButtonType type)
    {
        if (type == SelectButtonType.Selected)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(4).gameObject.SetActive(false);
            transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (type == SelectButtonType.LockedUntilLevel)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(4).gameObject.SetActive(false);
            transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (type == SelectButtonType.Select)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(4).gameObject.SetActive(false);
            transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (type == SelectButtonType.Premium)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(true);
            transform.GetChild(4).gameObject.SetActive(false);
            transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (type == SelectButtonType.Buy)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(4).gameObject.SetActive(true);
            transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (type == SelectButtonType.LockedPainting)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(4).gameObject.SetActive(false);
            transform.GetChild(5).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Writes the level with a fixed lvl prefix, so level 5 shows as lvl 5.
    /// </summary>
    public void SetUnlockAtLevelText(int lvl)
    {
        lockedUntilText.text = "lvl " + lvl;
    }

    /// <summary>
    /// Writes the plain number with no currency sign or grouping, so 1500 shows as 1500.
    /// </summary>
    public void SetBuyPriceText(int price)
    {
        priceText.text = price.ToString();
    }
}
