/*
 * Moves the object once, right after spawning, along a quadratic Bezier arc from its start to a
 * slightly randomised point near x 100, y -3.9, then parks it there. Setuj_Bezijera fixes the
 * start, end and control points and picks a speed factor from the clone's name. Update then
 * advances the curve parameter each frame until the object is close enough to the target or drops
 * below y -4.02.
 */
using System;
using UnityEngine;

public class PadajPotion : MonoBehaviour {
	private float BezierTime = 0f;
	private float ControllX = 0f;
	private float ControllY = 0f;
	private float CurveX = 0f;
	private float CurveY = 0f;
	private float StartX = 0f;
	private float StartY = 0f;
	private float EndX = 0.0f;
	private float EndY = 0.0f;

	private Vector3 Pocetna;

	private float zPozicija = 0f;
	private float zoffset;

	private bool skace = false;

	private Transform tTrans;

	private Vector3 krajnja_pozicija;

	private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

	void Start()
	{
		tTrans = transform;
		Pocetna = transform.position;
		// Target x is 100 plus or minus 1, and target y lies between -3.94 and -3.85, just above
		// the -4.02 cut-off checked in Update.
		krajnja_pozicija = new Vector3 (100f + UnityEngine.Random.Range(-1f, 1f), - 4f + UnityEngine.Random.Range(0.06f, 0.15f),0);
		Debug.Log ("pocinje da skace na "+krajnja_pozicija);
		Setuj_Bezijera ();
	}

	void Setuj_Bezijera(){
		BezierTime = 0f;
		StartX = 	tTrans.position.x;
		StartY = 	tTrans.position.y;

		EndX = krajnja_pozicija.x;
		EndY = krajnja_pozicija.y;

		// Dividing by a negative factor places the control x between start and end, about 59 to 77
		// percent of the way: start 0, end 100 and factor -1.5 give 66.7.
		ControllX = StartX + ((StartX - EndX)/UnityEngine.Random.Range (-1.3f, -1.7f));
		// The control y sits above the start by two thirds of the drop, so the arc rises before it
		// falls: start 0 and end -4 give 2.67.
		ControllY = StartY + ((StartY - EndY)/1.5f);
		// Speed factor chosen by clone name; any other name keeps 1, giving a trip of about one
		// second, while Hrana3 at 2 takes about half a second.
		if (tTrans.name == "Hrana0(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
		} else if (tTrans.name == "Hrana1(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
		} else if (tTrans.name == "Hrana2(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
		} else if (tTrans.name == "Hrana3(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
		}
		skace = true;
	}
	
	void Update ()
	{
		if (skace) {
			BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;
			
			CurveX = ((1 - BezierTime) * (1 - BezierTime)) * StartX + (2 * BezierTime * (1 - BezierTime)) * ControllX + (BezierTime * BezierTime * EndX);
			CurveY = ((1 - BezierTime) * (1 - BezierTime)) * StartY + (2 * BezierTime * (1 - BezierTime)) * ControllY + (BezierTime * BezierTime * EndY);

			tTrans.position = new Vector3(CurveX + 0, CurveY + 0, zPozicija);
			// The jump ends when the object is within 0.15 of the target on both axes or falls
			// below y -4.02; the position is then snapped exactly onto the target.
			if ((Mathf.Abs (transform.position.x - krajnja_pozicija.x) < 0.15f && Mathf.Abs (transform.position.y - krajnja_pozicija.y) < 0.15f) || transform.position.y < -4.02f) {
				Debug.Log ("zavrsio skok");
				skace = false;
				transform.position = krajnja_pozicija;
			}
		}
	}
}
