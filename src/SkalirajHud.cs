/*
 * Pins HUD groups to the left and right screen edges in world space and scales them by the
 * screen's aspect ratio. The layout is applied once in Start and again at several later moments by
 * the Podesi coroutine.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;

[System.Serializable]
public class SkalirajHud : MonoBehaviour
{
    #region public Fields
    public GameObject PauzaSkale;
    public GameObject PointsSkale;
    public GameObject CoinsSkale;
    public Camera GlavnaKamera;

    public GameObject ZalepiLevoCoins;
    public GameObject ZalepiLevoScore;
    public GameObject ZalepiDesno;
    #endregion
#region private Fields
    private float xPozDesno;
    private float xPozLevo;
    private float pocPozY;
    #endregion

    #region KalibracijaHudEkrana

    void PodesiHudEkran()
    {
        // World x of the right screen edge as seen by GlavnaKamera; only x changes, while y and z
        // are kept.
        xPozDesno = this.GlavnaKamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        ZalepiDesno.transform.position = new Vector3(xPozDesno, ZalepiDesno.transform.position.y, ZalepiDesno.transform.position.z);

        xPozLevo = this.GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        ZalepiLevoCoins.transform.position = new Vector3(xPozLevo, ZalepiLevoCoins.transform.position.y, ZalepiLevoCoins.transform.position.z);
        ZalepiLevoScore.transform.position = new Vector3(xPozLevo, ZalepiLevoScore.transform.position.y, ZalepiLevoScore.transform.position.z);

        float aspekt = (float)Screen.width / (float)Screen.height;
        // Example: a 750 by 1334 portrait screen gives an aspect of about 0.562 and a scale of
        // about 0.75; a 4:3 landscape screen gives about 1.78.
        float skaliranjeAspekta = aspekt * (4.0f / 3.0f);

        PauzaSkale.transform.localScale = new Vector3(skaliranjeAspekta, skaliranjeAspekta, 1);
        ZalepiLevoCoins.transform.localScale = new Vector3(skaliranjeAspekta, skaliranjeAspekta, 1);
        ZalepiLevoScore.transform.localScale = new Vector3(skaliranjeAspekta, skaliranjeAspekta, 1);
    }

    #endregion
    #region ActiveFunction
    /// <summary>
    /// Reapplies the layout 0.1, 0.2, 0.3, 0.8 and 1.8 seconds after Start, so changes to screen
    /// size or camera within that window are picked up.
    /// </summary>
    IEnumerator Podesi()
    {
        yield return new WaitForSeconds(0.1f);
        PodesiHudEkran();
        yield return new WaitForSeconds(0.1f);
        PodesiHudEkran();
        yield return new WaitForSeconds(0.1f);
        PodesiHudEkran();
        yield return new WaitForSeconds(0.5f);
        PodesiHudEkran();
        yield return new WaitForSeconds(1.0f);
        PodesiHudEkran();

    }

    void Start()
    {
        PodesiHudEkran();
        StartCoroutine("Podesi");
    }
    #endregion
}
