/*
 * Hides its own game object when a button named xDugme or OKDugme is tapped, and every tap first
 * calls kojiZvuk.PustiZvuk(0). Mouse press and release each raycast through HudCamera against 3D
 * colliders up to 30 units away. KlikNa2DObjekat runs only when both raycasts hit the same object
 * name.
 */
using UnityEngine;

public class ErrorSavingGame : MonoBehaviour {



	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	private string pom = string.Empty;



	void Start () {
	
	}
	

	void Update () {

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			
			string temp = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == temp) {
			
				KlikNa2DObjekat (temp);
			
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}

	}



	//Event kad se klikne na bilo koji GUI element koji je u Hud Cameri
	void KlikNa2DObjekat(string imeObjekta) {

		//PustiZvuk KlikDugmeta(0)
		kojiZvuk.PustiZvuk(0);


		if (imeObjekta == "xDugme") {
		
			gameObject.SetActive(false);
		}
		else if (imeObjekta == "OKDugme") {

			gameObject.SetActive(false);
			
		}



	
	}







	//Animacija dugeta
	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			// The name is kept in pom so that the release clears dugmePritisnuto on the object
			// that was pressed, even if the pointer ended elsewhere.
			pom = arg;
			if (GameObject.Find(pom) != null) {
				if (GameObject.Find(pom).GetComponent<Animator>() != null) {
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		
		} else {
			if (GameObject.Find(pom) != null) {
				if (GameObject.Find(pom).GetComponent<Animator>() != null) {
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
		
	}





	
	//VRACA IME 2D OBJEKTA KOJI JE TRAKNOT RAYCAST-om POGODJEN
	string RaycastFunct2DCamera(Vector3 tach) {
		
		
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray,out hit, 30f)) {
			
			
			return hit.transform.name;
		}
		// A miss returns an empty name; a press and release that both miss still call
		// KlikNa2DObjekat, which plays the tap sound but matches no button.
		return string.Empty;
		
	}











}
