/*
 * Runs a newsletter sign-up form. It reads a name and an email from two input fields and checks
 * them when the send button is clicked. It then posts them, with a list id chosen by the saved
 * language, to a subscription endpoint, and adds 200 coins on success. Update drives everything
 * each frame: it turns press/release raycasts into clicks, hides error markers once the rejected
 * text is edited, and raises the form while a field has focus. Coroutines restore the resting
 * layout, and prebacio allows one automatic focus hop per layout reset.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

public class EmailSubscription : MonoBehaviour
{
	#region  Delklaracije
	public UnityEngine.UI.InputField nameField;
	public UnityEngine.UI.InputField emailField;
	public GameObject errorName;
	public GameObject errorEmail;
	public Camera HudCamera;
	string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	Vector3 startPanelPos;
	bool prebacio = false;
	public Transform panel;
	public GameObject introTekst;
	public Transform forma;
	bool podesiPozicijuForme = false;
	
	/// <summary>
	/// Set after a failed send so Update can hide the matching error marker once the field's length
	/// differs from the length stored in duzinaName or duzinaEmail.
	/// </summary>
	bool proveriErrorIme = false;
	bool proveriErrorEmail = false;
	
	int duzinaName = 0;
	int duzinaEmail = 0;
	
	bool invalid;
	
	
	#endregion
	
	
	#region Radimo sa MAIL 
	string name = "";
	
	string email = "";
	
	#endregion
	
	#region Pustanje EkranaStandard
	string pom = "";
	#endregion


    void Start()
    {
        
    }
	
	/// <summary>
	/// Clears the stored strings and error markers each time the form is shown; the input fields'
	/// own text is not cleared here.
	/// </summary>
	void OnEnable()
	{
		name = "";
		email = "";
		
		errorName.SetActive(false);
		duzinaName = 0;
		
		errorEmail.SetActive(false);
		duzinaEmail = 0;
		
		StartCoroutine("PodesiNaPocetku");
	}
	
	/// <summary>
	/// Waits 0.05 s, then puts the form and panel at their resting positions, shows the intro text
	/// and allows one automatic focus hop again; sacekajMalo repeats these same steps after a
	/// longer wait.
	/// </summary>
	IEnumerator PodesiNaPocetku()
	{
		yield return new WaitForSeconds(0.05f);
		forma.position = new Vector3(100,-1.58f,0);
		panel.position = new Vector3(100,-1.1f,90);
		introTekst.SetActive(true);
		prebacio = false;
	}
	
	/// <summary>
	/// StopCoroutine with a string only stops coroutines started with the same string, which is how
	/// Update starts sacekajMalo.
	/// </summary>
	void OnDisable()
	{
		prebacio = false;
		StopCoroutine("sacekajMalo");
	}
	#region TeshtEditField
	/// <summary>
	/// When the name field finishes editing, focus jumps to the email field only if no hop has
	/// happened since the last layout reset; EndEditEmail mirrors this, so focus cannot bounce back
	/// and forth between the fields.
	/// </summary>
	public void EndEditName()
	{
		Debug.Log("EndEditName " +prebacio);
		if(!prebacio)
		{
			emailField.Select();
			emailField.ActivateInputField();
			prebacio = true;	
		}
	}
	
	
	public void EndEditEmail()
	{
		Debug.Log("EndEditEmail "+prebacio);
		if(!prebacio)
		{
			nameField.Select();
			nameField.ActivateInputField();
			prebacio = true;	
		}
	}
	
	#endregion
	

    void Update()
    {
		// Escape either sends a dismiss message to the Komunikacija object when the Konstante flag
		// is set, or opens the coin shop, the same exit as the close button.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Konstante.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");	
				}
			}else{
				kontrolaProtoka.UpaliShopZaCoins();	
			}
		}
		
		// A click counts only when press and release hit objects with the same name; the pressed
		// name stays in rez2dKamera and the focus logic below also reads it.
		if ( Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);      
			AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if ( Input.GetMouseButtonUp(0))
        {
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == rez2)
			{
				KlikNa2DObjekat(rez2);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
        }
		
		
		
		
		// After a failed send the marker stays until the length changes. Example: name "123" is
		// rejected and duzinaName becomes 3; typing "123a" gives length 4, so the marker hides and
		// the check switches off.
		if(nameField.text.Length == 0)
		{
			nameField.placeholder.enabled = true;
		}else if(nameField.text.Length != duzinaName && proveriErrorIme){
			nameField.placeholder.enabled = false;
			proveriErrorIme = false;
			errorName.SetActive(false);
			duzinaName = 0;
		}
		
		if(emailField.text.Length == 0)
		{
			emailField.placeholder.enabled = true;
		}else if(emailField.text.Length != duzinaEmail && proveriErrorEmail){
			emailField.placeholder.enabled =  false;
			proveriErrorEmail = false;
			errorEmail.SetActive(false);
			duzinaEmail = 0;
		}
		
		
		// While either field has focus, the form is raised once (podesiPozicijuForme guards it),
		// the intro text is hidden, and any pending lowering is cancelled so it cannot drop the
		// form mid-edit.
		if(nameField.isFocused || emailField.isFocused)
		{
			if(!podesiPozicijuForme)
			{
				podesiPozicijuForme = true;
				introTekst.SetActive(false);
				forma.position = new Vector3(100, 2.9f , 0);
				panel.position = new Vector3(panel.position.x, 3.4f , panel.position.z);
				
				StopCoroutine("sacekajMalo");
				
			}
		}else{
			// Losing focus schedules lowering after 0.5 s, except when the last press hit the send
			// or close button, in which case the form stays raised.
			if(rez2dKamera != "SendDugme" && rez2dKamera != "xDugmeSubscribe" && !nameField.isFocused && !emailField.isFocused && podesiPozicijuForme )
			{
				StartCoroutine("sacekajMalo");
				podesiPozicijuForme = false;
			}
		}
    }
	
	IEnumerator sacekajMalo()
	{
		yield return new WaitForSeconds(0.5f);		
		forma.position = new Vector3(100,-1.58f,0);
		panel.position = new Vector3(100,-1.1f,90);
		introTekst.SetActive(true);
		prebacio = false;
	}		
	
	/// <summary>
	/// Dispatches a confirmed click by object name; a name not listed here does nothing.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
    {
        if ( imeObjekta == "xDugmeSubscribe" )
        {
        	kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if(imeObjekta == "NameDugme")
		{
			Debug.Log("NameDugme");
			nameField.Select();
			nameField.ActivateInputField();
			
		}
		else if(imeObjekta == "EmailDugme")
		{
			Debug.Log("EmailDugme");
			emailField.Select();
			emailField.ActivateInputField();
		}
		else if(imeObjekta == "SendDugme")
		{
			// Without Konstante.ImaNet, nothing is validated or sent and no error is shown.
			if(Konstante.ImaNet)
			{
				bool dobroIme = false;
				bool dobarEmail = false;
				name = nameField.text.ToString();
				
				email = emailField.text.ToString();
				
				// IsAllNumbers is true for empty or digit-only text, so "Ana" passes while "" and
				// "42" are rejected.
				if(!IsAllNumbers(name) )
				{
					Debug.Log("************* Dobro je IME *********");
					
					dobroIme = true;
					errorName.SetActive(false);
				}else{
					Debug.Log("************* NIJE Dobro IME *********");
					proveriErrorIme = true;
					duzinaName = nameField.text.Length;
					dobroIme = false;
					errorName.SetActive(true);
				}
				
				// The email must pass both the format regex and the part-by-part check; on
				// rejection the current length is stored so Update can clear the marker after the
				// next edit.
				if(IsValidEmail(email) && VerifyEmailAddress(email))
				{
					dobarEmail = true;
					errorEmail.SetActive(false);
					Debug.Log("************* Dobar je Email *********");
				}else{
					proveriErrorEmail = true;
					duzinaEmail = emailField.text.Length;
					dobarEmail = false;
					errorEmail.SetActive(true);
					Debug.Log("************* NIJE DOBAR Email *********");
				}
				
				
				// Only a valid pair clears all error state and starts the request; if one field
				// fails, the other field's marker stays hidden.
				if(dobarEmail && dobroIme)
				{
					errorName.SetActive(false);
					errorEmail.SetActive(false);
					
					duzinaName = 0;
					duzinaEmail = 0;
					proveriErrorIme = false;
					proveriErrorEmail = false;
					StartCoroutine(SubscribujWWW());
				}
			}
		}
    }
	
	
	IEnumerator SubscribujWWW()
	{
		WWWForm form = new WWWForm();
		form.headers["Method"] = "POST";
		form.headers["Accept"] = "applicaton/json";
		
		// The saved language (default "Engleski") picks the list id; any language not named here,
		// such as "Nemacki", falls to the default list.
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		string kojaLista = "";
		if(jezik == "Arapski" )
		{
			kojaLista = "NEWSLETTER_LIST_ID_ARABIC";
		}else if(jezik == "Engleski")
		{
			kojaLista = "NEWSLETTER_LIST_ID_ENGLISH";}
		else if(jezik == "Francuski")
		{
			kojaLista = "NEWSLETTER_LIST_ID_FRENCH";}
		else if(jezik == "Portugalski")
		{
			kojaLista = "NEWSLETTER_LIST_ID_PORTUGUESE";}
		else if(jezik == "Ruski")
		{
			kojaLista = "NEWSLETTER_LIST_ID_RUSSIAN";}
		else if(jezik == "Spanski")
		{
			kojaLista = "NEWSLETTER_LIST_ID_SPANISH";}
		else if(jezik == "Srpski")
		{
			kojaLista = "NEWSLETTER_LIST_ID_SERBIAN";} 
		else if(jezik == "Turski")
		{
			kojaLista = "NEWSLETTER_LIST_ID_TURKISH";} 
		else if(jezik == "Vijetnamski")
		{
			kojaLista = "NEWSLETTER_LIST_ID_VIETNAMESE";}
		
		
		else
		{
			kojaLista = "NEWSLETTER_LIST_ID_DEFAULT";		}
			
		
	

		form.AddField("name", name);
		form.AddField("email", email);
		form.AddField("Igrica","MyTalkingDog2");
		form.AddField("list",kojaLista);				
				
		
		Dictionary<string, string> headers = form.headers;
		// The coroutine resumes at the yield below once the request has finished.
		WWW w = new WWW("http://mailinglist.example/subscribe",form.data, headers);
		yield return w;
		// A failed request is only logged: no coins are added and no dialog is shown.
		if(w.error != null) 
		{
			Debug.Log("NIJE Uspeno Subscribovao");
		}else{
			Debug.Log(" Uspeno Subscribovao");
			// Adds 200 to the stored coin count (0 if none is saved yet) and asks the
			// CoinsKontroler object, if present, to refresh its display.
			int pom = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", pom + 200);
			
			if(GameObject.Find("CoinsKontroler") != null)
			{
				GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");
			}
			
			
			kontrolaProtoka.UpaliSubscribeDijalog();
			
		}
	}
	
	/// <summary>
	/// Returns true when any character is numeric, not only when all are, and false for null or
	/// empty. Example: "c0m" gives true.
	/// </summary>
	bool IsNumber(string str)
	{
		if(string.IsNullOrEmpty(str))
			return false;
		for(int i=0; i<str.Length; i++)
		{
			if(Char.IsNumber(str[i]))
				return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Counts the numeric characters and returns true when every character is one; null or empty
	/// also returns true, so an empty name or local part fails validation. Example: "12a" has 2 of
	/// 3, so false.
	/// </summary>
	bool IsAllNumbers(string str)
	{
		int brojac =0;
		if(string.IsNullOrEmpty(str))
		{
			Debug.Log("Nul");
			return true;
		}
			
		for(int i = 0; i < str.Length; i++)
		{
			if(Char.IsNumber(str[i]))
				brojac++;
		}
		if(brojac == str.Length)
			return true;
		else
			return false;
	}
	
	
	#region Provera EMAIL
	
	/// <summary>
	/// Resets the shared invalid flag, then lets DomainMapper rewrite the text after '@' into its
	/// ASCII form.
	/// </summary>
	public bool IsValidEmail(string strIn) {
		invalid = false;
		if (String.IsNullOrEmpty(strIn))
			return false;
		// Use IdnMapping class to convert Unicode domain names.
		
		
		strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper);
		
		// invalid was set by DomainMapper during Replace. If it is clear, the address must match a
		// case-insensitive pattern. The local part is either quoted or starts and ends with a
		// letter or digit, with no two dots in a row. The domain is either a bracketed four-number
		// address or dot-separated labels ending in a 2 to 17 character letter-or-digit label.
		if (invalid)
			return false;
		// Return true if strIn is in valid e-mail format.
		return Regex.IsMatch(strIn,
		                     @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
		                     @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
		                     RegexOptions.IgnoreCase);
	}
	
	
	/// <summary>
	/// Regex.Replace calls this for the "@" and everything after it: group 1 is the "@" and group 2
	/// is the domain, which IdnMapping.GetAscii converts. On ArgumentException the domain is kept
	/// unchanged and invalid is set for IsValidEmail.
	/// </summary>
	private string DomainMapper(Match match) {
		// IdnMapping class with default property values.
		IdnMapping idn = new IdnMapping();
		
		string domainName = match.Groups[2].Value;
		try {
			domainName = idn.GetAscii(domainName);
		}
		catch (ArgumentException) {
			invalid = true;
		}
		return match.Groups[1].Value + domainName;
	}
	
	bool VerifyEmailAddress(string address)
	{
		string[] parts = address.Split("@"[0]);
		if (parts[0].Length < 1 || IsAllNumbers(parts[0])) {return false;}
		if (parts.Length == 2) {
			string[] sPart = parts[1].Split("."[0]);
			if (sPart.Length >= 2) {
				if (sPart[sPart.Length - 1].Length == 0 || sPart[0].Length < 1 || sPart[1].Length < 1 || IsNumber(sPart[1])) {return false;}
				return true;
			}
			return false;
		}
		return false;
	}
	
	#endregion
	


	#region Animacije Dugmadi
	/// <summary>
	/// A press (on == 0) stores the hit name in pom and sets the pressed state; any other value
	/// clears it on the stored object, so the released button is the pressed one even if the
	/// pointer moved. Objects without an Animator are skipped.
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

	/// <summary>
	/// Casts a ray of up to 30 units from the HUD camera through the pointer and returns the hit
	/// transform's name, or an empty string when nothing is hit.
	/// </summary>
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
