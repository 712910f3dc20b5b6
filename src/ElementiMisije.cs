/*
 * Plain fields for one task: name, xml number, progress counts, diamonds.
 */
using UnityEngine;

public class ElementiMisije {

	public string ime_zadatka;
	public int xmlBroj;
	
	public bool viseZadataka;
	
	public int brojMisijaKojeTrebaIzvrsiti;
	public int brojZavrsenihMisija;
	
	public int brojDijamanta;
	
}
