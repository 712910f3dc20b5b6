/*
 * Lets the player move, scale and rotate an avatar with touch while this component is enabled.
 * OnEnable resets the avatar's transforms to the Konstante defaults, hides a level graphic and
 * sets the animator's BrojAnimacije value to 30. Update raycasts each new first touch, and only a
 * touch on an object whose name contains "Kol" starts a gesture. One finger drags AvatarPos. A
 * second finger also scales AvatarDeteSkale and rotates AvatarDeteRot on its x axis, measured
 * against snapshots taken when that finger landed.
 */
using UnityEngine;

public class KontrolaModelaSlikanje : MonoBehaviour {
	public Camera mainCam;
	private string rez;
	/// <summary>
	/// Gesture mode flags. Update sets them from touch-began events and resets them each frame from
	/// the touch count.
	/// </summary>
	bool JedanDole = false, DvaDole = false;
	private float PocetniScale=2;

	public Transform AvatarPos, AvatarDeteSkale, AvatarDeteRot;

	/// <summary>
	/// World points where the first and second fingers went down, used as anchors for the drag
	/// offset and the pinch angle.
	/// </summary>
	Vector3 PozicijaPrviTouch = Vector3.zero, PozicijaDrugiTouch = Vector3.zero;
	Vector3 PocetnaPozicijaAvatara;
	float PocetnoRastojanje = 0;
	float pocetnaDuzina = 0, pocetnaVisina = 0, PocetnaRotacija = 0, PocetniUgao=0;
	/// <summary>
	/// Depth passed as z to every ScreenToWorldPoint call, so all touches map onto one plane and
	/// their differences stay comparable.
	/// </summary>
	private float daljinaPoZosi = 1.41f;
	/// <summary>
	/// Set only when the first touch began on a "Kol" object, so a touch that starts elsewhere
	/// never drags the avatar.
	/// </summary>
	private bool poceoPomeranje = false;
	public Animator avatarAnimator;
	public GameObject levelLevoGrafika;
	public KontrolaAnimacija kontrolaAnimacija;
	// Use this for initialization
	void Start () {
		pocetnaPozAvatara = AvatarPos.localPosition;
		PocetnaRotacija = AvatarDeteRot.rotation.eulerAngles.x;
	}
	void OnEnable(){
		AvatarPos.localPosition = Konstante.PozAvataraDnevnaSoba;
		AvatarDeteSkale.localScale = Konstante.ScaleAvataraDefault;
		AvatarDeteRot.eulerAngles = Konstante.RotAvataraDefault;
		levelLevoGrafika.SetActive (false);
		kontrolaAnimacija.ZaustaviCekanje (1);
		kontrolaAnimacija.UgasiSlushanje ();
		avatarAnimator.SetInteger ("BrojAnimacije", 30);
	}
	void OnDisable(){
		avatarAnimator.enabled= true;
		levelLevoGrafika.SetActive (true);
	}
	/// <summary>
	/// Disabling the whole Animator holds the current pose until OtkociModel or OnDisable turns it
	/// back on.
	/// </summary>
	public void ZakociModel(){
		avatarAnimator.enabled = false;
		Debug.Log ("zakoci animaciju");
	}
	public void OtkociModel(){
		avatarAnimator.enabled = true;
		avatarAnimator.SetInteger ("BrojAnimacije", 30);
		Debug.Log ("otkoci animaciju");
	}
	public void ResetujModel(){
		Debug.Log ("vrati pocetnu poziciju i scale modela");
		AvatarPos.localPosition = Konstante.PozAvataraDnevnaSoba;
		AvatarDeteSkale.localScale = Konstante.ScaleAvataraDefault;
		AvatarDeteRot.eulerAngles  = Konstante.RotAvataraDefault;
	}
	private Vector3 pocetnaPozAvatara;
	private bool test=false;
	// Update is called once per frame
	void Update () {
		// Only touches that begin this frame and are not flagged as a button press by
		// SlikanjeSaKameru.klinkuoNaDugme are handled. Index 1 reuses rez from index 0, so the
		// pinch starts only if the first finger hit the model.
		for (int i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch (i).phase == TouchPhase.Began && !SlikanjeSaKameru.klinkuoNaDugme) {
				if (i == 0) {
					rez = RaycastFunct (Input.mousePosition);
					if (rez.Contains ("Kol")) {
						Debug.Log ("PrviDole");
						PozicijaPrviTouch =  mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,daljinaPoZosi));
						Debug.Log ("poztouch: " + PozicijaPrviTouch);
						PocetnaPozicijaAvatara = AvatarPos.position;
						Debug.Log ("poz: " + AvatarPos.position);
						PocetniScale = AvatarDeteSkale.localScale.x;
						JedanDole = true;
						poceoPomeranje = true;
					}
				} else if (i == 1) {
					if (rez.Contains ("Kol")) {
						Debug.Log ("DrugiDole");
						PozicijaDrugiTouch =  mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,daljinaPoZosi));
						pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
						pocetnaVisina = PozicijaDrugiTouch.y- PozicijaPrviTouch.y;
						// Direction of the line between the fingers in degrees: the second finger
						// to the right of the first gives 0, directly above gives 90.
						PocetniUgao =                     Mathf.Atan2(pocetnaVisina, pocetnaDuzina) * 180 / Mathf.PI;
						PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);

						// Snapshot of the scale and x rotation, so the pinch is applied relative
						// to the state when the second finger landed.
						PocetniScale = AvatarDeteSkale.localScale.x;
						PocetnaRotacija = AvatarDeteRot.rotation.eulerAngles.x;
						JedanDole = false;
						DvaDole = true;
					}
				}
			}
		}

		// With no touches, all modes and the raycast result are cleared, so the next gesture must
		// hit the model again.
		if (Input.touchCount == 0) {
			PocetniScale = AvatarDeteSkale.localScale.x;
			JedanDole = false;
			DvaDole = false;
			poceoPomeranje = false;
			rez =string.Empty;
		} else if (Input.touchCount == 1) {
			JedanDole = true;
			DvaDole = false;
		}
		if (JedanDole && poceoPomeranje && !SlikanjeSaKameru.klinkuoNaDugme) {
			// New position is the start position plus how far the first finger has moved in world
			// space, e.g. 0.1 units right moves the avatar 0.1 right.
			AvatarPos.position = PocetnaPozicijaAvatara +
				(mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,daljinaPoZosi)) - PozicijaPrviTouch);
		} else if (DvaDole && !SlikanjeSaKameru.klinkuoNaDugme) {
			float newRastojanje = Vector3.Distance(mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,daljinaPoZosi))
				, mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,daljinaPoZosi)));
			// Scale follows the ratio of finger distances. Start scale 1 with distance 0.2 growing
			// to 0.4 gives 2, while growing to 0.6 gives 3, which the clamp cuts to 2.5.
			float tmp = newRastojanje * PocetniScale / PocetnoRastojanje;
			tmp = Mathf.Clamp (tmp, 0.6f, 2.5f);
			AvatarDeteSkale.localScale = new Vector3 (tmp, tmp, tmp);
			Vector3 pozTouch = mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,daljinaPoZosi));
			Vector3 pozTouch2 = mainCam.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,daljinaPoZosi));
			AvatarPos.position = PocetnaPozicijaAvatara +
				(pozTouch - PozicijaPrviTouch);

			float duzina = pozTouch2.x - pozTouch.x;
			float visina = pozTouch2.y - pozTouch.y;
			float ugao = Mathf.Atan2(visina, duzina) * 180 / Mathf.PI;
			// Adds the change in finger angle to the starting x rotation. If the second finger
			// goes from right of the first (0) to above it (90), x rotation grows by 90 degrees,
			// while y and z are kept.
			AvatarDeteRot.rotation = Quaternion.Euler (PocetnaRotacija + (ugao - PocetniUgao), AvatarDeteRot.rotation.eulerAngles.y, AvatarDeteRot.rotation.eulerAngles.z);
		}
	}
	/// <summary>
	/// Casts a ray from the screen point through mainCam up to 30 units and returns the name of the
	/// hit transform, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		Vector3 pos = tach;
		RaycastHit hit;
		Ray ray = mainCam.ScreenPointToRay (pos+(Vector3.forward*14.71f));
		if (Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
