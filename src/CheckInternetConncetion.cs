/*
 * Hides its own game object when a button named xDugme or OKDugme is tapped, after calling
 * kojiZvuk.PustiZvuk(0) for any tap. Update raycasts the mouse position through HudCamera on press
 * and again on release. The press sets the Animator bool dugmePritisnuto on the hit object and the
 * release clears it. KlikNa2DObjekat runs only when both raycasts return the same name.
 */
using UnityEngine;

public class CheckInternetConncetion : MonoBehaviour {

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
			// Dragging off a button before release cancels the click, but the pressed state is
			// still cleared below.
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
		return string.Empty;
		
	}









}
