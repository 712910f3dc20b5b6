/*
 * Drives the revive screen's input through raycasts from HudCamera. A press on an object whose
 * name contains Dugme shows its pressed state; on release that state clears, and if the release
 * hits the same name as the press, NoDugme settles the run through kontrola.PoginuoSigurno, while
 * YesDugme asks Komunikacija to play a video for minigames. Escape closes the Chartboost view when
 * Konstante.Chartboost is set, and otherwise ends the run the same way.
 */
using UnityEngine;

public class ReviveEkranWatchOut : MonoBehaviour {
	
	public Camera HudCamera;
	public KontrolaWatchOut kontrola;
	
	
	void OnEnable () {
		
	}
	
	void OnDisable () {
		
	}
	
	private string rez2dKamera=string.Empty;
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			
			if(Konstante.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else
			{
				kontrola.PoginuoSigurno();
			}
		}
		
		
		
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera.Contains("Dugme"))
			{
				
				AnimacijaDugmeta(rez2dKamera,0);
			}
			
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			
			string rez2drelease=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera.Contains("Dugme") )
			{
				
				AnimacijaDugmeta(rez2dKamera,1);
			}
			
			// Two misses give two empty strings, which match; KlikNa2DObjekat then gets an empty
			// name and does nothing.
			if(rez2dKamera==rez2drelease)
			{
				KlikNa2DObjekat(rez2drelease);
			}
		}
		
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta=="NoDugme")
		{
			
			kontrola.PoginuoSigurno();
			
		}else if(imeObjekta=="YesDugme")
		{
			
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");
			}
		}
	}
	
	string pom=string.Empty;
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{	
			
			pom=arg;
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
		}
		else
		{
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);		
			}
			
		}
		
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		
		// Casts from HudCamera, not the main camera, up to 30 units.
		Ray ray = HudCamera.ScreenPointToRay(tach + 4.71f * Vector3.forward);
		
		if(Physics.Raycast(ray,out hit, 30f))
		{
			return (hit.transform.name);
		}
		
		return string.Empty;
	}
	
	
}
