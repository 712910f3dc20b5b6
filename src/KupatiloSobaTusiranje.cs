/*
 * Runs an interactive bathing screen for an avatar. On enable it places the avatar, records the
 * start poses of the SapunCeo and shower transforms, and sets prljavJe from the cleanliness
 * energy. Update turns a mouse press into a drag. Dragging SapunCeo spawns foam prefabs under
 * drzacPene while it is inside a fixed box. Dragging the shower moves it within clamped bounds and
 * shows vodaTus. On release each tool snaps back, and a shower release with no drzacPene children
 * reports the avatar washed. A tutorial hint hand guides the order on the first visit, and
 * OnDisable destroys the foam and restores the poses.
 */
using System;
using System.Collections;
using UnityEngine;

public class KupatiloSobaTusiranje : MonoBehaviour
{
	private void OnEnable()
	{
		// Paired with logicScript.GetActiveData in OnDisable, which runs when the screen is left.
		this.logicScript.DisableAllEllements();
		this.PodesiProzor();
		// Stays true while this component is enabled; OnDisable sets it back to false.
		Konstante.aktivanModZaKupanje = true;
		this.animacije.PustiIdleSalon();
		this.Model.GetChild(0).transform.position = Konstante.PozAvataraSobaKupanje;
		this.Model.GetChild(0).GetChild(0).transform.localScale = Konstante.ScaleAvataraKupanje;
		this.Model.GetChild(0).GetChild(0).GetChild(0).transform.eulerAngles = Konstante.RotAvataraDefault;
		RenderSettings.ambientLight = Color.white;
		this.PoceoSapun = false;
		this.PoceoTus = false;
		this.dajNoviceTus = false;
		this.dajNovciceSapun = false;
		this.koristioSapun = false;
		if (this.vodaTus != null)
		{
			this.vodaTus.SetActive(false);
		}
		// Start poses are captured on every enable, so each release and OnDisable snap the tools
		// back to them.
		this.pocetnaPozSapun = this.SapunCeoTransform.position;
		this.pocetRot = this.SapunCeoTransform.rotation;
		this.pocetnaPozTus = this.TusCeoTransform.position;
		this.PoceoSapunjanje = 0f;
		this.PoceoTusiranje = 0f;
		// Coin rewards in Update are possible only when prljavJe is set; a cleanliness of 9 allows
		// them, 10 does not.
		if (this.energije.VratiEnergijuCistoce() < 10)
		{
			this.prljavJe = true;
		}
		else
		{
			this.prljavJe = false;
		}
		// Runs last because it shows or schedules the hint hand based on the tutorial state it
		// sets.
		this.ProveriTutorijal();
	}

	private void OnDisable()
	{
		// Leaving in the middle of the tutorial still marks it done, so it does not repeat on the
		// next entry.
		if (this.aktivanTutorijal)
		{
			this.ZavrsioTutorijal();
		}
		Konstante.aktivanModZaKupanje = false;
		// Removes every foam child so the next visit starts with none; Unity's Destroy takes
		// effect after the frame, so childCount stays fixed during the loop.
		if (this.drzacPene != null && this.drzacPene.childCount > 0)
		{
			for (int i = 0; i < this.drzacPene.childCount; i++)
			{
				if (this.drzacPene.GetChild(i) != null)
				{
					UnityEngine.Object.Destroy(this.drzacPene.GetChild(i).gameObject);
				}
			}
		}
		this.logicScript.GetActiveData();
		this.SapunCeoTransform.position = this.pocetnaPozSapun;
		this.SapunCeoTransform.rotation = this.pocetRot;
		this.TusCeoTransform.position = this.pocetnaPozTus;
		if (this.novcicEfekat.activeSelf)
		{
			this.novcicEfekat.SetActive(false);
		}
	}

	private void Start()
	{
		this.Sirina = (float)Screen.width;
	}

	private void Update()
	{
		// Escape goes to the Komunikacija object when Konstante.Chartboost is set; otherwise,
		// unless a dialog is open, it leaves the screen the same way the close button does.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Konstante.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if (!Konstante.dialogActive)
			{
				Debug.Log("ugasi igricu iz Kuhinje");
				this.kontrolaProtoka.UpaliSobuKupatilo();
			}
		}
		// Press, release and held frames fall into exclusive branches, so drag movement runs only
		// on frames with neither a press nor a release.
		if (Input.GetMouseButtonDown(0))
		{
			this.animacije.UgasiSlushanje();
			this.PozicijaMisPocetna = Input.mousePosition;
			// The HUD hit stored at press decides on release whether the gesture was a button
			// press or a scene interaction, even if the pointer moved away.
			this.rez2dKamera = this.RaycastFunct2DCamera(Input.mousePosition);
			this.rez3dKamera = this.RaycastFunct3DCamera(Input.mousePosition);
			if (this.rez2dKamera == string.Empty)
			{
				if (this.rez3dKamera == "SapunCeo")
				{
					// In the tutorial, once foam exists, a press on SapunCeo is ignored so the
					// user must move on to the shower.
					if (this.aktivanTutorijal && this.drzacPene.childCount > 0)
					{
						return;
					}
					this.UgasiRuku();
					this.novcicEfekat.SetActive(false);
					this.zvuci.ZaustaviSveZvuke();
					this.PoceoSapun = true;
					this.animacije.TrljaSapunom();
					this.PoceoSapunjanje = Time.time;
				}
				else if (this.rez3dKamera == "TUSSS")
				{
					this.UgasiRuku();
					this.novcicEfekat.SetActive(false);
					// World point under the pointer at press, projected at the shower's local z;
					// drag offsets are measured from it.
					this.pocetnaPozMisa = this.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.TusCeoTransform.localPosition.z));
					this.zvuci.ZaustaviSveZvuke();
					this.PoceoTus = true;
					this.animacije.TusiraSe();
					// Matched on release by either StaoPranje or Opran.
					this.energije.KrecePranje();
					this.PoceoTusiranje = Time.time;
					this.vodaTus.SetActive(true);
				}
			}
			else
			{
				this.AnimacijaDugmeta(this.rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			this.PozicijaMisKrajnja = Input.mousePosition;
			string text = this.RaycastFunct2DCamera(Input.mousePosition);
			string text2 = this.RaycastFunct3DCamera(Input.mousePosition);
			// A HUD click fires only if release lands on the object hit at press. A 3D click also
			// needs a matching hit and is reached only when neither tool was being dragged.
			if (this.rez2dKamera == string.Empty)
			{
				if (this.PoceoSapun)
				{
					this.PoceoSapun = false;
					this.SapunCeoTransform.position = this.pocetnaPozSapun;
					this.SapunCeoTransform.rotation = this.pocetRot;
					// If foam exists, the shower is prompted next: at once in the tutorial, after
					// 3 seconds otherwise. With no foam, the soap prompt is shown again.
					if (this.drzacPene.childCount > 0)
					{
						this.animacije.UgasiSlushanje();
						this.animacije.ZaustaviCekanje(1);
						if (this.aktivanTutorijal)
						{
							this.PaliTusNaAvatara();
						}
						else
						{
							base.Invoke("PaliTusNaAvatara", 3f);
						}
					}
					else
					{
						this.PaliSapunNaAvatara();
					}
					this.zvuci.FadeOutZvuk(43);
					this.animacije.PrekinuoTusiranjeIliSapunjanje();
					// Set on every soap release; Nagrada(1) requires it before reporting
					// achievements.
					this.koristioSapun = true;
				}
				else if (this.PoceoTus)
				{
					this.PoceoTus = false;
					this.TusCeoTransform.position = this.pocetnaPozTus;
					this.vodaTus.SetActive(false);
					this.zvuci.FadeOutZvuk(44);
					// A shower release with no foam children left counts as a completed wash.
					// Otherwise washing stops and the shower prompt repeats.
					if (this.drzacPene.childCount <= 0)
					{
						this.animacije.KadSeOkupa();
						this.energije.Opran();
						if (this.aktivanTutorijal)
						{
							this.ZavrsioTutorijal();
						}
					}
					else
					{
						this.energije.StaoPranje();
						this.animacije.PrekinuoTusiranjeIliSapunjanje();
						if (this.aktivanTutorijal)
						{
							this.PaliTusNaAvatara();
						}
						else
						{
							base.Invoke("PaliTusNaAvatara", 3f);
						}
					}
				}
				else if (this.rez3dKamera == text2)
				{
					this.KlikNa3DObjekat(text2);
				}
			}
			else
			{
				if (this.rez2dKamera == text)
				{
					this.KlikNa2DObjekat(text);
				}
				this.AnimacijaDugmeta(this.rez2dKamera, 1);
			}
		}
		else if (this.PoceoTus)
		{
			// The shower moves by the clamped pointer position minus the press point. Example:
			// press at x 0.05 and pointer at 0.2, clamped to 0.1, gives a shift of 0.05.
			Vector3 vector = this.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.TusCeoTransform.localPosition.z));
			float num = vector.x;
			num = Mathf.Clamp(num, 0.02f, 0.1f);
			float num2 = vector.y;
			num2 = Mathf.Clamp(num2, 0.195f, 0.231f);
			Vector3 vector2 = this.pocetnaPozMisa - new Vector3(num, num2, 0f);
			this.TusCeoTransform.position = new Vector3(this.pocetnaPozTus.x - vector2.x, this.pocetnaPozTus.y - vector2.y, this.TusCeoTransform.position.z);
			// Uses the unclamped x: 0.06 gives 0, 0.1 gives -0.2 and 0.02 gives 0.2.
			float num3 = -(vector.x - 0.06f) * 5f;
			this.avatarAnim.SetFloat("PozicijaTusiranje", num3);
			// The shower reward needs all of: prljavJe, no foam left, more than 1 second since
			// press, and not yet given this visit. Setting the start time to 1e8 makes the elapsed
			// check fail until the next press resets it.
			if (this.prljavJe && this.drzacPene.transform.childCount == 0 && Time.time - this.PoceoTusiranje > 1f && !this.dajNoviceTus)
			{
				this.dajNoviceTus = true;
				this.PoceoTusiranje = 1E+08f;
				this.Nagrada(1);
			}
		}
		else if (this.PoceoSapun)
		{
			Vector3 position = this.SapunCeoTransform.position;
			Vector3 vector3 = this.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.SapunCeoTransform.localPosition.z));
			float x = vector3.x;
			float y = vector3.y;
			this.SapunCeoTransform.position = new Vector3(x, y, this.SapunCeoTransform.position.z);
			Quaternion quaternion;
			// The target yaw is 180 after the soap was outside the box, otherwise 220 right of x
			// 0.05 and 140 left of it. The 0.1 Lerp per frame eases toward that target.
			if (this.SundjerVan)
			{
				quaternion = Quaternion.Euler(0f, 180f, 0f);
			}
			else if (this.SapunCeoTransform.position.x > 0.05f)
			{
				quaternion = Quaternion.Euler(0f, 220f, 0f);
			}
			else
			{
				quaternion = Quaternion.Euler(0f, 140f, 0f);
			}
			this.SapunCeoTransform.rotation = Quaternion.Lerp(this.SapunCeoTransform.rotation, quaternion, 0.1f);
			// Only the sign is tested below: the value is positive whenever the soap moved this
			// frame.
			float num4 = 0.05f * Vector3.Distance(this.SapunCeoTransform.position, position) / Time.deltaTime;
			if (this.SapunCeoTransform.position.x >= 0.01f && this.SapunCeoTransform.position.x <= 0.1f && this.SapunCeoTransform.position.y > 0.1f && this.SapunCeoTransform.position.y < 0.175f)
			{
				this.brojac++;
				// Spawns on every third in-box frame while moving, up to 100 children. brojac is
				// never reset, so the first spawn of a drag can come on its first, second or third
				// in-box frame.
				if (this.brojac % 3 == 0 && num4 > 0f && this.drzacPene.childCount < 100)
				{
					this.SundjerVan = false;
					// The integer Random.Range excludes its upper bound, so one of PenaMiljan0 to
					// PenaMiljan2 is loaded.
					GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Pene/PenaMiljan" + UnityEngine.Random.Range(0, 3).ToString()), new Vector3(this.SapunCeoTransform.position.x, this.SapunCeoTransform.position.y, this.SapunCeoTransform.position.z), quaternion) as GameObject;
					gameObject.transform.parent = this.drzacPene;
					// Flattened onto drzacPene's z and given a random child scale between 1.8 and
					// 2.2.
					gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, this.drzacPene.transform.position.z);
					float num5 = UnityEngine.Random.Range(1.8f, 2.2f);
					gameObject.transform.GetChild(0).localScale = new Vector3(num5, num5, num5);
					this.zvuci.PustiLoop(43);
					// The soap reward follows the same once-per-visit pattern as the shower, but
					// needs more than 4 seconds of scrubbing.
					if (this.prljavJe && Time.time - this.PoceoSapunjanje > 4f && !this.dajNovciceSapun)
					{
						this.dajNovciceSapun = true;
						this.PoceoSapunjanje = 1E+08f;
						this.Nagrada(2);
					}
				}
			}
			else
			{
				// Leaving the box marks SundjerVan, which sets the next target yaw to 180, and
				// stops loop 43.
				this.SundjerVan = true;
				this.zvuci.ZaustaviJedanZvuk(43);
			}
		}
	}

	/// <summary>
	/// Plays sound 80 four times, 0.3 seconds apart, about 0.9 seconds in total.
	/// </summary>
	private IEnumerator zvukNovcica()
	{
		this.zvuci.PustiZvuk(80);
		yield return new WaitForSeconds(0.3f);
		this.zvuci.PustiZvuk(80);
		yield return new WaitForSeconds(0.3f);
		this.zvuci.PustiZvuk(80);
		yield return new WaitForSeconds(0.3f);
		this.zvuci.PustiZvuk(80);
		yield break;
	}

	/// <summary>
	/// arg 1 comes from the shower and arg 2 from the soap. Both show novcicEfekat and add 7 coins.
	/// Only a shower reward after soap use reports the five achievement calls, each guarded by its
	/// own Find.
	/// </summary>
	private void Nagrada(int arg)
	{
		Debug.Log("Nagrada posle tusiranja ili sapunjanja");
		this.novcicEfekat.SetActive(true);
		this.kontrolaNovcica.PovecajBrojKoina(7);
		base.StartCoroutine("zvukNovcica");
		if (arg == 1 && this.koristioSapun)
		{
			this.koristioSapun = false;
			if (GameObject.Find("AchCounter") != null)
			{
				GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(1, 1, 1);
			}
			if (GameObject.Find("AchCounter") != null)
			{
				GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(54, 1, 2);
			}
			if (GameObject.Find("AchCounter") != null)
			{
				GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(58, 1, 3);
			}
			if (GameObject.Find("AchCounter") != null)
			{
				GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(68, 1, 68);
			}
			if (GameObject.Find("AchCounter") != null)
			{
				GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(75, 1, 75);
			}
		}
	}

	private void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log("Klika na 3D Kupatilo: " + imeObjekta);
		// While Konstante.zabranaKlika is set, no collider click reaches the animations; the eyes
		// pass 19 for right and 20 for left.
		if (!Konstante.zabranaKlika)
		{
			if (imeObjekta == "GlavaKol")
			{
				if (!this.drziPristisnuto)
				{
					this.animacije.KlikNaGlavu();
				}
			}
			else if (imeObjekta == "StomakKol")
			{
				if (!this.drziPristisnuto)
				{
					this.animacije.KlikNaStomak();
				}
			}
			else if (imeObjekta == "DesnoOkoKol")
			{
				if (!this.drziPristisnuto)
				{
					this.animacije.KlikNaOKo(19);
				}
			}
			else if (imeObjekta == "LevoOkoKol" && !this.drziPristisnuto)
			{
				this.animacije.KlikNaOKo(20);
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		// ScreenshotDugme plays no click sound, names containing Strelica play 32, and all others
		// play 0.
		if (imeObjekta != "ScreenshotDugme" && !imeObjekta.Contains("Strelica"))
		{
			this.zvuci.PustiZvuk(0);
		}
		else if (imeObjekta.Contains("Strelica"))
		{
			this.zvuci.PustiZvuk(32);
		}
		if (imeObjekta == "CloseDuggme")
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("Reklame", "Tus");
			}
			this.kontrolaProtoka.UpaliSobuKupatilo();
		}
	}

	private void PodesiProzor()
	{
		int hour = DateTime.Now.Hour;
		// Uses local time: from 20:00 to 06:59 pozProzora[1] is shown, from 07:00 to 19:59
		// pozProzora[0]. Expects at least two elements.
		if (hour > 19 || hour < 7)
		{
			this.pozProzora[0].SetActive(false);
			this.pozProzora[1].SetActive(true);
		}
		else
		{
			this.pozProzora[0].SetActive(true);
			this.pozProzora[1].SetActive(false);
		}
	}

	private void ProveriTutorijal()
	{
		// A missing key means a first visit, with the hint shown at once. Otherwise the hint
		// appears after 6 seconds unless a press cancels it first.
		if (!PlayerPrefs.HasKey("prviUlazKupanje"))
		{
			this.aktivanTutorijal = true;
			this.PaliSapunNaAvatara();
		}
		else
		{
			this.aktivanTutorijal = false;
			this.UgasiRuku();
			base.Invoke("PaliSapunNaAvatara", 6f);
		}
	}

	private void PaliSapunNaAvatara()
	{
		this.rukaTutorija.SetActive(true);
		// Expects the hand's first child to carry an Animation with the named clip.
		this.rukaTutorija.transform.GetChild(0).GetComponent<Animation>().Play("sapunNaAvatara");
	}

	private void PaliTusNaAvatara()
	{
		this.rukaTutorija.SetActive(true);
		this.rukaTutorija.transform.GetChild(0).GetComponent<Animation>().Play("tusNaAvatara");
	}

	private void UgasiRuku()
	{
		// Cancels both pending hint invokes so a delayed prompt cannot pop up during a drag.
		base.CancelInvoke("PaliSapunNaAvatara");
		base.CancelInvoke("PaliTusNaAvatara");
		this.rukaTutorija.SetActive(false);
	}

	private void ZavrsioTutorijal()
	{
		// Only the key's presence is checked, so the stored string does not matter.
		PlayerPrefs.SetString("prviUlazKupanje", "sss");
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0)
		{
			// Remembers the pressed button so the release call resets that same button's animator.
			this.pom = arg;
			if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				return;
			}
		}
		else if (GameObject.Find(this.pom) != null && GameObject.Find(this.pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(this.pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Returns the hit transform's name within 30 units, or an empty string on a miss, which Update
	/// treats as nothing hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		Ray ray = this.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Same as the HUD raycast but uses MainCamera; names such as SapunCeo and TUSSS come from
	/// here.
	/// </summary>
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		Ray ray = this.MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	public Transform Model;

	public KontrolaAnimacija animacije;

	public Animator avatarAnim;

	public Camera HudCamera;

	public Camera MainCamera;

	public Material avatarMat;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaEnergija energije;

	public KontrolaZvuka zvuci;

	public DressCharacter logicScript;

	public CoinsKontroler kontrolaNovcica;

	public Transform SapunCeoTransform;

	/// <summary>
	/// Its child count is the wash state: any children mean foam remains and the shower has not
	/// finished.
	/// </summary>
	public Transform drzacPene;

	public GameObject vodaTus;

	public GameObject Muve;

	public Transform TusCeoTransform;

	/// <summary>
	/// Set only on press and read on release, so the whole gesture is classified by its start.
	/// </summary>
	private string rez2dKamera;

	private string rez3dKamera;

	private Vector3 PozicijaMisPocetna;

	private Vector3 PozicijaMisKrajnja;

	private Vector3 pocetnaPozSapun;

	private Vector3 pocetnaPozTus;

	private Vector3 pocetnaPozMisa;

	private Quaternion pocetRot;

	private float Sirina;

	private bool drziPristisnuto;

	private bool PoceoSapun;

	private bool PoceoTus;

	private bool SundjerVan;

	private bool prljavJe;

	private float brzinaKretanja;

	/// <summary>
	/// Counts in-box soap frames to space out foam spawns.
	/// </summary>
	private int brojac;

	private float DlakaTusiranje;

	private float DlakaTusiranje2;

	private float t;

	private float PoceoSapunjanje;

	private float PoceoTusiranje;

	public GameObject novcicEfekat;

	private float minimum = -1f;

	private float maximum = 1f;

	private bool dajNoviceTus;

	private bool dajNovciceSapun;

	private bool koristioSapun;

	/// <summary>
	/// Holds the button name between the press and the release call to AnimacijaDugmeta.
	/// </summary>
	private string pom = string.Empty;

	public GameObject[] pozProzora;

	public GameObject rukaTutorija;

	/// <summary>
	/// True only on a first visit; it makes prompts immediate and lets release or leaving mark the
	/// tutorial done.
	/// </summary>
	private bool aktivanTutorijal;
}
