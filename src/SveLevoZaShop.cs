/*
 * Moves the object to the camera's left screen edge plus arg, so an edge at -5 with arg 1.5 gives
 * x -3.5.
 */
using UnityEngine;

public class SveLevoZaShop : MonoBehaviour {


    public Camera GlavnaKamera;
    private float xPoz;

    public void ZalepiSveLevo(float arg)
    {
         xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + arg;
         transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }

}
