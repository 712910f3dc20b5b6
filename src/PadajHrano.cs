/*
 * Moves a spawned food item along a quadratic Bezier curve from its spawn point to a random spot
 * near x 100 to 102 and y -6.94 to -6.85. Start records the target and builds the curve. Update
 * advances the curve parameter at a speed chosen from the clone's name until the item lands.
 */
using UnityEngine;

public class PadajHrano : MonoBehaviour {

	float BezierTime;
	float ControllX;
	float ControllY;
	float CurveX;
	float CurveY;
	float StartX;
	float StartY;
	float EndX;
	float EndY;
	
	Vector3 Pocetna;
	float zPozicija;
	float zoffset;
	
	bool skace;
	Transform tTrans;


	Vector3 krajnja_pozicija;

	/// <summary>
	/// Multiplies the curve speed; at 2 a full run of the parameter from 0 to 1 takes about 0.5 s,
	/// and at 1 it takes 1 s.
	/// </summary>
	float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;
	void Start () {
	
		tTrans = transform;
		Pocetna = transform.position;

		krajnja_pozicija = new Vector3 (100 + Random.Range(0f,2f), -7 + Random.Range(0.06f,0.15f), 0);

		Setuj_Bezijera ();

		

	}
	void Setuj_Bezijera(){
		BezierTime = 0;
		StartX = tTrans.position.x;
		StartY = tTrans.position.y;
		
		EndX = krajnja_pozicija.x;
		EndY = krajnja_pozicija.y;

		
		// The divisor is negative, so the control point moves from the start toward the end; with
		// start x 0, end x 101 and divisor -1.5 it lies at x about 67.3.
		ControllX = StartX + (StartX - EndX) / Random.Range (-1.3f, -1.7f);
		// For an end below the start this raises the control point and makes an arc; with start y
		// 2 and end y -7 it lies at y 8.
		ControllY = StartY + (StartY - EndY) / 1.5f;

		// The names match clones spawned from the "HranaN" prefabs, so items 0 and 1 fly slowest
		// and items 6 and 7 fastest; any other name keeps 1.
		if (tTrans.name == "Hrana0(Clone)" || tTrans.name == "Hrana1(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
		} else if (tTrans.name == "Hrana2(Clone)" || tTrans.name == "Hrana3(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
		} else if (tTrans.name == "Hrana4(Clone)" || tTrans.name == "Hrana5(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
		} else if (tTrans.name == "Hrana6(Clone)" || tTrans.name == "Hrana7(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
		}
			
		
		skace = true;
	}
	
	void Update () {
		if(skace){
			BezierTime += (normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace) * Time.deltaTime;
		
			// The standard quadratic Bezier formula with weights (1-t)², 2t(1-t) and t².
			CurveX = (1-BezierTime) * (1-BezierTime) * StartX + 2*BezierTime*(1- BezierTime)*ControllX + BezierTime*BezierTime*EndX;
			CurveY = (1-BezierTime) * (1-BezierTime) * StartY + 2*BezierTime*(1- BezierTime)*ControllY + BezierTime*BezierTime*EndY;

			// z is held at zPozicija, so the depth the basket assigned is replaced while the item
			// moves.
			tTrans.position = new Vector3 (CurveX, CurveY, zPozicija);

			// Stops when the item is within 0.15 of the target on both axes or below y -10.02,
			// then snaps it exactly onto the target.
			if ((Mathf.Abs (transform.position.x - krajnja_pozicija.x) < 0.15f && Mathf.Abs (transform.position.y - krajnja_pozicija.y) < 0.15f) || transform.position.y < -10.02f ) {
				skace = false;
				transform.position = krajnja_pozicija;
			}
		}
	}
}
