/*
 * Runs the revive prompt shown when a mini-game run ends. Each mouse press is raycast through
 * HudCamera and animates the button it hits. A release counts as a click only when it hits the
 * same object as the press. No ends the run through kontrola.PoginuoSigurnoSmash, and Yes asks the
 * Komunikacija object to play a video.
 */
using UnityEngine;

using System;


public class ReviveEkranSmash : MonoBehaviour {

	public Camera HudCamera;
	public glavnaKontrola kontrola;

	/// <summary>
	/// Name of the object hit by the last press. A release on another object cancels the click, and
	/// an empty name means nothing was hit.
	/// </summary>
	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;
	
	void OnEnable(){
	}
	void OnDisable(){
	}

	void Update () {

		// When Konstante.Chartboost is set, Escape only dismisses that ad; otherwise it ends the
		// run, just like the No button.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				kontrola.PoginuoSigurnoSmash();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera( Input.mousePosition);
			if(rez2dKamera.Contains("Dugme")){
				AnimacijaDugmeta(rez2dKamera,0);
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			string tmp = RaycastFunct2DCamera( Input.mousePosition);
			
			if(rez2dKamera.Contains("Dugme")){
				AnimacijaDugmeta(rez2dKamera,1);
			}
			if(rez2dKamera == tmp)
			{
				KlikNa2DObjekat(tmp);
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "NoDugme" ){
			kontrola.PoginuoSigurnoSmash();
		}else if(imeObjekta == "YesDugme"){
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");
			}
		}
	}
	
	// ANIMACIJA DUGMETA
	private void AnimacijaDugmeta(string arg,int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}else{
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}
	
	/// <summary>
	/// Same lookup as the controller's, but cast through HudCamera so the overlay buttons can be
	/// hit; it returns an empty string on a miss.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{	
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
