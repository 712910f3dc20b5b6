/*
 * Runs a live camera screen. Enabling it picks a camera, shows a tutorial on the first visit and
 * starts StartCamera, which opens a WebCamTexture on the chosen device, waits for it to report its
 * size, then scales, rotates and mirrors SlikaPrava so the feed fills the view. Update turns taps
 * into actions by raycasting from HudCamera and comparing the collider name hit on press with the
 * one hit on release. Buttons switch cameras, capture through ScreenShotKontroler, freeze or reset
 * the model, or return to the previous room; disabling the object stops the feed.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class SlikanjeSaKameru : MonoBehaviour
{
 
	public GameObject Tutorijal;
	public GameObject TutorijalDeo1;
	public GameObject switchCameraDugme;
	public GameObject PauseDugme, UnpauseDugme;
	
	public Material Slika;
	public Camera HudCamera;	
	private bool KameraAktivna;
	
	private WebCamTexture TeksturaKamera;
	
	/// <summary>
	/// Index into WebCamTexture.devices; starts at 1 when two or more cameras exist and is toggled
	/// between 0 and 1 by the switch button.
	/// </summary>
	private int red_brojKamere;
	public string deviceName;
	
	public GameObject SlikaPrava;
	
	public GameObject stroka;
	
	/// <summary>
	/// Static flag, true from a press that hits any collider until the next release.
	/// </summary>
	public static bool klinkuoNaDugme=false;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaModelaSlikanje kontrolaModela;
	public ScreenShotKontroler slikajSkripta;
	
	Komunikacija kom;
	
	void OnEnable()
	{		
		if(GameObject.Find ("Komunikacija")!=null)
		   kom=GameObject.Find ("Komunikacija").GetComponent<Komunikacija>();

		if(stroka!=null)stroka.SetActive(false);
		
		PauseDugme.SetActive(true);
		UnpauseDugme.SetActive(false);
		
		WebCamDevice[] devices = WebCamTexture.devices;
		
		if(devices.Length<2){
			red_brojKamere=0;
		}else{
			red_brojKamere=1;	
		}	
		
		
		// Only the key's presence matters: the first enable stores it and shows the tutorial,
		// later enables hide it.
		if(!PlayerPrefs.HasKey("TutSlikanjeKamerom"))
		{
			PlayerPrefs.SetString("TutSlikanjeKamerom","sss");
			Tutorijal.SetActive(true);	
			TutorijalDeo1.SetActive(true);
		}else{
			Tutorijal.SetActive(false);	
			TutorijalDeo1.SetActive(false);
		}
			
		
		StartCoroutine(StartCamera());
	}
	
	void OnDisable()
	{			
		if(stroka!=null)stroka.SetActive(true);
		
		KameraAktivna=false;
		TeksturaKamera.Stop();	
	}
	
	/// <summary>
	/// rez holds the name hit on press for comparison on release; pom holds the name whose pressed
	/// animation was started, so the release resets that same object.
	/// </summary>
	string rez=string.Empty;
	string putanja=string.Empty;
	string pom=string.Empty;
	
	IEnumerator StartCamera() 
	{		
		Resources.UnloadUnusedAssets();
		
		yield return new WaitForSeconds(0.2f);	
			
		// The preview stays hidden until its scale is computed below.
		SlikaPrava.SetActive(false);
			
		
		WebCamDevice[] devices = WebCamTexture.devices;
		
		try{
		   if (WebCamTexture.devices!=null)
		   {
			   deviceName = devices[red_brojKamere].name;
		   }
		
		
		   if(devices.Length<2)
		   {
				switchCameraDugme.SetActive(false);	
		   }
		
		   TeksturaKamera = new WebCamTexture(devices[red_brojKamere].name, Screen.width, Screen.height);

			TeksturaKamera.Play();
			KameraAktivna=true;
			
			Slika.mainTexture = TeksturaKamera;
		}catch(System.Exception e){
			Debug.Log(e.ToString());
		}
			// Polls every two frames until the texture height reaches 50 pixels, so the aspect
			// maths below uses the stream's reported size.
			while (TeksturaKamera.height<50) {
				yield return null;
				yield return null;
			}

			// A 90 or 270 degree rotation means the stream is turned sideways, so width and height
			// swap roles when the scale is computed.
			bool rotiranaSlika=false;
			float odnosKamere;
			if(TeksturaKamera.videoRotationAngle==90 || TeksturaKamera.videoRotationAngle==270)
			{
				rotiranaSlika=true;
				odnosKamere=(float)TeksturaKamera.height/(float)TeksturaKamera.width;
			
			}
			else{
				rotiranaSlika=false;
				odnosKamere=(float)TeksturaKamera.height/(float)TeksturaKamera.width;
			}
		
		float odnosEkrana=(float)Screen.height/(float)Screen.width;
		
		Debug.Log(" odnosEkrana "+odnosEkrana);
		Debug.Log(" odnosKamere "+odnosKamere);
		Debug.Log(" width "+(float)TeksturaKamera.width);
		Debug.Log(" height "+(float)TeksturaKamera.height);
		float pomY;
		float pomX;
		
		// Base height is 2.34 units: if the screen is relatively taller than the camera, Y is
		// fixed and X follows the camera ratio, otherwise X is fixed from the screen ratio and Y
		// follows. Example: an unrotated 1280x720 stream on a 1080x1920 screen gives 1.78 >
		// 0.5625, so Y = 2.34 and X = 2.34 × 1280 / 720 = 4.16.
		if(odnosEkrana>odnosKamere)
			   {
				Debug.Log(" odnosEkrana>odnosKamere YFIX");
				pomY= 2.34f;
				if(!rotiranaSlika)
				{
					pomX=pomY * TeksturaKamera.width/TeksturaKamera.height;
					Debug.Log("Rotirana slika "+pomX);
				}else{
					pomX=pomY * TeksturaKamera.height/TeksturaKamera.width;
					Debug.Log("Nije Rotirana slika "+pomX);
				}
			
			}else{
						Debug.Log(" odnosEkrana<odnosKamere XFIX");
						 pomX=2.34f*Screen.width/Screen.height;
							
						if(!rotiranaSlika)
						{
							pomY=pomX*TeksturaKamera.height/TeksturaKamera.width;
							Debug.Log("Rotirana slika "+pomY);
						}else{
							pomY=pomX*TeksturaKamera.width/TeksturaKamera.height;
							Debug.Log("NIJE Rotirana slika "+pomY);
						}
			}
			
			SlikaPrava.SetActive(true);	
		
		Debug.Log(TeksturaKamera.videoRotationAngle);
		
		// Both cameras are counter-rotated by the stream angle; the rear camera is flipped
		// vertically and the front camera mirrored horizontally through a negative scale.
		if(!devices[red_brojKamere].isFrontFacing){
			
			SlikaPrava.transform.localRotation = Quaternion.Euler (0, 0, -TeksturaKamera.videoRotationAngle);
			SlikaPrava.transform.localScale=new Vector3(pomX,-pomY,1);
			
			Debug.Log("Zadnja Kamera "+pomX+" "+(-pomY));
			Debug.Log("SlikaPrava "+SlikaPrava.transform.localScale);
			
		}else{
			Debug.Log("Prednja Kamera");
			SlikaPrava.transform.localRotation = Quaternion.Euler (0, 0, -TeksturaKamera.videoRotationAngle);
			
			SlikaPrava.transform.localScale=new Vector3(-pomX,pomY,1);
			
			Debug.Log("Prednja Kamera "+pomX+" "+pomY);
			Debug.Log("SlikaPrava "+SlikaPrava.transform.localScale);
		}
		
	}
	
	void ZavshiSlikanje()
	{
		slikajSkripta.Slikaj();
	}
	
	// Use this for initialization
	void Start () {
		
		// Creates the MyVirtualPet folder under persistent storage when it does not exist yet.
		if(!Directory.Exists(Application.persistentDataPath+"/MyVirtualPet"))
		{
		   Directory.CreateDirectory(Application.persistentDataPath+"/MyVirtualPet");
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape does nothing while Konstante.Chartboost is set; otherwise it closes an open
			// tutorial first, and only when none is open stops the camera and returns to the
			// previous room.
			if(!Konstante.Chartboost)
			{
				if(Tutorijal.activeInHierarchy==true){
				   Tutorijal.SetActive(false);	
				   TutorijalDeo1.SetActive(false);
				}
		    	else{
					TeksturaKamera.Stop();
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		      {
					rez=RaycastFunct2DCamera(Input.mousePosition);
					
					AnimacijaDugmeta(rez,0);
					
					if(rez!=string.Empty)
						klinkuoNaDugme=true;
			  }
		   else if(Input.GetMouseButtonUp(0))
		   {
			   klinkuoNaDugme=false;
			
			   string rez2=RaycastFunct2DCamera(Input.mousePosition);
			
			   // A button acts only when press and release hit the same object name, so dragging
			   // off a button cancels it.
			   if(rez==rez2)
			   {
				   if(rez2=="SwitchCameraDugme")
					{
						kojiZvuk.PustiZvuk(0);
						TeksturaKamera.Stop();
						// Toggles between devices 0 and 1 and restarts the feed on the other one.
						if(red_brojKamere==0)
							red_brojKamere=1;
						else red_brojKamere=0;
						StartCoroutine(StartCamera());						
					}
					else if(rez2=="DonePhotoDugme"){
						kojiZvuk.PustiZvuk(81);
						ZavshiSlikanje();
					} else if(rez2=="BackDugme"){	
						kojiZvuk.PustiZvuk(0);
						TeksturaKamera.Stop();
						kontrolaProtoka.UpaliPrethodnuSobu();					
			        } else if(rez2=="HelpDugme"){
						kojiZvuk.PustiZvuk(0);
						Tutorijal.SetActive(true);	
						TutorijalDeo1.SetActive(true);	
					}else if(rez2=="Tutorijal"){
						kojiZvuk.PustiZvuk(0);
						Tutorijal.SetActive(false);	
						TutorijalDeo1.SetActive(false);	
						// Closing the tutorial restarts the feed if the camera is not running.
						if(KameraAktivna==false)
							StartCoroutine(StartCamera());
					} else if(rez2=="PauseDugme"){
						kojiZvuk.PustiZvuk(0);
						PauseDugme.SetActive(false);
						UnpauseDugme.SetActive(true);
						
						kontrolaModela.ZakociModel();
					} else if(rez2=="UnpauseDugme"){
						kojiZvuk.PustiZvuk(0);
						PauseDugme.SetActive(true);
						UnpauseDugme.SetActive(false);							
						kontrolaModela.OtkociModel();
				    } else if(rez2=="ResetDugme"){
						kojiZvuk.PustiZvuk(0);						
						kontrolaModela.ResetujModel();
					}
			   }
			   
				// Every release clears the pressed animation; with on set to 1 AnimacijaDugmeta
				// ignores its argument and uses the name saved on press.
				AnimacijaDugmeta(rez,1);
		   }
	}
	
	
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
			{	pom=arg;
				if(GameObject.Find(pom)!=null
				&& GameObject.Find(pom).GetComponent<Animator>()!=null)
				{	
				    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}else{
				if(GameObject.Find(pom)!=null
				&& GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
				    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
	}
	
	/// <summary>
	/// Returns the name of the first collider within 30 units under the screen point, or an empty
	/// string; Update dispatches on these names, so renaming scene objects changes behaviour.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
