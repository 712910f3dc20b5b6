/*
 * On start, places the left and right frame pieces symmetrically about the centre and stretches
 * the middle piece along x by the screen's width-to-height ratio.
 */
using UnityEngine;

public class PodesiRam : MonoBehaviour {

    public Camera HudCamera;
    public Transform levaStranaRam;
    public Transform desnaStranaRam;
    public Transform sredinaRam;

    private float odnos;

	// Use this for initialization
	void Start ()
    {
        odnos = (float)Screen.width / (float)Screen.height;
        // At 16:9, lx is about -6.57, so the right piece sits at +6.57.
        float lx = -3.580651f * odnos - 0.20439802f;
        float dx = -lx;

        // At 16:9 the middle piece's x scale is about 11.0.
        float sx = 7.816377f * odnos - 2.8957818f;

        levaStranaRam.localPosition = new Vector3(lx,0f, 0f);
        desnaStranaRam.localPosition = new Vector3(dx, 0f, 0f);
        sredinaRam.localScale = new Vector3(sx, 1f, 1f);
    }

	
}
