/*
 * On start, spreads the column transforms evenly in world x across the HUD camera's view, keeping
 * each column's y and z.
 */
using UnityEngine;

public class PodesiPozicijeHrane : MonoBehaviour {

    public Camera HUDCamera;

    public Transform[] kolone;

	// Use this for initialization
	void Start ()
    {
        // The left edge is inset 4 world units and the right edge 1.5 units, from the screen's
        // bottom-left and bottom-right corners.
        float levaStrana = HUDCamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x +4f;
        float desnaStrana = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x-1.5f;

        // Dividing by 3 fits four columns from edge to edge; a span of 12 puts them at L, L+4, L+8
        // and L+12. A fifth column would land past the right edge.
        float razlika = (desnaStrana - levaStrana) / 3f;

        for (int i = 0; i < kolone.Length; i++)
        {
            kolone[i].position = new Vector3(levaStrana+(razlika*i), kolone[i].position.y, kolone[i].position.z);
        }
	}
}
