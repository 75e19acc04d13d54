/*
 * Runs a drag-to-place page. startPage hides the final colliders, resets the ghosts to mGhost,
 * disables the items' child colliders and re-enables them 2.5 s later while objScale grows back
 * from zero. Each item passed to colidiuCarro restores its ghost's mOriginal material, pulses it
 * and is destroyed; a deferred checkWin counts the remaining items and, when none are left, win
 * plays the flying animation, enables the final colliders and animated object and reports to home.
 * An idle timer in Update points the tutorial arrow at the first remaining item.
 */
using UnityEngine;

public class MecanicoScript : MonoBehaviour
{
	public GameObject[] vItensDrag;
	public GameObject[] vItensGhost;
	public GameObject[] vColliderFinal;
	
	/// <summary>
	/// Saved in Start before objScale is shrunk to zero; liberaDrag tweens back to it.
	/// </summary>
	public Vector3 oldScale;
	public Animation objScale;
	
	public GameObject objAnimado;
	
	public Material mGhost;
	public Material mGhostVermelho;
	
	public Material mOriginal;
	
	public Home home;
	
	/// <summary>
	/// Armed by startPage and cleared by mostraSeta once no items remain.
	/// </summary>
	private bool bLiberado = false;
	private float timeRegistrado;
	private float timeToShowTuto = 4f;
	private float timeSetaTutorial = 2f;
	
	// Use this for initialization
	void Start ()
	{
		// Start must run before startPage, so oldScale holds the real scale rather than zero.
		objAnimado.gameObject.SetActiveRecursively(false);
		oldScale = objScale.gameObject.transform.localScale;
		objScale.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
	}
	
	public void startPage()
	{
		for(int a=0; a<vColliderFinal.Length; a++)
		{
			vColliderFinal[a].gameObject.SetActive(false);
		}
		for(int a=0; a<vItensGhost.Length; a++)
		{
			vItensGhost[a].renderer.material = mGhost;
		}
		
		tiraDrag();
		
		// Items stay locked for 2.5 s while the tutorial timer starts at once.
		Invoke("liberaDrag", 2.5f);
		bLiberado = true;
		timeRegistrado = Time.timeSinceLevelLoad;	
	}
	
	void tiraDrag()
	{
		for(int a=0; a<vItensDrag.Length; a++)
			{
			foreach(Transform child in vItensDrag[a].transform)
				{			
					if(child.gameObject.collider)
					{
						child.gameObject.collider.enabled = false;
					}
				}			
			}
	}
	
	void liberaDrag()
	{
		for(int a=0; a<vItensDrag.Length; a++)
			{
			foreach(Transform child in vItensDrag[a].transform)
				{			
					if(child.gameObject.collider)
					{
						child.gameObject.collider.enabled = true;
						// Every child with a collider needs an attached rigidbody; turning
						// kinematic off lets physics move it.
						child.gameObject.collider.rigidbody.isKinematic = false;
					}
				}			
			}
		
		iTween.ScaleTo(objScale.gameObject, iTween.Hash("time", 0.5f , "x", oldScale.x, 
			"y", oldScale.y, "z", oldScale.z, 
			"islocal", true, "easetype", "easeOutBack"));
	}

	public void colidiuCarro(GameObject go)
	{
		for(int a=0; a<vItensDrag.Length; a++)
		{
			// Items are matched by name, so every item sharing go's name is placed by one call;
			// entries already destroyed read as null and are skipped.
			if(vItensDrag[a] && vItensDrag[a].gameObject.name == go.gameObject.name)
			{
				home.posicaoParaParticula = go.gameObject.transform.position;
				
				vItensGhost[a].renderer.material = mOriginal;
				Vector3 sizeTemp = vItensGhost[a].gameObject.transform.localScale;
				// Up 10% then back to sizeTemp after 0.1 s: a scale of 1 bounces toward 1.1 and
				// settles at 1.
				iTween.ScaleTo(vItensGhost[a].gameObject, iTween.Hash("time", 0.5f , "x", sizeTemp.x*1.1f, "y", sizeTemp.y*1.1f, "z", sizeTemp.z*1.1f, 
					"islocal", true, "easetype", "easeOutElastic"));
				iTween.ScaleTo(vItensGhost[a].gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", sizeTemp.x, "y", sizeTemp.y, "z", sizeTemp.z, 
					"islocal", true, "easetype", "easeOutElastic"));
				Destroy(go);
			}
		}
		// Deferred so the destroyed objects read as null by the time the count runs; a check still
		// waiting is dropped, so two quick placements count once.
		CancelInvoke("checkWin");
		Invoke("checkWin", 0.5f);
	}
	
	void checkWin()
	{
		int contador = 0; 
		for(int a=0; a<vItensDrag.Length; a++)
		{		
			if(vItensDrag[a])
			{
				contador++;
			}
		}
		
		// Destroyed items compare as null, so zero means every item has been placed.
		if(contador == 0)
		{
			Invoke("win", 0.5f);
		}
	}
	
	
	public void revelouPeca(GameObject go)
	{
		for(int a=0; a<vItensDrag.Length; a++)
		{
			// Matched by transform; the ghost turns mGhostVermelho, and voltaPecasGhostAzul sets
			// mGhost back for items still present.
			if(vItensDrag[a] && vItensDrag[a].gameObject.transform == go.gameObject.transform)
			{				
				vItensGhost[a].renderer.material = mGhostVermelho;
			}
		}
	}
	
	public void voltaPecasGhostAzul()
	{
		for(int a=0; a<vItensDrag.Length; a++)
		{
			if(vItensDrag[a])
			{	
				vItensGhost[a].renderer.material = mGhost;
			}
		}
	}

	public void iniciaSaida()
	{
		if(objScale)
		{	
			iTween.ScaleTo(objScale.gameObject, iTween.Hash("time", 0.5f , "x", 0, 
				"y", 0, "z", 0, "islocal", true, "easetype", "easeInBack"));
		}
	}
	
	void win()
	{	
		objScale.animation.CrossFade("voando");
		
		for(int a=0; a<vColliderFinal.Length; a++)
		{
			vColliderFinal[a].gameObject.SetActive(true);
		}
		
		objAnimado.gameObject.SetActiveRecursively(true);
		
		for(int a=0; a<vItensGhost.Length; a++)
		{
			Destroy(vItensGhost[a].gameObject);
		}
		
		// home hears of the win at least 1.1 s after the last placement: 0.5 s for checkWin, 0.5 s
		// for win, then this 0.1 s.
		Invoke("winDelay", 0.1f);
	}
	
	void winDelay()
	{
		home.ganhouPagina("mecanico");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(bLiberado)
		{
			if(home)
			{
				if(home.guiFixa.pagesManager.CurrentPanel.name == "Lixo" || home.guiFixa.pagesManager.CurrentPanel.name == "VoltarRA")
				{
					if(Time.timeSinceLevelLoad - timeRegistrado > timeToShowTuto)
					{
						mostraSeta();	
					}
				}
			}
		}	
	}
	
	void mostraSeta()
	{
		if(bLiberado)
		{
			timeRegistrado = Time.timeSinceLevelLoad;
			int codigo = -1;
			for(int a=0; a<vItensDrag.Length; a++)
			{
				// codigo keeps the first hit, so the arrow targets the lowest remaining index.
				if(codigo == -1 && vItensDrag[a])
				{
					codigo = a;
				}
			}	
			
			if(codigo == -1)
			{
				bLiberado = false;
			}
			else if(vItensDrag[codigo].gameObject)
			{
				home.testeAnimacao.setaTuto.gameObject.transform.position = vItensDrag[codigo].gameObject.transform.position;	
			
				iTween.Stop(home.testeAnimacao.setaTuto.gameObject);
				iTween.ScaleTo(home.testeAnimacao.setaTuto.gameObject,iTween.Hash("delay", 0.5f, 
					"time", 0.5f , "x", 1f, "y", 1f, "z", 1f, 
					"islocal", true, "easetype", "easeOutBack"));
				iTween.ScaleTo(home.testeAnimacao.setaTuto.gameObject,iTween.Hash("delay", timeSetaTutorial, 
					"time", 0.5f , "x", 0, "y", 0, "z", 0, "easetype", "easeInBack", "isLocal", true));
				
			}
		}
	}

	public void pegouTuto(GameObject go)
	{
		// A pickup counts as activity, so the arrow waits another timeToShowTuto seconds.
		if(bLiberado)
		{
			timeRegistrado = Time.timeSinceLevelLoad;
		}
	}
	

}
