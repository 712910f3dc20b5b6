/*
 * Handles the how-to-play screen. Each frame it reacts to Escape and turns matching press/release
 * raycasts on the HUD camera into clicks. A click either returns to settings or starts the
 * tutorial.
 */
using UnityEngine;

public class HowToEkran : MonoBehaviour
{
	#region Delklaracije
    public Camera HudCamera;
	string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	#endregion
		
    void Start()
    {
    }
	
    void Update()
    {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");	
				}
			}else{
				// Escape returns to settings only while no object named "2ToTiredDialog" exists in
				// the scene.
				if(GameObject.Find("2ToTiredDialog") == null){
					kontrolaProtoka.UpaliSettings();
				}
			}
		}
		
		if ( Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);      
			AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if ( Input.GetMouseButtonUp(0))
        {
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			// A click fires only when press and release hit objects with the same name.
			if (rez2dKamera == rez2)
			{
				KlikNa2DObjekat(rez2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
        }
		
    }
	
	
	void KlikNa2DObjekat(string imeObjekta)
    {
        if ( imeObjekta == "xDugmeHowToPlay" )
		{
        	kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}else if(imeObjekta == "TutorijalDugme")
		{
			kojiZvuk.PustiZvuk(0);
			Konstante.moguNotifikacije = false;
			Application.LoadLevel(Konstante.indexScenaTutorial);
		}
	}
	
	
	#region Animacije Dugmadi
	string pom = "";
	/// <summary>
	/// Release clears the pressed state on the object stored at press time, not on the one under
	/// the pointer.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;		
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
		}else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	#endregion  
	
	private string RaycastFunct2DCamera(Vector3 tach)
    {
		RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
        if( Physics.Raycast( ray, out hit, 30))
        {
            return hit.transform.name;
        }
		return "";
    }
}
