/*
 * Shows one speech bubble at a time from the bubbles array. Outside the tutorial, it first tells
 * the animation controller to block and stop listening.
 */
using UnityEngine;
using UnityEngine.Networking;

public class KontrolaBubbles : MonoBehaviour
{
    public GameObject[] bubbles;
    public KontrolaAnimacija animacije;

    public void UpaliBubble(int arg)
    {
        if (TutorijalGlavnaScena.tutorijalAktivan == false)
        {
            animacije.BlokirajSlusanjeZbogZvuka();
            animacije.UgasiSlushanje();
        }
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }

        // arg must be a valid bubbles index; the loop above leaves this bubble as the only active
        // one.
        bubbles[arg].SetActive(true);
    }

    public void UgasiSveBubbles()
    {
        for (int i = 0; i < bubbles.Length; i++)
        {
            bubbles[i].SetActive(false);
        }
    }


}
