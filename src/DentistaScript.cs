/*
 * Runs one of four tooth-care pages chosen by modoPagina. startPage hides every tooth group, shows
 * the tool and the floor, dino and neck textures for that mode, and gives the target teeth trigger
 * colliders plus a per-mode component. Those teeth report back through checkTodos, which marks
 * their slot in vBool and, once enough slots are marked, sets completou, tells home the page was
 * won and enables the PingPong under BN_AbreBoca. While the Lixo or VoltarRA panel is current,
 * Update shows a tutorial arrow over the first unmarked tooth after timeToShowTuto idle seconds.
 * startPage must run first, since it arms bLiberado and starts the timer.
 */
using UnityEngine;

public class DentistaScript : MonoBehaviour
{
	public string modoPagina = "Dentista1";
	
	/// <summary>
	/// One flag per tooth slot, set when checkTodos receives that tooth; the count of true entries
	/// decides completion.
	/// </summary>
	private bool[] vBool;
	public GameObject[] vDentesPodres;
	public GameObject[] vDentesBrancos;
	public GameObject[] vDentesAparelhos;
	public GameObject[] vAparelhos;
	
	public Material mGhost;
	public Material mDenteBranco;

	public GameObject escova;
	public GameObject fioDental;
	public GameObject denteOuro;
	public GameObject pasta;

	public Texture2D[] textureChao;
	public Texture2D[] textureDino;
	public Texture2D[] texturePesoco;

	public Material mChao;
	public Material mDino;
	public Material mPescoco;

	public Home home;
	
	public GameObject bocaPivotBaixoEsq;
	public GameObject bocaPivotBaixoDir;
	
	/// <summary>
	/// True from startPage until mostraSeta finds no unmarked tooth; gates the tutorial arrow and
	/// its timer resets.
	/// </summary>
	private bool bLiberado = false;
	/// <summary>
	/// Time.timeSinceLevelLoad of the last start, report or arrow pulse; Update measures idle time
	/// from it.
	/// </summary>
	private float timeRegistrado;
	/// <summary>
	/// Idle seconds before the arrow appears; timeSetaTutorial is the delay before it shrinks away
	/// again.
	/// </summary>
	private float timeToShowTuto = 4f;
	private float timeSetaTutorial = 2f;
	/// <summary>
	/// Set once the page is won; after that checkTodos does nothing and the arrow stays off.
	/// </summary>
	private bool completou = false;
	
	// Use this for initialization
	void Start ()
	{
		// The length comes from vDentesPodres, so that array must be assigned before Start; the
		// loop sets the new flags to false explicitly.
		vBool = new bool[vDentesPodres.Length];
		for(int a=0; a<vDentesPodres.Length; a++)
		{
			vBool[a] = false;
		}
	}
	
	/// <summary>
	/// Rebuilds the page for the current modoPagina; a mode string other than Dentista1 to
	/// Dentista4 leaves every group hidden but still arms the tutorial timer.
	/// </summary>
	public void startPage()
	{
		completou = false;
		
		// All four groups are hidden first, so each mode below shows only what it turns back on.
		for(int a=0; a<vDentesPodres.Length; a++)
		{
			vDentesPodres[a].gameObject.SetActive(false);
		}
		
		for(int a=0; a<vDentesBrancos.Length; a++)
		{
			vDentesBrancos[a].gameObject.SetActive(false);
		}
		
		for(int a=0; a<vDentesAparelhos.Length; a++)
		{
			vDentesAparelhos[a].gameObject.SetActive(false);
		}
		
		for(int a=0; a<vAparelhos.Length; a++)
		{
			vAparelhos[a].gameObject.SetActive(false);
		}
		
		if(modoPagina == "Dentista1")
		{
			escova.gameObject.SetActive(true);
			fioDental.gameObject.SetActive(false);
			pasta.gameObject.SetActive(false);
			denteOuro.gameObject.SetActive(false);
			// Texture arrays are indexed by mode, 0 for Dentista1 up to 3 for Dentista4, so each
			// needs at least four entries.
			mChao.mainTexture = textureChao[0];
			mDino.mainTexture = textureDino[0];
			mPescoco.mainTexture = texturePesoco[0];
			for(int a=0; a<vDentesPodres.Length; a++)
			{
				vDentesPodres[a].gameObject.SetActive(true);
				vDentesPodres[a].AddComponent<OnMouseDownDragg>();
				vDentesPodres[a].AddComponent<BoxCollider>();
				BoxCollider boxes = vDentesPodres[a].GetComponent<BoxCollider>();
				boxes.size = new Vector3(0.04f,0.045f,0.05f);
				vDentesPodres[a].gameObject.collider.isTrigger = true;
				vDentesPodres[a].AddComponent<Rigidbody>();
				// With gravity off and the body kinematic, physics does not move the tooth, while
				// its trigger can still report contacts.
				vDentesPodres[a].rigidbody.mass = 0.1f;
				vDentesPodres[a].rigidbody.useGravity = false;
				vDentesPodres[a].rigidbody.isKinematic = true;
				vDentesPodres[a].layer = 17;
				vDentesPodres[a].tag = "CerejaBox";
			}
		}
		else if(modoPagina == "Dentista2")
		{
			escova.gameObject.SetActive(false);
			fioDental.gameObject.SetActive(true);
			pasta.gameObject.SetActive(false);
			denteOuro.gameObject.SetActive(false);
			mChao.mainTexture = textureChao[1];
			mDino.mainTexture = textureDino[1];
			mPescoco.mainTexture = texturePesoco[1];
			for(int a=0; a<vDentesBrancos.Length; a++)
			{
				vDentesBrancos[a].gameObject.SetActive(true);
				// White teeth start with the mGhost material; checkTodos swaps in mDenteBranco
				// when one is filled.
				vDentesBrancos[a].renderer.material = mGhost;
				vDentesBrancos[a].AddComponent<ColliderMaterial>();
				vDentesBrancos[a].AddComponent<BoxCollider>();
				BoxCollider boxes = vDentesBrancos[a].GetComponent<BoxCollider>();
				boxes.size = new Vector3(0.04f,0.045f,0.05f);
				vDentesBrancos[a].gameObject.collider.isTrigger = true;
				vDentesBrancos[a].layer = 17;
			}
		}
		else if(modoPagina == "Dentista3")
		{
			escova.gameObject.SetActive(false);
			fioDental.gameObject.SetActive(false);
			pasta.gameObject.SetActive(true);
			denteOuro.gameObject.SetActive(false);
			mChao.mainTexture = textureChao[2];
			mDino.mainTexture = textureDino[2];
			mPescoco.mainTexture = texturePesoco[2];
			for(int a=0; a<vDentesPodres.Length; a++)
			{
				vDentesPodres[a].gameObject.SetActive(true);
				// Rotten teeth are the targets in this mode, with the white teeth also shown;
				// checkTodos disables a target's collider once it reports.
				vDentesPodres[a].AddComponent<ColliderScaleDown>();
				vDentesPodres[a].AddComponent<BoxCollider>();
				BoxCollider boxes = vDentesPodres[a].GetComponent<BoxCollider>();
				boxes.size = new Vector3(0.04f,0.045f,0.05f);
				vDentesPodres[a].gameObject.collider.isTrigger = true;
				vDentesPodres[a].layer = 17;
			}
			for(int a=0; a<vDentesBrancos.Length; a++)
			{
				vDentesBrancos[a].gameObject.SetActive(true);
			}
		}
		else if(modoPagina == "Dentista4")
		{
			escova.gameObject.SetActive(false);
			fioDental.gameObject.SetActive(false);
			pasta.gameObject.SetActive(false);
			denteOuro.gameObject.SetActive(true);
			mChao.mainTexture = textureChao[3];
			mDino.mainTexture = textureDino[3];
			mPescoco.mainTexture = texturePesoco[3];
			for(int a=0; a<vDentesBrancos.Length; a++)
			{
				vDentesBrancos[a].gameObject.SetActive(true);
				// White teeth are the targets here while the rotten teeth and braces stay visible;
				// checkTodos later reveals the matching vDentesAparelhos entry.
				vDentesBrancos[a].AddComponent<ColliderMaterial>();
				vDentesBrancos[a].AddComponent<BoxCollider>();
				BoxCollider boxes = vDentesBrancos[a].GetComponent<BoxCollider>();
				boxes.size = new Vector3(0.04f,0.045f,0.05f);
				vDentesBrancos[a].gameObject.collider.isTrigger = true;
				vDentesBrancos[a].layer = 17;
			}
			for(int a=0; a<vDentesPodres.Length; a++)
			{
				vDentesPodres[a].gameObject.SetActive(true);
			}
			for(int a=0; a<vAparelhos.Length; a++)
			{
				vAparelhos[a].gameObject.SetActive(true);
			}
		}
		// Arms the tutorial arrow and starts its idle timer.
		bLiberado = true;
		timeRegistrado = Time.timeSinceLevelLoad;
	}

	/// <summary>
	/// Called with the treated tooth; each mode marks the matching slot, recounts the marked slots
	/// and wins when the count reaches that mode's tooth count. A go that matches no tooth still
	/// resets the timer and the particle position.
	/// </summary>
	public void checkTodos(GameObject go)
	{
		if(bLiberado && completou == false)
		{
			// Any report counts as activity and pushes the arrow back by another timeToShowTuto
			// seconds.
			timeRegistrado = Time.timeSinceLevelLoad;
		}

		if(completou == false)
		{
			// Stored before the win check, so the position is also set for the report that
			// completes the page.
			home.posicaoParaParticula = go.gameObject.transform.position;
			
			if(modoPagina == "Dentista1")
			{
				int contador = 0; 
				//Pega a lista de GameObjectsalvo do personagem
				for(int a=0; a<vDentesPodres.Length; a++)
				{
					//Encontrei o que eu tenho q mudar no vetor de bools
					if(vDentesPodres[a].gameObject == go)
					{
						// A repeated report for the same tooth sets the same flag again, so
						// duplicates do not raise the count.
						vBool[a] = true;
					}
				}
				
				///Check all 
				for(int x = 0; x < vBool.Length; x++)
				{
					///Se o bool do gameObject na posicao x for true
					if(vBool[x] == true)
					{
						///Adiciona no contador
						contador++;
					}
				}
				
				///Compara se o contador eh igual a quantidade de passos do problema
				if(contador >= vDentesPodres.Length)
				{		
					// Example: with 6 rotten teeth the sixth distinct report brings contador to 6
					// and wins; completou then stops later reports from winning again.
					completou = true;
					home.ganhouPagina("dentista");
					
					// Needs an active object named BN_AbreBoca; the first PingPong found on it or
					// its children is enabled, and nothing more happens if there is none.
					GameObject abreBoca = GameObject.Find("BN_AbreBoca");
					PingPong pingPong = abreBoca.gameObject.GetComponentInChildren<PingPong>();
					if(pingPong)
					{
						pingPong.enabled = true;
					}
				}
			}
			else if(modoPagina == "Dentista2")
			{
				int contador = 0; 
	
				//Pega a lista de GameObjectsalvo do personagem
				for(int a=0; a<vDentesBrancos.Length; a++)
				{
					//Encontrei o que eu tenho q mudar no vetor de bools
					if(vDentesBrancos[a].gameObject == go)
					{
						// Here the flag positions follow vDentesBrancos; the filled tooth gets
						// mDenteBranco and loses its collider so it cannot report again.
						vBool[a] = true;
						vDentesBrancos[a].renderer.material = mDenteBranco;
						vDentesBrancos[a].gameObject.collider.enabled = false;
					}
				}
				
				///Check all 
				for(int x = 0; x < vBool.Length; x++)
				{
					///Se o bool do gameObject na posicao x for true
					if(vBool[x] == true)
					{
						///Adiciona no contador
						contador++;
					}
				}
				
				///Compara se o contador eh igual a quantidade de passos do problema
				if(contador >= vDentesBrancos.Length)
				{			
					completou = true;
					home.ganhouPagina("dentista");
					
					GameObject abreBoca = GameObject.Find("BN_AbreBoca");
					PingPong pingPong = abreBoca.gameObject.GetComponentInChildren<PingPong>();
					if(pingPong)
					{
						pingPong.enabled = true;
					}
				}
			}
			else if(modoPagina == "Dentista3")
			{
				int contador = 0; 
				//Pega a lista de GameObjectsalvo do personagem
				for(int a=0; a<vDentesPodres.Length; a++)
				{
					//Encontrei o que eu tenho q mudar no vetor de bools
					if(vDentesPodres[a].gameObject == go)
					{
						vBool[a] = true;
						
						// Disabling the collider keeps this tooth from triggering again.
						vDentesPodres[a].gameObject.collider.enabled = false;
					}
				}
				
				///Check all 
				for(int x = 0; x < vBool.Length; x++)
				{
					///Se o bool do gameObject na posicao x for true
					if(vBool[x] == true)
					{
						///Adiciona no contador
						contador++;
					}
				}
				
				///Compara se o contador eh igual a quantidade de passos do problema
				if(contador >= vDentesPodres.Length)
				{			
					completou = true;
					home.ganhouPagina("dentista");
					
					GameObject abreBoca = GameObject.Find("BN_AbreBoca");
					PingPong pingPong = abreBoca.gameObject.GetComponentInChildren<PingPong>();
					if(pingPong)
					{
						pingPong.enabled = true;
					}
				}
			}
			else if(modoPagina == "Dentista4")
			{
				int contador = 0; 
				//Pega a lista de GameObjectsalvo do personagem
				for(int a=0; a<vDentesBrancos.Length; a++)
				{
					//Encontrei o que eu tenho q mudar no vetor de bools
					if(vDentesBrancos[a].gameObject == go)
					{
						vBool[a] = true;

						// The same position a is used in vDentesAparelhos and vDentesPodres, so
						// those arrays must list teeth in the same order as vDentesBrancos; the
						// brace appears and the rotten tooth's renderer is hidden.
						vDentesAparelhos[a].gameObject.SetActive(true);
						vDentesBrancos[a].gameObject.collider.enabled = false;
						vDentesPodres[a].gameObject.renderer.enabled = false;
					}
				}
				
				///Check all 
				for(int x = 0; x < vBool.Length; x++)
				{
					///Se o bool do gameObject na posicao x for true
					if(vBool[x] == true)
					{
						///Adiciona no contador
						contador++;
					}
				}
				
				///Compara se o contador eh igual a quantidade de passos do problema
				if(contador >= vDentesBrancos.Length)
				{			
					completou = true;
					home.ganhouPagina("dentista");
					GameObject abreBoca = GameObject.Find("BN_AbreBoca");
					PingPong pingPong = abreBoca.gameObject.GetComponentInChildren<PingPong>();
					if(pingPong)
					{
						pingPong.enabled = true;
					}
				}
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Example: startPage at 10 s with no reports shows the arrow on the first qualifying frame
		// after 14 s; mostraSeta resets the timer, so pulses repeat about every 4 s.
		if(bLiberado && completou == false)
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
	
	/// <summary>
	/// Picks the lowest unmarked index whose tooth still exists, moves the arrow there and pulses
	/// it: grow to scale 1 after 0.5 s, shrink to 0 after timeSetaTutorial. With no unmarked tooth
	/// left it disarms instead.
	/// </summary>
	void mostraSeta()
	{
		if(bLiberado && completou == false)
		{
			timeRegistrado = Time.timeSinceLevelLoad;
			int codigo = -1;
			for(int a=0; a<vBool.Length; a++)
			{
				// Dentista1 and Dentista3 point at rotten teeth, every other mode at white teeth.
				if(modoPagina == "Dentista1" || modoPagina == "Dentista3")
				{
					if(vBool[a] == false && vDentesPodres[a] && codigo == -1)
					{
						codigo = a;
					}
				}
				else
				{
					if(vBool[a] == false && vDentesBrancos[a] && codigo == -1)
					{
						codigo = a;
					}
				}
			}
				
			if(codigo == -1)
			{
				bLiberado = false;
			}
			else
			{
				if(modoPagina == "Dentista1" || modoPagina == "Dentista3")
				{
					if(vDentesPodres[codigo].gameObject)
					{
						home.testeAnimacao.setaTuto.gameObject.transform.position = vDentesPodres[codigo].gameObject.transform.position;
					}
				}
				else if(modoPagina == "Dentista2" || modoPagina == "Dentista4")
				{
					if(vDentesBrancos[codigo].gameObject)
					{
						home.testeAnimacao.setaTuto.gameObject.transform.position = vDentesBrancos[codigo].gameObject.transform.position;	
					}
				}
				
				// Stopping running tweens keeps an earlier pulse from overlapping the new one.
				iTween.Stop(home.testeAnimacao.setaTuto.gameObject);
				iTween.ScaleTo(home.testeAnimacao.setaTuto.gameObject,iTween.Hash("delay", 0.5f, 
					"time", 0.5f , "x", 1f, "y", 1f, "z", 1f, 
					"islocal", true, "easetype", "easeOutBack"));
				iTween.ScaleTo(home.testeAnimacao.setaTuto.gameObject,iTween.Hash("delay", timeSetaTutorial, 
					"time", 0.5f , "x", 0, "y", 0, "z", 0, "easetype", "easeInBack", "isLocal", true));
			}
		}
	}

}
