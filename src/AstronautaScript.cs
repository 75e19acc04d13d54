/*
 * Shows one of several et objects, moved and scaled through their parents, at a random spawn
 * point, and enables its box collider 0.1 s later. acertouAlien disables the colliders and shrinks
 * it, and continua queues the next appearance 2 s later. Update does the same by itself if the et
 * stays hittable for over 3 s on the "Lixo" or "VoltarRA" panel. modoPagina chooses the textures,
 * which et indices appear and which one win shows; saiPagina stops further appearances. et and
 * boxColiderAlien share indices, and randomET is the current one.
 */
using UnityEngine;

public class AstronautaScript : MonoBehaviour {
	public GameObject[] vPontosParaNascer;
	public  GameObject[] et;
	public  BoxCollider[] boxColiderAlien;
	
	/// <summary>
	/// Entry 0 serves "Astronauta1", entry 1 serves "Astronauta2" and entry 2 serves any other
	/// mode, so each array needs three textures.
	/// </summary>
	public Texture2D[] textureChao;
	public Texture2D[] textureBuraco;
	public Texture2D[] textureGlobo;
	
	public Material mChao;
	
	public  GameObject[] vColliderFinal;	
	
	public Material mBuraco,mGlobo;
	
	Vector3 scaleInicial;
	// Use this for initialization
	void Start () {
		
		for(int x=0;x<boxColiderAlien.Length;x++)
		{
			boxColiderAlien[x].enabled = false;
		}
		// Taken from et[0]'s parent and used as the grow target for every et.
		scaleInicial = et[0].gameObject.transform.parent.transform.localScale;
		for(int i =0;i<boxColiderAlien.Length;i++)
		{
			et[i].transform.parent.transform.gameObject.transform.localScale = new Vector3(0,0,0);
		}
	}
	
	bool bUmaVez = false;
	
	float timeRegistrado;
	
	/// <summary>
	/// Once saiPagina sets this, startPage, including a pending Invoke, only turns off the final
	/// colliders.
	/// </summary>
	bool bTerminou = false;
	
	public string modoPagina = "Astronauta2";
	
	public int iModoPagina = 0;
	
	public Home home;
	
	/// <summary>
	/// Starts at -1 and counts appearances of the mode's own et. The arrow shows while the count
	/// goes from 1 to 4, that is, on the second to fifth such appearance.
	/// </summary>
	int contTuto = -1;
	
	
	public int randomET;
	
	int randomETAnterior = -1;
	
	public void startPage()
	{
		for(int x=0;x<vColliderFinal.Length;x++)
			{
				vColliderFinal[x].gameObject.SetActive(false);
			}
		if(bUmaVez == false)
		{
			bUmaVez = true;
			
			if(modoPagina == "Astronauta1")
			{
				mChao.mainTexture = textureChao[0];
				mBuraco.mainTexture = textureBuraco[0];
				mGlobo.mainTexture = textureGlobo[0];
			}else if(modoPagina == "Astronauta2"){
				mChao.mainTexture = textureChao[1];
				mBuraco.mainTexture = textureBuraco[1];
				mGlobo.mainTexture = textureGlobo[1];
			}else
			{
				mChao.mainTexture = textureChao[2];
				mBuraco.mainTexture = textureBuraco[2];
				mGlobo.mainTexture = textureGlobo[2];
			}
			
		}
		if(bTerminou == false)
		{
			timeRegistrado = Time.timeSinceLevelLoad;
	
			// The int overload excludes the upper bound, so the pick is any point from 0 to
			// Length-1.
			int pontoRandom = Random.Range(0,vPontosParaNascer.Length);
			
			
			// Set only when the pick is the mode's own et, the same index that win uses.
			bool bSetarETInicial = false;
			
			if(modoPagina == "Astronauta1")
			{
				randomET = 0;
				bSetarETInicial = true;
			}else if(modoPagina == "Astronauta2")
			{
				// Astronauta2 picks 0 or 1 at random the first time and then alternates.
				if(randomETAnterior == -1)
				{
					randomET = Random.Range(0,2);
					randomETAnterior = randomET;
				}else if(randomETAnterior == 0)
				{
					randomET = 1;
					randomETAnterior = randomET;	
				}else
				{
					randomET = 0;
					randomETAnterior = randomET;
				}
				
				if(randomET == 1)
					bSetarETInicial = true;
			}else
			{
				if(randomETAnterior == -1)
				{
					randomET = Random.Range(0,3);
					randomETAnterior = randomET;
				}else
				{
					// After a random first pick among 0 to 2, picks alternate between 2 and a
					// random 0 or 1, for example 1, 2, 0, 2, 1.
					if(randomETAnterior != 2)
						randomET = 2;
					else
						randomET = Random.Range(0,2);	
					
					randomETAnterior = randomET;
				}
				
				if(randomET == 2)
					bSetarETInicial = true;
			}
			et[randomET].gameObject.transform.parent.transform.position =  vPontosParaNascer[pontoRandom].gameObject.transform.position;
				
			if(contTuto <= 3 && bSetarETInicial)
			{
				contTuto++;
				
				if(contTuto >= 1)
				{
					home.testeAnimacao.setaTuto.gameObject.transform.position = et[randomET].gameObject.transform.parent.transform.position;
					
					iTween.Stop(home.testeAnimacao.setaTuto.gameObject);
					iTween.ScaleTo(home.testeAnimacao.setaTuto.gameObject,iTween.Hash("delay",0.5f,"time",0.5f,"x",1f,"y",1f,"z",1f, "islocal", true,"easetype","easeOutBack"));
					iTween.ScaleTo(home.testeAnimacao.setaTuto.gameObject,iTween.Hash("delay",2.0f,"time",0.5f , "x", 0, "y", 0, "z", 0,"easetype","easeInBack","isLocal",true));
				}
			}
			
			// Stopping first cancels a shrink still running from an earlier hide, so it cannot
			// undo the 0.1 s grow to scaleInicial.
			iTween.Stop(et[randomET].transform.parent.transform.gameObject);
			iTween.ScaleTo(et[randomET].transform.parent.transform.gameObject,iTween.Hash("delay",0,"time",0.1f,"x",scaleInicial.x, "y", scaleInicial.y, "z", scaleInicial.z, "islocal", true,"easetype","easeInBack"));
			et[randomET].transform.parent.gameObject.animation.Stop();
			et[randomET].transform.parent.gameObject.animation.Play("ET");
				
			Invoke("liberaColliderInicial",0.1f);
		}
	}
	
	void liberaColliderInicial()
	{
		// Resetting here makes Update's 3 s limit count from when the et becomes hittable.
		timeRegistrado = Time.timeSinceLevelLoad;
	
		boxColiderAlien[randomET].enabled = true;
	}
	
	public void acertouAlien()
	{
		timeRegistrado = Time.timeSinceLevelLoad;
		// With every collider off, Update's timeout no longer applies, and the next appearance
		// waits for continua.
		for(int x=0;x<boxColiderAlien.Length;x++)
		{
			boxColiderAlien[x].enabled = false;
		}
		iTween.ScaleTo(et[randomET].transform.parent.transform.gameObject,iTween.Hash("delay",0,"time",0.5f,"x",0, "y", 0, "z", 0, "islocal", true,"easetype","easeInBack"));
		
	}
	
	public void continua()
	{
		timeRegistrado = Time.timeSinceLevelLoad;
		
		et[randomET].transform.parent.gameObject.animation.Stop("ET");
		Invoke("startPage",2f);
	}
	
	public void saiPagina()
	{
		bTerminou = true;
		if(boxColiderAlien[randomET])
		{
			for(int x=0;x<boxColiderAlien.Length;x++)
			{
				boxColiderAlien[x].enabled = false;
			}
			
			if(et[randomET])
			{
				iTween.Stop(et[randomET].transform.parent.transform.gameObject);
				iTween.ScaleTo(et[randomET].transform.parent.transform.gameObject,iTween.Hash("delay",0,"time",0.5f,"x",0, "y", 0, "z", 0, "islocal", true,"easetype","easeInBack"));
			}
		}
		
	}
	
	void Update()
	{
		// An enabled current collider marks an et that is showing and not yet hit.
		if(boxColiderAlien[randomET] && boxColiderAlien[randomET].enabled)
		{
			if(home)
			{
				if(home.guiFixa.pagesManager.CurrentPanel.name == "Lixo" || home.guiFixa.pagesManager.CurrentPanel.name == "VoltarRA")
				{
					if(Time.timeSinceLevelLoad - timeRegistrado > 3.0f)
					{
						timeRegistrado = Time.timeSinceLevelLoad;
						// Turning the colliders off keeps this block from firing again before the
						// startPage queued 2 s later.
						for(int x=0;x<boxColiderAlien.Length;x++)
						{
							boxColiderAlien[x].enabled = false;
						}
						iTween.Stop(et[randomET].transform.parent.transform.gameObject);
						iTween.ScaleTo(et[randomET].transform.parent.transform.gameObject,iTween.Hash("delay",0,"time",0.5f,"x",0, "y", 0, "z", 0, "islocal", true,"easetype","easeInBack"));
						Invoke("startPage",2f);
					}
				}
			}
		}
	}
	
	public void win()
	{
		iTween.ScaleTo(et[randomET].transform.parent.transform.gameObject,
		iTween.Hash("delay",0,"time",0.5f,"x",0, "y", 0, "z", 0, "islocal", true,"easetype","easeInBack"));
		
		if(modoPagina == "Astronauta1")
		{
			randomET = 0;
		}else if(modoPagina == "Astronauta2")
		{
			randomET = 1;	
		}else
		{
			randomET = 2;
		}
		// Moves to a fixed local position after 0.5 s, then from 1 s grows over 1.5 s to a uniform
		// scale of 0.35.
		iTween.MoveTo(et[randomET].gameObject.transform.parent.transform.gameObject,iTween.Hash("delay",0.5f,"time",0.1f,"x",0.0f, "y", -0.009146465f, "z", 0.0f, "easetype","easeInBack", "isLocal",true));
	
		iTween.ScaleTo(et[randomET].transform.parent.transform.gameObject,
		iTween.Hash("delay",1.0f,"time",1.5f,"x",0.35f, "y", 0.35f, "z", 0.35f, "islocal", true,"easetype","easeInBack"));
		
		et[randomET].transform.parent.gameObject.animation.CrossFade("win");
		
		for(int x=0;x<vColliderFinal.Length;x++)
			{
				vColliderFinal[x].gameObject.SetActive(true);
			}
	}
}
