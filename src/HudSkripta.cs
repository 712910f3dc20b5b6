/*
 * Handles the pause button on the HUD. A press stores the name of the object under the pointer and
 * shows its pressed state, and the release raycasts again. Only when press and release hit the
 * same object, that object is PauzaDugme and Pudla.Mrtav is false, does it play the click and send
 * Pauziraj to kobeGlavni, which must have a receiver.
 */
using UnityEngine;

public class HudSkripta : MonoBehaviour {

	private string rez;
	public AudioSource dugme;
	string pom = string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown (0)) {
			
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez!=string.Empty)
			{
				AnimacijaDugmeta(rez,0);
			}
			
		}
		else if (Input.GetMouseButtonUp (0)) {

			if(rez!=string.Empty)
			{
				string rezUp=RaycastFunct(Input.mousePosition);
				Debug.Log(rezUp);
				if(rez==rezUp)
				{
					if(rezUp=="PauzaDugme" && !Pudla.Mrtav)
					{
						dugme.Play();
						GameObject.Find("kobeGlavni").SendMessage("Pauziraj",SendMessageOptions.RequireReceiver);
					}
				}
			}
			// Runs on every release and clears the pressed state of the name stored at the last
			// press that hit something.
			AnimacijaDugmeta(rez,1);
		}
	}
	
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		
		Ray ray = Camera.main.ScreenPointToRay(tach + 4.71f * Vector3.forward);
		
		if(Physics.Raycast(ray,out hit, 30f))
		{
			
			return (hit.transform.name);
		}
		
		return string.Empty;
	}
	
	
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
}
