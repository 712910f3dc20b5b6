/*
 * Applies the saved skin texture (glavnatekstura, default 2) to the avatar material as both main
 * and blend texture, with blending and force zeroed, then updates the food pieces.
 */
using UnityEngine;

public class PodesiGlavniMaterijal : MonoBehaviour
{
	public Material avatarMat;
	public PodesiStrokuNaZubima podesiKomadiceHrane;



	void Start()
	{
		int tekstura=PlayerPrefs.GetInt("glavnatekstura", 2);
		
		avatarMat.mainTexture= Resources.Load("Skinovi/Textura"+tekstura)as Texture2D;
				avatarMat.SetVector("_ForceLocal", new Vector4(0,0,0,0f)); 
		avatarMat.SetTexture("_BlendTex",Resources.Load("Skinovi/Textura"+tekstura)as Texture2D);
		avatarMat.SetFloat("_BlendFactor",0f);
		podesiKomadiceHrane.PodesiKomadiceHrane();
	}
}
