/*
 * SrediDijalog passes sirina and visina to PodesavanjeDijaloga2.PodesiEkranPosleAnimacije.
 */
using UnityEngine;

public class srediDijalogPosleAnimacije : MonoBehaviour {
	public PodesavanjeDijaloga2 podesDijaloga;
	public float sirina;
	public float visina;
	
	public void SrediDijalog()
	{
		podesDijaloga.PodesiEkranPosleAnimacije (sirina,visina);
	}
}
