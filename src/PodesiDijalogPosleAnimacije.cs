/*
 * After an animation, gives the dialog its final size: width 4.1 and height 0, through
 * PodesavanjeDijaloga2.PodesiEkranPosleAnimacije.
 */
using UnityEngine;

public class PodesiDijalogPosleAnimacije : MonoBehaviour {

    public GameObject glavniEkran;
    public GameObject podesiEkran;

    public void OtvoriSledeciEkran()
    {
        podesiEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(4.1f, 0f);
    }

    



}
