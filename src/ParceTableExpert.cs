/*
 * Shows a single tile: each TipParceta value is drawn by activating one child from Deca and
 * tinting it from bojeSve. UkljuciDeo maps a part type to a child index and calls UkljuciDete.
 * UkljuciDete keeps at most one child active by remembering the last one in prethodnoUkljuceno.
 * PraznoPolje clears the tile through IskljuciSve.
 */
using UnityEngine;

public class ParceTableExpert : MonoBehaviour
{
    /// <summary>
    /// Children indexed 0–38 by UkljuciDeo; every index it can pass must exist here.
    /// </summary>
    public GameObject[] Deca;
    /// <summary>
    /// Palette indexed by the boja argument; the index must be in range unless child 31 is shown.
    /// </summary>
    public Color[] bojeSve;

    /// <summary>
    /// Index of the currently active child, or -1 when none is; at most this one child is on at a
    /// time.
    /// </summary>
    private int prethodnoUkljuceno = -1;

    /// <summary>
    /// Switching to a new child deactivates the old one first; asking for the already active child
    /// only recolors it. Example: going from child 4 to child 16 turns 4 off and 16 on, and
    /// prethodnoUkljuceno becomes 16.
    /// </summary>
    public void UkljuciDete(int dete, int boja)
    {
        if (prethodnoUkljuceno != dete)
        {
            if (prethodnoUkljuceno != -1)
            {
                Deca[prethodnoUkljuceno].SetActive(false);
            }

            Deca[dete].SetActive(true);
            prethodnoUkljuceno = dete;
        }

        // Child 31 keeps its own SpriteRenderer color; every other child needs a SpriteRenderer
        // and is tinted on each call.
        if (dete != 31)
        {
            Deca[dete].GetComponent<SpriteRenderer>().color = bojeSve[boja];
        }

    }

    /// <summary>
    /// Turns off the active child and resets the tracker, so the next UkljuciDete activates its
    /// child. Does nothing when the tile is already empty.
    /// </summary>
    private void IskljuciSve()
    {
        if (prethodnoUkljuceno != -1)
        {
            Deca[prethodnoUkljuceno].SetActive(false);
            prethodnoUkljuceno = -1;
        }
    }

    /// <summary>
    /// Matches by member name, not by enum value. NormalnoDesno (value 1) selects child 0 and
    /// NormalnoLevo (0) selects child 1. From Hrana on, the child index is one less than the value:
    /// Hrana (29) is child 28. A value with no branch leaves the tile unchanged.
    /// </summary>
    public void UkljuciDeo(TipParceta deo, int boja)
    {
        if (deo == TipParceta.NormalnoDesno)
        {
            UkljuciDete(0, boja);
        }
        else if (deo == TipParceta.NormalnoLevo)
        {
            UkljuciDete(1, boja);
        }
        else if (deo == TipParceta.NormalnoGore)
        {
            UkljuciDete(2, boja);
        }
        else if (deo == TipParceta.NormalnoDole)
        {
            UkljuciDete(3, boja);
        }
        else if (deo == TipParceta.Krivina1)
        {
            UkljuciDete(4, boja);
        }
        else if (deo == TipParceta.Krivina2)
        {
            UkljuciDete(5, boja);
        }
        else if (deo == TipParceta.Krivina3)
        {
            UkljuciDete(6, boja);
        }
        else if (deo == TipParceta.Krivina4)
        {
            UkljuciDete(7, boja);
        }
        else if (deo == TipParceta.PojedenoDesno)
        {
            // PojedenoDesno (value 9) selects child 8 and PojedenoLevo (8) selects child 9, the
            // same swap as the Normalno pair.
            UkljuciDete(8, boja);
        }
        else if (deo == TipParceta.PojedenoLevo)
        {
            UkljuciDete(9, boja);
        }
        else if (deo == TipParceta.PojedenoGore)
        {
            UkljuciDete(10, boja);
        }
        else if (deo == TipParceta.PojedenoDole)
        {
            UkljuciDete(11, boja);
        }
        else if (deo == TipParceta.PojedenoKrivina1)
        {
            UkljuciDete(12, boja);
        }
        else if (deo == TipParceta.PojedenoKrivina2)
        {
            UkljuciDete(13, boja);
        }
        else if (deo == TipParceta.PojedenoKrivina3)
        {
            UkljuciDete(14, boja);
        }
        else if (deo == TipParceta.PojedenoKrivina4)
        {
            UkljuciDete(15, boja);
        }
        else if (deo == TipParceta.GlavaDesno)
        {
            UkljuciDete(16, boja);
        }
        else if (deo == TipParceta.GlavaLevo)
        {
            UkljuciDete(17, boja);
        }
        else if (deo == TipParceta.GlavaGore)
        {
            UkljuciDete(18, boja);
        }
        else if (deo == TipParceta.GlavaDole)
        {
            UkljuciDete(19, boja);
        }
        else if (deo == TipParceta.GlavaPojedenoDesno)
        {
            UkljuciDete(20, boja);
        }
        else if (deo == TipParceta.GlavaPojedenoLevo)
        {
            UkljuciDete(21, boja);
        }
        else if (deo == TipParceta.GlavaPojedenoGore)
        {
            UkljuciDete(22, boja);
        }
        else if (deo == TipParceta.GlavaPojedenoDole)
        {
            UkljuciDete(23, boja);
        }
        else if (deo == TipParceta.RepDesno)
        {
            UkljuciDete(24, boja);
        }
        else if (deo == TipParceta.RepLevo)
        {
            UkljuciDete(25, boja);
        }
        else if (deo == TipParceta.RepGore)
        {
            UkljuciDete(26, boja);
        }
        else if (deo == TipParceta.RepDole)
        {
            UkljuciDete(27, boja);
        }
        else if (deo == TipParceta.Hrana)
        {
            UkljuciDete(28, boja);
        }
        else if (deo == TipParceta.HranaSpec1Levo)
        {
            UkljuciDete(29, boja);
        }
        else if (deo == TipParceta.HranaSpec1Desno)
        {
            UkljuciDete(30, boja);
        }
        else if (deo == TipParceta.HranaSpec2Levo)
        {
            // HranaSpec2Levo maps to child 31, the one child UkljuciDete leaves untinted.
            UkljuciDete(31, boja);
        }
        else if (deo == TipParceta.HranaSpec2Desno)
        {
            UkljuciDete(32, boja);
        }
        else if (deo == TipParceta.HranaSpec3Levo)
        {
            UkljuciDete(33, boja);
        }
        else if (deo == TipParceta.HranaSpec3Desno)
        {
            UkljuciDete(34, boja);
        }
        else if (deo == TipParceta.HranaSpec4Levo)
        {
            UkljuciDete(35, boja);
        }
        else if (deo == TipParceta.HranaSpec4Desno)
        {
            UkljuciDete(36, boja);
        }
        else if (deo == TipParceta.HranaSpec5Levo)
        {
            UkljuciDete(37, boja);
        }
        else if (deo == TipParceta.HranaSpec5Desno)
        {
            UkljuciDete(38, boja);
        }
        else if (deo == TipParceta.PraznoPolje)
        {
            // An empty tile turns the active child off; boja is ignored here.
            IskljuciSve();
        }

    }
}
