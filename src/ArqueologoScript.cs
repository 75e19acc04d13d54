/*
 * Runs a placement puzzle page whose drag items and ghost slots pair by array index. Start hides
 * objAnimado and shrinks objScale to zero. startPage resets the ghosts and locks the drag
 * colliders, then 2.5 s later unlocks them and grows objScale back. colidiuCarro destroys a
 * matched item and restores its ghost, and checkWin calls win once no drag item is left; win
 * reveals the final objects and reports to home. While bLiberado holds, Update points the tutorial
 * arrow at the first remaining item after 4 s without activity.
 */
using UnityEngine;

public class ArqueologoScript : MonoBehaviour {
	
	/// <summary>
	/// Destroyed entries test false, which is how the later loops tell placed pieces from remaining
	/// ones. vItensGhost is read with the same index, so it needs at least as many entries.
	/// </summary>
	public GameObject[] vItensDrag;
	public  GameObject[] vItensGhost;
	public  GameObject[] vColliderFinal;
	
	/// <summary>
	/// Captured in Start before objScale is zeroed; liberaDrag tweens back to it.
	/// </summary>
	public Vector3 oldScale;
	public Animation objScale;
	public GameObject objAnimado;
	
	public Material mGhost;
	public Material mGhostVermelho;
	public Material mOriginal;
	
	public Home home;
	
	bool bLiberado = false;
	
	/// <summary>
	/// Time of the last activity; Update shows the arrow once more than timeToShowTuto seconds have
	/// passed, and timeSetaTutorial is the delay before the arrow shrinks.
	/// </summary>
	float timeRegistrado;
	float timeToShowTuto = 4.0f;
	float timeSetaTutorial = 2.0f;
	
	// Use this for initialization
	void Start () {
		objAnimado.gameObject.SetActiveRecursively(false);
		oldScale = objScale.gameObject.transform.localScale;
		objScale.gameObject.transform.localScale = new Vector3(0,0,0);
	}
	
	public void startPage()
	{
		for(int x=0;x<vColliderFinal.Length;x++)
		{
			vColliderFinal[x].gameObject.SetActive(false);
		}
		
		for(int x=0;x<vItensGhost.Length;x++)
		{
			vItensGhost[x].renderer.material = mGhost;
		}
		tiraDrag();
		Invoke("liberaDrag",2.5f);
		
		bLiberado = true;
		timeRegistrado = Time.timeSinceLevelLoad;
		
	}
	
	void tiraDrag()
	{
		for(int x=0;x<vItensDrag.Length;x++)
		{
				// Iterating a Transform visits only direct children, so colliders deeper in the
				// hierarchy are not toggled.
				foreach(Transform t in vItensDrag[x].transform)
				{
					if(t.gameObject.collider)
					{
						t.gameObject.collider.enabled = false;
					}
				}
			
		}
	}
	void liberaDrag()
	{
		for(int x=0;x<vItensDrag.Length;x++)
		{
				foreach(Transform t in vItensDrag[x].transform)
				{
					if(t.gameObject.collider)
					{
						t.gameObject.collider.enabled = true;
						t.gameObject.collider.rigidbody.isKinematic = false;
					}
				}
		}
		iTween.ScaleTo(objScale.gameObject,iTween.Hash("time",0.5f,"x",oldScale.x, "y", oldScale.y, "z", oldScale.z, "islocal", true,"easetype","easeOutBack"));
	}
	public void colidiuCarro(GameObject go)
	{
		for(int x=0;x<vItensDrag.Length;x++)
		{
			if(vItensDrag[x] && vItensDrag[x].gameObject.name == go.gameObject.name)
			{
				home.posicaoParaParticula =  go.gameObject.transform.position;
				vItensGhost[x].renderer.material = mOriginal;
				
				// Read once so that the second tween, starting 0.1 s later, returns to the
				// pre-pulse size: for example 1 grows to 1.1 and goes back to 1.
				Vector3 scale = vItensGhost[x].gameObject.transform.localScale;
			
				iTween.ScaleTo(vItensGhost[x].gameObject,iTween.Hash("time",0.5f,"x",scale.x * 1.1f, "y", scale.y * 1.1f, "z", scale.z * 1.1f, "islocal", true,"easetype","easeOutElastic"));
				iTween.ScaleTo(vItensGhost[x].gameObject,iTween.Hash("time",0.5f,"delay",0.1f,"x",scale.x, "y", scale.y, "z", scale.z, "islocal", true,"easetype","easeOutElastic"));
				
				Destroy(go);
			}
		}
		// Delayed so the Destroy above has taken effect before the remaining pieces are counted;
		// a check still waiting is dropped, so two quick placements count once.
		CancelInvoke("checkWin");
		Invoke("checkWin",0.5f);
	}
	
	/// <summary>
	/// Unity's null check treats destroyed objects as false, so n counts the unplaced pieces; win
	/// follows 0.5 s after n reaches zero.
	/// </summary>
	void checkWin()
	{
		int n = 0;
		for(int x=0;x<vItensDrag.Length;x++)
		{
			if(vItensDrag[x])
			{
				n++;
			}
		}
		
		if(n==0)
			Invoke("win",0.5f);
	}
	
	public void revelouPeca(GameObject go)
	{
		for(int x=0;x<vItensDrag.Length;x++)
		{
			// Matches by transform identity rather than by name as colidiuCarro does; the ghost
			// turns red and gets the same 1.1 pulse.
			if(vItensDrag[x] && vItensDrag[x].gameObject.transform == go.gameObject.transform)
			{
				vItensGhost[x].renderer.material = mGhostVermelho;
				
				iTween.ScaleTo(vItensGhost[x].gameObject,iTween.Hash("time",0.5f,"delay",0.0f,"x",vItensGhost[x].gameObject.transform.localScale.x * 1.1f, "y", vItensGhost[x].gameObject.transform.localScale.y * 1.1f, "z", vItensGhost[x].gameObject.transform.localScale.z * 1.1f, "islocal", true,"easetype","easeOutElastic"));
				iTween.ScaleTo(vItensGhost[x].gameObject,iTween.Hash("time",0.5f,"delay",0.1f,"x",vItensGhost[x].gameObject.transform.localScale.x, "y", vItensGhost[x].gameObject.transform.localScale.y, "z", vItensGhost[x].gameObject.transform.localScale.z, "islocal", true,"easetype","easeOutElastic"));
			}
		}
	}
	
	/// <summary>
	/// Placed pieces have null drag slots, so their ghosts keep mOriginal.
	/// </summary>
	public void voltaPecasGhostAzul()
	{
		for(int x=0;x<vItensDrag.Length;x++)
		{
			if(vItensDrag[x])
			{	
				vItensGhost[x].renderer.material = mGhost;
			}
		}
	}
	
	public void iniciaSaida()
	{
		if(objScale)
		{
			iTween.ScaleTo(objScale.gameObject,iTween.Hash("time",0.5f,"x",0, "y", 0, "z", 0, "islocal", true,"easetype","easeInBack"));
		}
	}
	
	void win()
	{
		objScale.animation.CrossFade("gritando");
		
		for(int x=0;x<vColliderFinal.Length;x++)
		{
			vColliderFinal[x].gameObject.SetActive(true);
		}

		objAnimado.gameObject.SetActiveRecursively(true);
		for(int x=0;x<vItensGhost.Length;x++)
		{
			Destroy(vItensGhost[x].gameObject);
		}
		
		Invoke("winDelay",0.1f);
		
	}
	void winDelay()
	{
		home.ganhouPagina("arqueologo");
	}
	
	void Update()
	{
		if(bLiberado && home)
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
	
	/// <summary>
	/// Resetting the timer first makes the arrow repeat every 4 s. When no piece remains, bLiberado
	/// clears and Update stops checking. iTween.Stop drops earlier arrow tweens; the arrow then
	/// grows after 0.5 s and shrinks after timeSetaTutorial.
	/// </summary>
	void mostraSeta()
	{
		if(bLiberado)
		{
			timeRegistrado = Time.timeSinceLevelLoad;
			int index = -1;
			for(int i = 0;i<vItensDrag.Length;i++)
			{
				if(index == -1 && vItensDrag[i])
					index = i;
			}
			
			if(index == -1)
			{
				bLiberado = false;
			}else if(vItensDrag[index].gameObject)
			{
				home.testeAnimacao.setaTuto.gameObject.transform.position  = vItensDrag[index].gameObject.transform.position;
				iTween.Stop(home.testeAnimacao.setaTuto.gameObject);
				iTween.ScaleTo(home.testeAnimacao.setaTuto.gameObject,iTween.Hash("delay",0.5f,"time",0.5f,"x",1f,"y",1f,"z",1f, "islocal", true,"easetype","easeOutBack"));
				iTween.ScaleTo(home.testeAnimacao.setaTuto.gameObject,iTween.Hash("delay",timeSetaTutorial,"time",0.5f , "x", 0, "y", 0, "z", 0,"easetype","easeInBack","isLocal",true));
			}
		}
	}
	
	/// <summary>
	/// Any call while active postpones the next arrow by a full timeToShowTuto.
	/// </summary>
	public void pegouTuto(GameObject go)
	{
		if(bLiberado)
		{
			timeRegistrado = Time.timeSinceLevelLoad;
		}
	}
}
