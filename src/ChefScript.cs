/*
 * Once startPage has run, points a tutorial arrow at the first vObjTuto entry not yet marked in
 * bObjTuto after more than 4 s without activity on the "Lixo" or "VoltarRA" panel. pegouTuto marks
 * entries by name and resets the timer. When no unmarked entry is left, bLiberado clears and the
 * arrow stops.
 */
using UnityEngine;

public class ChefScript : MonoBehaviour {
	
	public GameObject objCongrats;
	public GameObject objToChangeParentStart;
	
	public TesteAnimacao testeAnimacao;
	
	float timeRegistrado;
	
	bool bLiberado = false;
	
	public GameObject[] vObjTuto;
	/// <summary>
	/// Parallel to vObjTuto by index, so it needs at least as many entries.
	/// </summary>
	public bool[] bObjTuto;
	
	float timeToShowTuto = 4.0f;
	float timeSetaTutorial = 2.0f;
	
	// Use this for initialization
	void Start () {
	}
	
	public void startPage()
	{
		bLiberado = true;
		timeRegistrado = Time.timeSinceLevelLoad;
	}
	void Update()
	{
		if(bLiberado && testeAnimacao)
		{
			if(testeAnimacao.home.guiFixa.pagesManager.CurrentPanel.name == "Lixo" || testeAnimacao.home.guiFixa.pagesManager.CurrentPanel.name == "VoltarRA")
			{
				if(Time.timeSinceLevelLoad - timeRegistrado > timeToShowTuto)
				{
					mostraSeta();
				}
			}	
		}
	}
	
	void mostraSeta()
	{
		if(bLiberado)
		{
			timeRegistrado = Time.timeSinceLevelLoad;
			int index = -1;
			for(int i = 0;i<vObjTuto.Length;i++)
			{
				if(bObjTuto[i] == false && index == -1 && vObjTuto[i])
					index = i;
			}
			
			if(index == -1)
			{
				bLiberado = false;
			}else if(vObjTuto[index].gameObject)
			{
				testeAnimacao.setaTuto.gameObject.transform.position  = vObjTuto[index].gameObject.transform.position;
				iTween.Stop(testeAnimacao.setaTuto.gameObject);
				iTween.ScaleTo(testeAnimacao.setaTuto.gameObject,iTween.Hash("delay",0.5f,"time",0.5f,"x",1f,"y",1f,"z",1f, "islocal", true,"easetype","easeOutBack"));
				iTween.ScaleTo(testeAnimacao.setaTuto.gameObject,iTween.Hash("delay",timeSetaTutorial,"time",0.5f , "x", 0, "y", 0, "z", 0,"easetype","easeInBack","isLocal",true));
			}
		}
	}
	
	public void pegouTuto(GameObject go)
	{
		// An object named "BGColisaoMira" neither marks an entry nor resets the timer; names that
		// match no entry also change nothing.
		if(bLiberado && go.gameObject.name != "BGColisaoMira")
		{
				for(int x=0;x<vObjTuto.Length;x++)
				{
					if(vObjTuto[x] && vObjTuto[x].gameObject.name == go.gameObject.name)
					{
						bObjTuto[x] = true;
						timeRegistrado = Time.timeSinceLevelLoad;
					}
				}
		}
	}
}
