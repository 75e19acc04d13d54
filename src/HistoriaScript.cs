/*
 * Shows a page: setConteudo plays the sprite animation and the text for strConteudo, then gives
 * both floor pieces the texture whose chaoNames entry equals strProximaPagina.
 */
using UnityEngine;

public class HistoriaScript : MonoBehaviour
{
	public PackedSprite sprite;
	public SpriteText txtConteudo;
	
	public GameObject chaoEsq;
	public GameObject chaoDir;
	
	public Texture2D[] chaoTextures;
	public string[] chaoNames;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void setConteudo(string strConteudo, string strProximaPagina)
	{
		sprite.PlayAnim(strConteudo);
		txtConteudo.Text = AlertMessages.getTxtDescPagina(strConteudo);
		
		// chaoNames and chaoTextures are parallel; with no match the floors keep their texture,
		// and with duplicate names the last match wins.
		for(int a=0; a<chaoNames.Length; a++)
		{
			if(strProximaPagina == chaoNames[a])
			{
				chaoEsq.renderer.material.mainTexture = chaoTextures[a];
				chaoDir.renderer.material.mainTexture = chaoTextures[a];
			}
		}
	}
}
