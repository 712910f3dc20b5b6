/*
 * Drives the intro scene by timers: kojaAnimacijaIntro starts at 0, the intro sound plays after
 * 0.5 s, and the coroutines then switch the parameter between 1 and 2 with no end. Input is
 * ignored until the 12 s timer; after that a mouse release, or Escape while Konstante.Chartboost
 * is false, sets the next-scene static and loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class IntroScena : MonoBehaviour {

	public Camera HudCamera;
	public Animator animatorIntro;
	public AnimationClip dolazakAnim;
	public AnimationClip introLoopAnim;
	public AnimationClip introExtendedAnim;
	string rez2dKamera;

	//trikovi da se nesto ne pusti pre desavanja nekog vremenskog dogadjaja
	bool dozvoliKlik;

	public AudioSource introZvuk;
	public AudioSource maseRukama;

	// Use this for initialization

	
	void Start () 
	{
		animatorIntro.SetInteger("kojaAnimacijaIntro",0);
		Invoke("PustiZvuk",0.5f);
		// Waits half the arrival clip, so a 4 s clip switches to state 1 at 2 s.
		StartCoroutine("PustiAnimaciju",dolazakAnim.length/2);
		Invoke("PustiZvukMase",12);

	}

	void PustiZvuk()
	{
		introZvuk.Play();
	}

	void PustiZvukMase()
	{
		// dozvoliKlik becomes true only here, so earlier input in Update does nothing.
		dozvoliKlik = true;
		maseRukama.Play();
	}


	IEnumerator PustiAnimaciju(float time)
	{
		Debug.Log("Pusti Idle Za : " + time);
		yield return new WaitForSeconds(time);
		PustiIdle();
	}

	void PustiIdle()
	{
		Debug.Log("Pustam Idle");
		animatorIntro.SetInteger("kojaAnimacijaIntro",1);
		StartCoroutine("ExtenedIdle");
	}

	void PustiExtenedIdle()
	{
		animatorIntro.SetInteger("kojaAnimacijaIntro",2);
		// Closes the cycle: after half the extended clip PustiIdle runs again and restarts the 3 s
		// wait.
		StartCoroutine("PustiAnimaciju",introExtendedAnim.length/2);
		maseRukama.Play();
	}

	IEnumerator ExtenedIdle()
	{
		yield return new WaitForSeconds(3);
		PustiExtenedIdle();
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
			}
			else
			{
				if(dozvoliKlik)
				{
					MedjuScenaLoader.sceneForLoadMedjuscena = 2;
					Application.LoadLevel(1);
				}
			}
		}


		if(Input.GetMouseButtonDown(0))
		{
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(dozvoliKlik)
			{
				MedjuScenaLoader.sceneForLoadMedjuscena = 2;
				Application.LoadLevel(1);

			}
		}

	}

	void KlikNa2DObjekat(string imeObjekta)
	{
			if(imeObjekta == "xDugmeQuitDijalog")
			{
		
			}
			
	}

	
	/// <summary>
	/// Returns the name of the first collider within 30 units, or string.Empty if nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitLoop;
		Ray rayLoop = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (rayLoop, out hitLoop, 30.0f)) {
			
			return hitLoop.transform.name;
		}
		return string.Empty;
	}

}
