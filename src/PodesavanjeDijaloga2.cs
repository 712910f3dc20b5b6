/*
 * Moves and stretches nine frame pieces and a title transform to fit a height visina and a width
 * sirina. Top pieces go to y = +visina, bottom pieces to y = -visina, left pieces to x = -sirina
 * and right pieces to x = +sirina, while the middle pieces are scaled to fill the gaps. With
 * ExecuteInEditMode, Update also runs in the editor; it applies height alone or width alone,
 * depending on which single flag is set. PodesiEkranPosleAnimacije applies both at once, and
 * ResetujDijalog collapses everything back to the origin. VratiSirinu and vratiVisinu read the
 * sizes back from the current scales by undoing the same factors.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PodesavanjeDijaloga2 : MonoBehaviour
{
    public Transform goreLevo;
    public Transform goreDesno;
    public Transform goreSredina;

    public Transform doleLevo;
    public Transform doleDesno;
    public Transform doleSredina;

    public Transform sredinaCentar;
    public Transform sredinaLevo;
    public Transform sredinaDesno;

    public Transform naslovText;

    public bool podesiVisinu;
    public bool podesiSirinu;

    public float visina;
    public float sirina;
    
    /// <summary>
    /// Multiplier from visina to the y scale of the three middle-row pieces; visina 2 gives a y
    /// scale of 26.82502, and vratiVisinu divides by it to get 2 back.
    /// </summary>
    private float faktor = 13.41251f;

    public bool podesenDijalog;

    /// <summary>
    /// Reset scale for the top and bottom middle pieces: x is 0, so they have no width until a
    /// width is applied.
    /// </summary>
    private Vector3 sredinaResetVektor = new Vector3(0f, 1f, 1f);
    /// <summary>
    /// Reset scale for the left and right middle-row pieces: y is 0, so they have no height until a
    /// height is applied.
    /// </summary>
    private Vector3 sredinaResetVektor1 = new Vector3(1f, 0f, 1f);
    

    // Update is called once per frame
    void Update()
    {
        // Applies height only when exactly this flag is set; with both flags or neither set,
        // Update changes nothing. Each position's z is forced to 0.
        if (podesiVisinu == true && podesiSirinu == false)
        {
            goreLevo.localPosition = new Vector3(goreLevo.localPosition.x, visina, 0f);
            goreDesno.localPosition = new Vector3(goreDesno.localPosition.x, visina, 0f);
            goreSredina.localPosition = new Vector3(goreSredina.localPosition.x, visina, 0f);

            // Bottom pieces mirror the top ones about the local origin: visina 2 puts the top row
            // at y = 2 and the bottom row at y = -2.
            doleLevo.localPosition = new Vector3(doleLevo.localPosition.x, -visina, 0f);
            doleDesno.localPosition = new Vector3(doleDesno.localPosition.x, -visina, 0f);
            doleSredina.localPosition = new Vector3(doleSredina.localPosition.x, -visina, 0f);

            naslovText.localPosition = new Vector3(naslovText.localPosition.x, visina, 0f);

            sredinaLevo.localScale = new Vector3(sredinaLevo.localScale.x, visina*faktor, 1f);
            sredinaDesno.localScale = new Vector3(sredinaDesno.localScale.x, visina * faktor, 1f);
            sredinaCentar.localScale = new Vector3(sredinaCentar.localScale.x, visina * faktor, 1f);

        }
        else if (podesiVisinu == false && podesiSirinu == true)
        {
            // Applies width: the left column goes to -sirina and the right column to +sirina, and
            // each keeps its current y.
            goreLevo.localPosition = new Vector3(-sirina, goreLevo.localPosition.y, 0f);
            doleLevo.localPosition = new Vector3(-sirina, doleLevo.localPosition.y, 0f);
            sredinaLevo.localPosition = new Vector3(-sirina, sredinaLevo.localPosition.y, 0f);

            goreDesno.localPosition = new Vector3(sirina, goreDesno.localPosition.y, 0f);
            doleDesno.localPosition = new Vector3(sirina, doleDesno.localPosition.y, 0f);
            sredinaDesno.localPosition = new Vector3(sirina, sredinaDesno.localPosition.y, 0f);

            // The middle column's width scale grows by 0.251 per unit of sirina; sirina 4.1 gives
            // an x scale of 1.0291. VratiSirinu divides by the same number.
            float mojS = 0.251f * sirina;

            goreSredina.localScale = new Vector3(mojS, goreSredina.localScale.y, 1f);
            doleSredina.localScale = new Vector3(mojS, doleSredina.localScale.y, 1f);
            sredinaCentar.localScale = new Vector3(mojS, sredinaCentar.localScale.y, 1f);
        }
    }

    /// <summary>
    /// Clears both flags first, so the editor-time Update applies nothing on later frames and the
    /// sizes stored here stay in place. It then applies the height and width steps from Update in
    /// turn.
    /// </summary>
    public void PodesiEkranPosleAnimacije(float sir, float vis)
    {
        podesiVisinu = false;
        podesiSirinu = false;
        sirina = sir;
        visina = vis;


        goreLevo.localPosition = new Vector3(goreLevo.localPosition.x, visina, 0f);
        goreDesno.localPosition = new Vector3(goreDesno.localPosition.x, visina, 0f);
        goreSredina.localPosition = new Vector3(goreSredina.localPosition.x, visina, 0f);

        doleLevo.localPosition = new Vector3(doleLevo.localPosition.x, -visina, 0f);
        doleDesno.localPosition = new Vector3(doleDesno.localPosition.x, -visina, 0f);
        doleSredina.localPosition = new Vector3(doleSredina.localPosition.x, -visina, 0f);

        naslovText.localPosition = new Vector3(naslovText.localPosition.x, visina, 0f);

        sredinaLevo.localScale = new Vector3(sredinaLevo.localScale.x, visina * faktor, 1f);
        sredinaDesno.localScale = new Vector3(sredinaDesno.localScale.x, visina * faktor, 1f);
        sredinaCentar.localScale = new Vector3(sredinaCentar.localScale.x, visina * faktor, 1f);




        goreLevo.localPosition = new Vector3(-sirina, goreLevo.localPosition.y, 0f);
        doleLevo.localPosition = new Vector3(-sirina, doleLevo.localPosition.y, 0f);
        sredinaLevo.localPosition = new Vector3(-sirina, sredinaLevo.localPosition.y, 0f);

        goreDesno.localPosition = new Vector3(sirina, goreDesno.localPosition.y, 0f);
        doleDesno.localPosition = new Vector3(sirina, doleDesno.localPosition.y, 0f);
        sredinaDesno.localPosition = new Vector3(sirina, sredinaDesno.localPosition.y, 0f);

        float mojS = 0.251f * sirina;

        goreSredina.localScale = new Vector3(mojS, goreSredina.localScale.y, 1f);
        doleSredina.localScale = new Vector3(mojS, doleSredina.localScale.y, 1f);
        sredinaCentar.localScale = new Vector3(mojS, sredinaCentar.localScale.y, 1f);


        // Sets the root's own scale to 1 on every axis, undoing any scale left on it.
        transform.localScale = Vector3.one;
    }




    /// <summary>
    /// Within this class, the flag is only ever cleared, by ResetujDijalog.
    /// </summary>
    public bool DaLiJePodesenDijalog()
    {
        return podesenDijalog;
    }
    public void ResetujDijalog()
    {
        goreSredina.localPosition = Vector3.zero;
        goreSredina.localScale = sredinaResetVektor;
        goreDesno.localPosition = Vector3.zero;
        goreDesno.localScale = Vector3.one;
        goreLevo.localPosition = Vector3.zero;
        goreLevo.localScale = Vector3.one;

        sredinaCentar.localPosition = Vector3.zero;
        // A zero scale on every axis hides the centre piece completely.
        sredinaCentar.localScale = Vector3.zero;
        sredinaLevo.localPosition = Vector3.zero;
        sredinaLevo.localScale = sredinaResetVektor1;
        sredinaDesno.localPosition = Vector3.zero;
        sredinaDesno.localScale = sredinaResetVektor1;

        doleSredina.localPosition = Vector3.zero;
        doleSredina.localScale = sredinaResetVektor;
        doleLevo.localPosition = Vector3.zero;
        doleLevo.localScale = Vector3.one;
        doleDesno.localPosition = Vector3.zero;
        doleDesno.localScale = Vector3.one;

        naslovText.localPosition = Vector3.zero;
        naslovText.localScale = Vector3.one;
        podesenDijalog = false;
    }

    public float VratiSirinu()
    {
        // Undoes the 0.251 width factor using goreSredina's x scale. After ResetujDijalog that
        // scale is 0, so this returns 0.
        float a = goreSredina.localScale.x / 0.251f;
        return a;
    }
    public float vratiVisinu()
    {
        // Inverse of the faktor scaling applied to sredinaLevo's y scale; vratiVisinu1 returns
        // the stored value directly.
        float a = sredinaLevo.localScale.y / faktor;
        return a;
    }

    /// <summary>
    /// This can differ from vratiVisinu: after ResetujDijalog, sredinaLevo's y scale is 0, but
    /// visina keeps its old value.
    /// </summary>
    public float vratiVisinu1()
    {
        return visina;
    }

}
