/*
 * Drives a paged trophy screen with eight item buttons in a two-by-four grid, listing either
 * backpack objects or book pages depending on the static categoria. On OnEnter, montaItens builds
 * stringFinal and the parallel unlock flags vJaPage from TesteAnimacao's comma-separated
 * sequences, then mostraItems fills the buttons for the current page. Every button follows one
 * pattern: a tap plays a grow-and-settle iTween bounce, and Invoke runs the real action 0.5
 * seconds later. Unlocked backpack items go through ativaObjeto, which hides the pages, player and
 * gameplay and shows the loaded prefab in containerObjeto; voltarOrbitDelay undoes those steps.
 * Unlocked book items instead hand their name to TesteAnimacao.forcaPagina.
 */
using System;
using UnityEngine;

public class Trofeus : UIPage {
	public GameObject gameplay;
	public Jogador jogador;
	/// <summary>
	/// Static, so one value is shared by all instances. OnEnter and montaItens treat any value
	/// other than "livro" as the backpack, while the btnNDelay methods treat anything other than
	/// "mochila" as the book.
	/// </summary>
	public static string categoria = "mochila";	//mochila ou livro	
	/// <summary>
	/// Object instance created by ativaObjeto. It is destroyed before a new one is created and when
	/// leaving through voltarDelay.
	/// </summary>
	public GameObject itemInserido;
	public GameObject containerObjeto;
	public GameObject transformOrbit;
	public GameObject transformRA;
	public TesteAnimacao testeAnimacao;
	public GameObject paginaEsquerda;
	
	public UIButton btnVoltar;
	public UIButton btnVoltarOrbit;
	public GameObject tituloMochila;
	public GameObject tituloLivro;
	public UIButton[] vBtn;
	public PackedSprite[] vSprite;
	/// <summary>
	/// Zero-based page index: slot N on screen maps to stringFinal[page*8+N]. Only the arrow
	/// handlers change it, and OnEnter does not reset it.
	/// </summary>
	public int page = 0;
	/// <summary>
	/// Item names in display order, rebuilt on every montaItens call. Entry 0 is always the base
	/// item, Nave or Normal.
	/// </summary>
	private string[] stringFinal;
	/// <summary>
	/// Unlock flag for each entry of stringFinal, with the same length. False entries are drawn
	/// dark, and tapping them does nothing.
	/// </summary>
	private bool[] vJaPage;
	
	public UIButton btnDireita;
	public UIButton btnEsquerda;
	public SpriteText txtPaginacao;
	public GameObject blockLivro;
	public Home home;
	/// <summary>
	/// Rest scale of each button, captured on its first tap; an x of 0 means it has not been
	/// captured yet. A tap is ignored while the current x differs from it, so a bounce in progress
	/// cannot be restarted or queue a second action.
	/// </summary>
	private Vector3 oldScale0 = new Vector3(0,0,0);
	private Vector3 oldScale1 = new Vector3(0,0,0);
	private Vector3 oldScale2 = new Vector3(0,0,0);
	private Vector3 oldScale3 = new Vector3(0,0,0);
	private Vector3 oldScale4 = new Vector3(0,0,0);
	private Vector3 oldScale5 = new Vector3(0,0,0);
	private Vector3 oldScale6 = new Vector3(0,0,0);
	private Vector3 oldScale7 = new Vector3(0,0,0);
	private Vector3 oldScaleNext = new Vector3(0,0,0);
	private Vector3 oldScalePrev = new Vector3(0,0,0);
	private Vector3 oldScaleVoltar = new Vector3(0,0,0);
	private Vector3 oldScaleVoltarOrbit = new Vector3(0,0,0);
	
	#region START
	/// <summary>
	/// The left page starts collapsed to zero scale, and scale1Paginas grows it when the screen is
	/// entered.
	/// </summary>
	private void Start() {
		paginaEsquerda.transform.localScale = new Vector3(0f,0f,0f);
		addEvents();	
	}
	
	/// <summary>
	/// Each of the eight slot buttons gets its own handler, so each handler knows its slot index.
	/// vBtn must hold at least eight buttons.
	/// </summary>
	private void  addEvents() {
		btnVoltar.AddInputDelegate(onBtnVoltar);
		btnVoltarOrbit.AddInputDelegate(onBtnVoltarOrbit);
		
		vBtn[0].AddInputDelegate(onBtn0);
		vBtn[1].AddInputDelegate(onBtn1);
		vBtn[2].AddInputDelegate(onBtn2);
		vBtn[3].AddInputDelegate(onBtn3);
		vBtn[4].AddInputDelegate(onBtn4);
		vBtn[5].AddInputDelegate(onBtn5);
		vBtn[6].AddInputDelegate(onBtn6);
		vBtn[7].AddInputDelegate(onBtn7);
		
		btnEsquerda.AddInputDelegate(onBtnPrev);
		btnDireita.AddInputDelegate(onBtnNext);
	}
	
	/// <summary>
	/// Shows the title for the current category, rebuilds the list, then grows the left page in.
	/// </summary>
	public override void OnEnter () {
		if (categoria == "livro") {
			tituloLivro.gameObject.SetActive(true);
			tituloMochila.gameObject.SetActive(false);
		} else {
			tituloLivro.gameObject.SetActive(false);
			tituloMochila.gameObject.SetActive(true);
		}
		montaItens();
		scale1Paginas();
	}
	
	/// <summary>
	/// Builds the list as the base item followed by each name from sequenciaLivrosToLoad. It skips
	/// Historia, Normal, Final, empty names and any name equal to the last one appended, and the
	/// backpack then gets Trator at the end. For example, in the backpack
	/// "Historia,Lua,Normal,Lua,Sol" gives Nave,Lua,Sol,Trator. By contrast, "Lua,Sol,Lua" keeps
	/// both Lua entries, because only the last appended name is compared.
	/// </summary>
	private void montaItens() {
		string baseString = "Nave";
		if (categoria == "livro") {
			baseString = "Normal";
		}
		
		string[] stringSep = TesteAnimacao.sequenciaLivrosToLoad.Split(',');
		// tipoSep is indexed with the same j as stringSep below, so it must be at least as long.
		string[] tipoSep = TesteAnimacao.sequenciaLivros.Split(',');
		string strPrevious = string.Empty;
		for (int i = 0; i < stringSep.Length; i++) {
			if (stringSep[i] != "Historia" && stringSep[i] != "Normal" && stringSep[i] != "Final" && stringSep[i] != string.Empty && stringSep[i]!=strPrevious) {
				baseString += "," + stringSep[i];
				strPrevious = stringSep[i];
			}
		}
		if (categoria == "mochila") {
			baseString+= ",Trator";
		}
		stringFinal = baseString.Split(',');
		vJaPage = new bool[stringFinal.Length];
		// For each later entry, the flag comes from the last non-Historia position j in stringSep
		// with the same name, read from testeAnimacao.vJaPage at j-1. A j past the end of that
		// array gives false, and a name with no such match keeps the default false.
		for (int i = 0; i < stringFinal.Length; i++) {
			// The base item is always unlocked.
			if (i == 0) {
				vJaPage[i] = true;
			} else {
				for (int j = 0; j < stringSep.Length; j++) {
					if (stringSep[j] == stringFinal[i] && tipoSep[j] != "Historia") {
						if (j > testeAnimacao.vJaPage.Length-1) {
							vJaPage[i] = false;
						} else {
							vJaPage[i] = testeAnimacao.vJaPage[j-1];
						}
					}
				}
			}
			// Trator, appended last for the backpack, is always unlocked.
			if (categoria == "mochila" && i == stringFinal.Length -1 ) {
				vJaPage[i] = true;
			}
		}
		// Resets all eight button names to the placeholder. mostraItems renames only the unlocked
		// slots, so locked slots keep it.
		int l = 0;
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 4; j++) {
				vBtn[l].gameObject.name = "ItemMochila";
				l++;
			}
		}
		mostraItems();
	}
	
	/// <summary>
	/// The arrows and the label come from the list length. With 10 items, page 0 shows the right
	/// arrow since 8 &lt; 10, page 1 hides it since 16 is not below 10, and the label reads "2 / 2"
	/// from Ceil(10/8).
	/// </summary>
	private void mostraItems() {
		if ((page+1)*8<stringFinal.Length) {
			btnDireita.gameObject.SetActive(true);
		} else {
			btnDireita.gameObject.SetActive(false);
		}
		if (page>0) {
			btnEsquerda.gameObject.SetActive(true);
		} else {
			btnEsquerda.gameObject.SetActive(false);
		}
		string strMX = string.Empty + (page+1) + " / " + Mathf.Ceil(stringFinal.Length/8f);
		// A page count of zero falls back to "1 / 1".
		if (Mathf.Ceil(stringFinal.Length/8f) == 0) {
			strMX = "1 / 1";
		}
		txtPaginacao.Text = strMX;		
		// Walks the eight slots row by row, with slot i2 showing stringFinal[page*8+i2]. Slots
		// past the end of the list are deactivated.
		int indexStr = page*8;
		int i2 = 0;
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 4; j++) {
				if ( indexStr < stringFinal.Length ) {
					vBtn[i2].gameObject.SetActiveRecursively(true);
					// The item name is also the animation name played on the slot's sprite.
					vSprite[i2].PlayAnim(stringFinal[indexStr]);
					// Unlocked items are drawn at full color and get their name on the button.
					// Locked ones get a dark, half-transparent tint and keep the placeholder name.
					if (vJaPage[indexStr]) {
						vBtn[i2].gameObject.name = stringFinal[indexStr];
						vSprite[i2].gameObject.renderer.material.color = new Color(1f,1f,1f,1f);
					} else {
						vSprite[i2].gameObject.renderer.material.color = new Color(0f,0f,0f,0.5f);
					}
				} else {
					vBtn[i2].gameObject.SetActiveRecursively(false);
				}
				i2++;
				indexStr++;
			}
		}
	}
	#endregion
	#region ON BTN
	/// <summary>
	/// Tap handler for slot 0, with the same shape as every slot, arrow and back handler. The
	/// button scales up 1.2 times over 0.5 s, then back to its rest scale after a 0.1 s delay, and
	/// btn0Delay runs after 0.5 s.
	/// </summary>
	private void onBtn0(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScale0.x == 0) {
				oldScale0 = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScale0.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScale0.x*1.2f, "y", oldScale0.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScale0.x, "y", oldScale0.y, "easetype", "easeOutElastic"));
				Invoke("btn0Delay",0.5f);
			}
		}
	}
	/// <summary>
	/// Acts on stringFinal[page*8] only when that entry is unlocked. The backpack shows the object
	/// via ativaObjeto; any other category sets TesteAnimacao.forcaPagina to the name, shows
	/// blockLivro and calls clicouItemMenuLivroAberto. blockLivro is hidden again later by
	/// RemoveBlock or scale1Paginas.
	/// </summary>
	private void btn0Delay() {
		int localID = 0;
		if (vJaPage[page*8+localID]) {
				if (categoria=="mochila") {
					ativaObjeto(stringFinal[page*8+localID]);
				} else {
					TesteAnimacao.forcaPagina = stringFinal[page*8+localID];
					blockLivro.gameObject.SetActive(true);
					testeAnimacao.clicouItemMenuLivroAberto();
				}
		}
	}
	/// <summary>
	/// Same bounce as onBtn0 for slot 1, keeping its own rest scale in oldScale1.
	/// </summary>
	private void onBtn1(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScale1.x == 0) {
				oldScale1 = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScale1.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScale1.x*1.2f, "y", oldScale1.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScale1.x, "y", oldScale1.y, "easetype", "easeOutElastic"));
				Invoke("btn1Delay",0.5f);
			}
		}
	}
	/// <summary>
	/// Same as btn0Delay, for index page*8+1.
	/// </summary>
	private void btn1Delay() {
		int localID = 1;
		if (vJaPage[page*8+localID]) {
				if (categoria=="mochila") {
					ativaObjeto(stringFinal[page*8+localID]);
				} else {
					TesteAnimacao.forcaPagina = stringFinal[page*8+localID];
					blockLivro.gameObject.SetActive(true);
					testeAnimacao.clicouItemMenuLivroAberto();
				}
		}
	}
	private void onBtn2(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScale2.x == 0) {
				oldScale2 = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScale2.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScale2.x*1.2f, "y", oldScale2.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScale2.x, "y", oldScale2.y, "easetype", "easeOutElastic"));
				Invoke("btn2Delay",0.5f);
			}
		}
	}
	/// <summary>
	/// Same as btn0Delay, for index page*8+2.
	/// </summary>
	private void btn2Delay() {
		int localID = 2;
		if (vJaPage[page*8+localID]) {
				if (categoria=="mochila") {
					ativaObjeto(stringFinal[page*8+localID]);
				} else {
					TesteAnimacao.forcaPagina = stringFinal[page*8+localID];
					blockLivro.gameObject.SetActive(true);
					testeAnimacao.clicouItemMenuLivroAberto();
				}
		}
	}
	private void onBtn3(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScale3.x == 0) {
				oldScale3 = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScale3.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScale3.x*1.2f, "y", oldScale3.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScale3.x, "y", oldScale3.y, "easetype", "easeOutElastic"));
				Invoke("btn3Delay",0.5f);
			}
		}
	}
	/// <summary>
	/// Same as btn0Delay, for index page*8+3.
	/// </summary>
	private void btn3Delay() {
		int localID = 3;
		if (vJaPage[page*8+localID]) {
				if (categoria=="mochila") {
					ativaObjeto(stringFinal[page*8+localID]);
				} else {
					TesteAnimacao.forcaPagina = stringFinal[page*8+localID];
					blockLivro.gameObject.SetActive(true);
					testeAnimacao.clicouItemMenuLivroAberto();
				}
		}
	}
	private void onBtn4(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScale4.x == 0) {
				oldScale4 = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScale4.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScale4.x*1.2f, "y", oldScale4.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScale4.x, "y", oldScale4.y, "easetype", "easeOutElastic"));
				Invoke("btn4Delay",0.5f);
			}
		}
	}
	/// <summary>
	/// Same as btn0Delay, for index page*8+4.
	/// </summary>
	private void btn4Delay() {
		int localID = 4;
		if (vJaPage[page*8+localID]) {
				if (categoria=="mochila") {
					ativaObjeto(stringFinal[page*8+localID]);
				} else {
					TesteAnimacao.forcaPagina = stringFinal[page*8+localID];
					blockLivro.gameObject.SetActive(true);
					testeAnimacao.clicouItemMenuLivroAberto();
				}
		}
	}
	private void onBtn5(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScale5.x == 0) {
				oldScale5 = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScale5.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScale5.x*1.2f, "y", oldScale5.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScale5.x, "y", oldScale5.y, "easetype", "easeOutElastic"));
				Invoke("btn5Delay",0.5f);
			}
		}
	}
	/// <summary>
	/// Same as btn0Delay, for index page*8+5.
	/// </summary>
	private void btn5Delay() {
		int localID = 5;
		if (vJaPage[page*8+localID]) {
				if (categoria=="mochila") {
					ativaObjeto(stringFinal[page*8+localID]);
				} else {
					TesteAnimacao.forcaPagina = stringFinal[page*8+localID];
					blockLivro.gameObject.SetActive(true);
					testeAnimacao.clicouItemMenuLivroAberto();
				}
		}
	}
	private void onBtn6(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScale6.x == 0) {
				oldScale6 = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScale6.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScale6.x*1.2f, "y", oldScale6.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScale6.x, "y", oldScale6.y, "easetype", "easeOutElastic"));
				Invoke("btn6Delay",0.5f);
			}
		}
	}
	/// <summary>
	/// Same as btn0Delay, for index page*8+6.
	/// </summary>
	private void btn6Delay() {
		int localID = 6;
		if (vJaPage[page*8+localID]) {
				if (categoria=="mochila") {
					ativaObjeto(stringFinal[page*8+localID]);
				} else {
					TesteAnimacao.forcaPagina = stringFinal[page*8+localID];
					blockLivro.gameObject.SetActive(true);
					testeAnimacao.clicouItemMenuLivroAberto();
				}
		}
	}
	private void onBtn7(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScale7.x == 0) {
				oldScale7 = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScale7.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScale7.x*1.2f, "y", oldScale7.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScale7.x, "y", oldScale7.y, "easetype", "easeOutElastic"));
				Invoke("btn7Delay",0.5f);
			}
		}
	}
	/// <summary>
	/// Same as btn0Delay, for index page*8+7, the last slot of the second row.
	/// </summary>
	private void btn7Delay() {
		int localID = 7;
		if (vJaPage[page*8+localID]) {
				if (categoria=="mochila") {
					ativaObjeto(stringFinal[page*8+localID]);
				} else {
					TesteAnimacao.forcaPagina = stringFinal[page*8+localID];
					blockLivro.gameObject.SetActive(true);
					testeAnimacao.clicouItemMenuLivroAberto();
				}
		}
	}
	/// <summary>
	/// Right arrow. mostraItems only activates it while a further page exists.
	/// </summary>
	private void onBtnNext(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScaleNext.x == 0) {
				oldScaleNext = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScaleNext.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScaleNext.x*1.2f, "y", oldScaleNext.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScaleNext.x, "y", oldScaleNext.y, "easetype", "easeOutElastic"));
				Invoke("nextDelay",0.5f);
			}
		}
	}
	/// <summary>
	/// Rebuilds the whole list, not only the display, because montaItens ends by calling
	/// mostraItems for the new page.
	/// </summary>
	private void nextDelay() {
		page++;
		montaItens();
	}
	/// <summary>
	/// Left arrow, shown only while page is above 0.
	/// </summary>
	private void onBtnPrev(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScalePrev.x == 0) {
				oldScalePrev = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScalePrev.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScalePrev.x*1.2f, "y", oldScalePrev.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScalePrev.x, "y", oldScalePrev.y, "easetype", "easeOutElastic"));
				Invoke("prevDelay",0.5f);
			}
		}
	}
	
	private void prevDelay() {
		page--;
		montaItens();
	}	
	
	/// <summary>
	/// Back button that leaves the trophy screen.
	/// </summary>
	private void onBtnVoltar(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScaleVoltar.x == 0) {
				oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScaleVoltar.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScaleVoltar.x*1.2f, "y", oldScaleVoltar.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScaleVoltar.x, "y", oldScaleVoltar.y, "easetype", "easeOutElastic"));
				Invoke("voltarDelay",0.5f);
			}
		}
	}
	/// <summary>
	/// Saves through home.testeAnimacao, collapses the left page and destroys any shown object.
	/// voltaOptions runs 0.5 s later, after the 0.5 s page shrink has had time to play.
	/// </summary>
	public void voltarDelay() {
		home.testeAnimacao.setSave();
		scaleZeroPaginas();
		if (itemInserido) {
			Destroy(itemInserido.gameObject);
		}
		Invoke("voltarDelay2",0.5f);
	}
	private void voltarDelay2() {
		testeAnimacao.voltaOptions();
	}
	
	/// <summary>
	/// Also called by ativaObjeto. RemoveBlock is always scheduled 2 s later, while the shrink runs
	/// only when the left page's x scale is above 0.
	/// </summary>
	public void scaleZeroPaginas() {
		Invoke("RemoveBlock",2f);
		if (paginaEsquerda.transform.localScale.x > 0f) {
			iTween.ScaleTo(paginaEsquerda.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", 0, "y", 0, "z", 0, "islocal", true, "easetype", "easeInBack"));
		}
	}
	private void RemoveBlock () {
		blockLivro.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Hides blockLivro at once and grows the left page to scale 1 after a 0.4 s delay.
	/// </summary>
	private void scale1Paginas() {
		blockLivro.gameObject.SetActive(false);
		iTween.ScaleTo(paginaEsquerda.gameObject, iTween.Hash("delay", 0.4f, "time", 0.5, "x", 1f, "y", 1f, "z", 1f, "islocal", true, "easetype", "easeOutBack"));
	}
	
	/// <summary>
	/// Back button used while a backpack object is on display.
	/// </summary>
	private void onBtnVoltarOrbit(ref POINTER_INFO prt) {
		if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (oldScaleVoltarOrbit.x == 0) {
				oldScaleVoltarOrbit = prt.targetObj.gameObject.transform.localScale;
			}
			if (prt.targetObj.gameObject.transform.localScale.x==oldScaleVoltarOrbit.x) {
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "x", oldScaleVoltarOrbit.x*1.2f, "y", oldScaleVoltarOrbit.y*1.2f, "easetype", "easeOutElastic"));
				iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5, "delay", 0.1, "x", oldScaleVoltarOrbit.x, "y", oldScaleVoltarOrbit.y, "easetype", "easeOutElastic"));
				Invoke("voltarOrbitDelay",0.5f);
			}
		}
	}
	/// <summary>
	/// Undoes ativaObjeto step by step. It clears bDentroMochila, returns the left page to x 0,
	/// scales the player, gameplay and btnTouch's grandparent back to 1, and shrinks the container.
	/// It then re-enables the background colliders and grows the pages back.
	/// </summary>
	public void voltarOrbitDelay() {
		testeAnimacao.bDentroMochila = false;
		// Brings the left page back from x 1000, where moveMenuLongeVirtualTouchNaoPegar placed
		// it.
		paginaEsquerda.gameObject.transform.localPosition = new Vector3(0,paginaEsquerda.gameObject.transform.localPosition.y,paginaEsquerda.gameObject.transform.localPosition.z);
		
		iTween.ScaleTo(jogador.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", 1, "y", 1, "z", 1, "islocal", true, "easetype", "easeOutBack"));
		iTween.ScaleTo(gameplay.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", 1, "y", 1, "z", 1, "islocal", true, "easetype", "easeOutBack"));
		// iTween.Stop cancels any tween still running on that object before the new scale starts.
		iTween.Stop(testeAnimacao.btnTouch.gameObject.transform.parent.transform.parent.gameObject);
		iTween.ScaleTo(testeAnimacao.btnTouch.gameObject.transform.parent.transform.parent.gameObject, iTween.Hash("time", 0.5, "x", 1, "y", 1, "z", 1, "islocal", true, "easetype", "easeOutBack"));
		
		// The container shrinks to the same 0, 0, 0.01 scale that ativaObjeto starts it from.
		iTween.ScaleTo(containerObjeto.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", 0f, "y", 0f, "z", 0.01f, "islocal", true, "easetype", "easeInBack"));
		home.guiFixa.ColidersBGMira.gameObject.SetActiveRecursively(true);
		home.mostraConteudoMochila();
		scale1Paginas();
		// Outside RA mode the 3D object returns to cameraContainerLivro's pose; in RA mode it goes
		// to cameraContainerZero's pose instead.
		if(Global.cameraType!="RA"){
			iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", home.testeAnimacao.cameraContainerLivro.transform.position.x, "y", home.testeAnimacao.cameraContainerLivro.transform.position.y, "z", home.testeAnimacao.cameraContainerLivro.transform.position.z, "islocal", true, "easetype", "easeInOutCubic"));
			iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles.x, "y", home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles.y, "z", home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles.z, "islocal", true, "easetype", "easeInOutCubic"));
		}else{
			iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", home.testeAnimacao.cameraContainerZero.transform.position.x, "y", home.testeAnimacao.cameraContainerZero.transform.position.y, "z", home.testeAnimacao.cameraContainerZero.transform.position.z, "islocal", true, "easetype", "easeInOutCubic"));
			iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", home.testeAnimacao.cameraContainerZero.transform.localEulerAngles.x, "y", home.testeAnimacao.cameraContainerZero.transform.localEulerAngles.y, "z", home.testeAnimacao.cameraContainerZero.transform.localEulerAngles.z, "islocal", true, "easetype", "easeInOutCubic"));
		}
	}
	#endregion
	#region ON BTN
	
	/// <summary>
	/// Moves the left page to x 1000, keeping y and z. ativaObjeto calls it 0.5 s after the page
	/// starts shrinking.
	/// </summary>
	private void moveMenuLongeVirtualTouchNaoPegar() {
		paginaEsquerda.gameObject.transform.localPosition = new Vector3(1000, paginaEsquerda.gameObject.transform.localPosition.y, paginaEsquerda.gameObject.transform.localPosition.z);
	}
	
	/// <summary>
	/// Shows one backpack object. It counts the display in Global.countConteudoMochila, hides the
	/// pages, player and gameplay, replaces any previous instance with a fresh copy of the
	/// Resources prefab "Mochila/" plus strObj, and zooms it in inside containerObjeto.
	/// </summary>
	private void ativaObjeto(string strObj) {
		Global.countConteudoMochila++;
		
		scaleZeroPaginas();
		iTween.ScaleTo(jogador.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", 0, "y", 0, "z", 0, "islocal", true, "easetype", "easeInBack"));
		iTween.ScaleTo(gameplay.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", 0, "y", 0, "z", 0, "islocal", true, "easetype", "easeInBack"));
		Invoke("moveMenuLongeVirtualTouchNaoPegar",0.5f);
		
		// Only one object is shown at a time, so the previous instance is destroyed first.
		if (itemInserido) {
			Destroy(itemInserido.gameObject);
		}
		itemInserido = Instantiate(Resources.Load("Mochila/"+strObj, typeof(GameObject)), new Vector3(0,0,0), Quaternion.identity) as GameObject;
		itemInserido.name = strObj;
		// Parented to containerObjeto and reset to the local origin, so the container's pose and
		// scale decide where it appears and how large it is.
		itemInserido.transform.parent = containerObjeto.gameObject.transform;
		itemInserido.transform.localPosition = new Vector3(0,0,0);
		itemInserido.transform.localEulerAngles = new Vector3(0,0,0);
		itemInserido.transform.localScale = new Vector3(1f,1f,1f);
		
		// The container takes transformOrbit's local pose and starts collapsed, then grows to
		// scale 1 after a 0.3 s delay.
		containerObjeto.transform.localPosition = transformOrbit.transform.localPosition;
		containerObjeto.transform.localEulerAngles = transformOrbit.transform.localEulerAngles;
		containerObjeto.transform.localScale = new Vector3(0f,0f,0.01f);
		iTween.ScaleTo(containerObjeto.gameObject, iTween.Hash("delay", 0.3f, "time", 0.5, "x", 1, "y", 1, "z", 1, "islocal", true, "easetype", "easeOutBack"));
		
		home.guiFixa.ColidersBGMira.gameObject.SetActiveRecursively(false);
		home.mostraConteudoMochila();
		
		// voltarOrbitDelay sets this back to false.
		testeAnimacao.bDentroMochila = true;
		
		// Stops any running tween on btnTouch's grandparent, then shrinks it to zero;
		// voltarOrbitDelay scales it back to 1.
		iTween.Stop(testeAnimacao.btnTouch.gameObject.transform.parent.transform.parent.gameObject);
		iTween.ScaleTo(testeAnimacao.btnTouch.gameObject.transform.parent.transform.parent.gameObject, iTween.Hash("time", 0.5, "x", 0, "y", 0, "z", 0, "islocal", true, "easetype", "easeInBack"));
		
		// There is no RA check here, unlike voltarOrbitDelay: the 3D object always moves to
		// cameraContainerLivro's pose.
		iTween.MoveTo(home.objeto3D.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", home.testeAnimacao.cameraContainerLivro.transform.position.x, "y", home.testeAnimacao.cameraContainerLivro.transform.position.y, "z", home.testeAnimacao.cameraContainerLivro.transform.position.z, "islocal", true, "easetype", "easeInOutCubic"));
		iTween.RotateTo(home.objeto3D.gameObject, iTween.Hash("delay", 0f, "time", 0.5, "x", home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles.x, "y", home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles.y, "z", home.testeAnimacao.cameraContainerLivro.transform.localEulerAngles.z, "islocal", true, "easetype", "easeInOutCubic"));
	}
	#endregion
}
