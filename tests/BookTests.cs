/*
 * Each test drives the game with Jogo.Faz script steps (tap, click, drag, and "wait N" to let time
 * pass) and then checks the book controller, the Trofeus menu, Global statics, PlayerPrefs and the
 * log lines the player records. The helpers build on each other. NaPrimeiraPagina and VaiAte reach
 * a page through the menu. CompraAprovada has to run before VaiAte whenever pages past the demo
 * are needed, because the book's sequence only grows to 44 entries once Global.free is false.
 * VaiAte and CompraAprovada do not call Jogo.NaHome themselves, so every test calls it first.
 */
using UnityEngine;
using Xunit;

// The book from the home screen: the chapter menu, page turning, arriving on a page, progress and
// settings kept across a reload, the demo and the full edition, the backpack, and the touches on
// the character and the props.
public class BookTests
{
	/// <summary>
	/// Looked up through Jogo.Um on every call instead of being stored, so a call made after the
	/// scene reloads asks for the controller again.
	/// </summary>
	static TesteAnimacao Livro()
	{
		return Jogo.Um<TesteAnimacao>();
	}

	// From the home screen into the book at the first page (the menu's "Normal" slot).
	static void NaPrimeiraPagina()
	{
		Jogo.NaHome();
		// The six-second wait covers the page turn; without it the page would not yet read 1.
		Jogo.Faz("click livroCollider", "wait 2", "tap Normal", "wait 6");
		Assert.Equal(1, Livro().page);
	}

	[Fact]
	public void ClickingTheBookOpensTheChapterMenuOfTheEdition()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Livro();
		Jogo.Faz("click livroCollider", "wait 2");
		Trofeus menu = Jogo.Um<Trofeus>();
		Assert.Equal("livro", Trofeus.categoria);
		Assert.True(ta.bLivroOptions);
		Assert.True(Jogo.Logou("[sound] BtnNext"));
		Assert.False(ta.livroCollider.activeSelf);
		Assert.False(Jogo.Visivel(ta.mochila.gameObject));
		Assert.False(Jogo.Visivel(ta.oculos.gameObject));
		Assert.False(Jogo.Visivel(ta.btnOptions.gameObject));
		Assert.True(Jogo.Visivel(menu.paginaEsquerda));
		Assert.True(menu.tituloLivro.activeSelf);
		// the seen chapters by name and bright; the fourth is locked: dimmed and unnamed
		Assert.Equal("Normal", menu.vBtn[0].name);
		Assert.Equal("ChefBolo", menu.vBtn[1].name);
		Assert.Equal("MecanicoCarro", menu.vBtn[2].name);
		Assert.Equal("ItemMochila", menu.vBtn[3].name);
		Assert.Equal(1f, menu.vSprite[1].renderer.material.color.a);
		Assert.Equal(0.5f, menu.vSprite[3].renderer.material.color.a);
		Assert.Equal("1 / 3", menu.txtPaginacao.Text);
		// On the first menu page only the right arrow is active; one tap to "2 / 3" brings the
		// left arrow in.
		Assert.True(menu.btnDireita.gameObject.activeSelf);
		Assert.False(menu.btnEsquerda.gameObject.activeSelf);
		Jogo.Faz("tap btnDireita", "wait 1");
		Assert.Equal("2 / 3", menu.txtPaginacao.Text);
		Assert.True(menu.btnEsquerda.gameObject.activeSelf);
	}

	[Fact]
	public void TappingAChapterOpensTheBookAtItsStoryPage()
	{
		Jogo.NaHome();
		Jogo.Faz("click livroCollider", "wait 2", "tap MecanicoCarro", "wait 8");
		TesteAnimacao ta = Livro();
		// The MecanicoCarro slot lands on page 4, whose sequence entry is a story page.
		// forcaPagina reads "" once the book has arrived there.
		Assert.Equal(4, ta.page);
		Assert.Equal("Historia", ta.vSequencia[ta.page]);
		Assert.Equal("", TesteAnimacao.forcaPagina);
		Assert.False(ta.bLivroOptions);
		Assert.Equal("Historia", ta.containerLivros.transform.GetChild(0).name);
	}

	[Fact]
	public void TheMenuBackButtonClosesTheBookAndFreesTheHomeScreen()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Livro();
		Jogo.Faz("click livroCollider", "wait 2", "tap btnVoltar", "wait 3");
		Assert.False(ta.bLivroOptions);
		Assert.False(ta.trofeus.gameObject.activeSelf);
		Assert.True(ta.livroCollider.activeSelf);
		Assert.True(Jogo.Visivel(ta.mochila.gameObject));
		Assert.True(Jogo.Visivel(ta.btnOptions.gameObject));
		// the home screen answers again
		Jogo.Faz("click livroCollider", "wait 2");
		Assert.True(ta.bLivroOptions);
	}

	[Fact]
	public void NextPrevAndHomeTurnThePagesAndHomeSaves()
	{
		NaPrimeiraPagina();
		TesteAnimacao ta = Livro();
		Assert.True(Jogo.Visivel(ta.btnNext.gameObject));
		Assert.True(Jogo.Visivel(ta.btnHome.gameObject));
		Assert.False(Jogo.Visivel(ta.btnPrev.gameObject));
		Jogo.Faz("tap btnNext", "wait 6");
		Assert.Equal(2, ta.page);
		Assert.True(Jogo.Visivel(ta.btnPrev.gameObject));
		Jogo.Faz("tap btnNext", "wait 6");
		Assert.Equal(3, ta.page);
		// No wait follows this tap, so the page still reads 3 right after it; only the six-second
		// wait lets it reach 2.
		Jogo.Faz("tap btnPrev");
		// Prev, like Next, waits for Telvovo at the book's centre
		Assert.Equal(3, ta.page);
		Jogo.Faz("wait 6");
		Assert.Equal(2, ta.page);
		Assert.Equal("Historia", ta.containerLivros.transform.GetChild(0).name);
		// Read before Home is tapped; the test expects the saved "countPaginacao" pref to equal
		// this value afterwards.
		int contas = Global.countPaginacao;
		Jogo.Faz("tap btnHome", "wait 6");
		Assert.Equal(0, ta.page);
		Assert.Equal("Home", ta.estado);
		Assert.Equal(contas, PlayerPrefs.GetInt("countPaginacao"));
		Assert.True(ta.livroCollider.activeSelf);
		Assert.False(Jogo.Visivel(ta.btnHome.gameObject));
		Assert.False(Jogo.Visivel(ta.btnNext.gameObject));
		Assert.True(Jogo.Visivel(ta.mochila.gameObject));
	}

	[Fact]
	public void ArrivingOnAStoryPageShowsItsBalloonTextNarrationAndPrefab()
	{
		NaPrimeiraPagina();
		TesteAnimacao ta = Livro();
		int contas = Global.countPaginacao;
		// Three seconds already show page 2 and one more counted page turn, so the arrival effects
		// are checked before the full six-second turn used elsewhere.
		Jogo.Faz("tap btnNext", "wait 3");
		Assert.Equal(2, ta.page);
		Assert.Equal(contas + 1, Global.countPaginacao);
		// The balloon shows the upper-cased text for the page type "Historia", while the narration
		// and the description are keyed by the chapter "ChefBolo".
		Assert.Equal(AlertMessages.getTxtBalaoPagina("Historia").ToUpper(), Jogo.Balao());
		Assert.True(Jogo.Visivel(Jogo.Um<Home>().balaoAssistente));
		Assert.True(Jogo.Logou("[sound] locucao (ChefBolo)"));
		HistoriaScript historia = ta.livroAtual.GetComponent<HistoriaScript>();
		Assert.True(historia.transform.IsChildOf(ta.containerLivros.transform));
		Assert.Equal(AlertMessages.getTxtDescPagina("ChefBolo"), historia.txtConteudo.Text);
		Assert.Equal("ChefBolo", historia.sprite.CurrentAnim);
		// the floor announces the game that follows
		Assert.Equal("chaoChef", historia.chaoEsq.renderer.material.mainTexture.name);
		// a game page is narrated by its type
		Jogo.Faz("tap btnNext", "wait 6");
		Assert.True(Jogo.Logou("[sound] locucao (Chef)"));
		// On the game page the balloon text is keyed by the chapter that led there ("ChefBolo"),
		// while the narration uses the game type ("Chef").
		Assert.Equal(AlertMessages.getTxtBalaoPagina("ChefBolo").ToUpper(), Jogo.Balao());
	}

	[Fact]
	public void WithNarrationOffAPageArrivesSilently()
	{
		Jogo.NaHome();
		// Set straight on the static before the menu is opened. LogouInicio then checks that no
		// logged line starts with the narration prefix at all.
		Global.bLocucao = false;
		Jogo.Faz("click livroCollider", "wait 2", "tap ChefBolo", "wait 8");
		Assert.Equal(2, Livro().page);
		Assert.False(Jogo.LogouInicio("[sound] locucao"));
		Assert.Equal(AlertMessages.getTxtDescPagina("ChefBolo"), Livro().livroAtual.GetComponent<HistoriaScript>().txtConteudo.Text);
	}

	// A purchase that the test itself approves, from the home screen's buy button, back to the home screen.
	static void CompraAprovada()
	{
		// The approval has to be armed before the buy button is tapped. RespondeIdade(true)
		// answers the age prompt that the buy button brings up.
		AppStore.ApproveNextPurchaseForTest();
		Jogo.Faz("tap btnBuyGui", "wait 1");
		Jogo.RespondeIdade(true);
		// Unlike the helper in GamesTests, this one taps back out so the home screen panel
		// ("Lixo") is showing again.
		Jogo.Faz("tap btnBuy", "wait 1", "tap btnVoltar", "wait 1");
		Assert.False(Global.free);
		Assert.Equal("Lixo", Jogo.Painel());
	}

	// Through the menu to the second story page, then Next until page `ate`.
	static void VaiAte(int ate)
	{
		// Entry is always page 4 (MecanicoCarro), so `ate` below 4 taps nothing. For example,
		// VaiAte(7) taps Next three times: 4→5→6→7.
		Jogo.Faz("click livroCollider", "wait 2", "tap MecanicoCarro", "wait 8");
		while (Livro().page < ate)
		{
			int antes = Livro().page;
			Jogo.Faz("tap btnNext", "wait 6");
			// Each Next must move exactly one page. A hidden Next button, as on a buy page or an
			// unplayed game, fails here rather than looping forever.
			Assert.Equal(antes + 1, Livro().page);
		}
	}

	[Fact]
	public void TheDemoBookEndsOnTheBuyPage()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Livro();
		Assert.True(Global.free);
		// The demo sequence has 8 entries, and index 6 is the buy page.
		Assert.Equal(8, ta.vSequencia.Length);
		VaiAte(6);
		Assert.Equal("Buy", ta.vSequencia[ta.page]);
		Assert.Equal("Buy", ta.containerLivros.transform.GetChild(0).name);
		Assert.Equal(AlertMessages.getTxtBalaoPagina("Free").ToUpper(), Jogo.Balao());
		Assert.True(Jogo.Visivel(ta.btnBuy.gameObject));
		// the closing page has no Next: the demo ends here
		Assert.False(Jogo.Visivel(ta.btnNext.gameObject));
		Assert.True(Jogo.Visivel(ta.btnPrev.gameObject));
	}

	[Fact]
	public void AfterAPurchaseTheFullBookGoesOnAndAnUnplayedGameHoldsNext()
	{
		Jogo.NaHome();
		CompraAprovada();
		TesteAnimacao ta = Livro();
		// After purchase the sequence has 44 entries. Index 7 is the Astronauta game, which has
		// not been played yet (vJaPage[7] false), so Next stays hidden.
		Assert.Equal(44, ta.vSequencia.Length);
		VaiAte(7);
		Assert.Equal("Astronauta", ta.vSequencia[ta.page]);
		Assert.False(ta.vJaPage[7]);
		Assert.False(Jogo.Visivel(ta.btnNext.gameObject));
		Assert.True(Jogo.Visivel(ta.btnPrev.gameObject));
		Assert.True(Jogo.Visivel(ta.btnHome.gameObject));
	}

	[Fact]
	public void ProgressAndSettingsAreReadBackWhenTheHomeSceneLoadsAgain()
	{
		Jogo.NaHome();
		CompraAprovada();
		// These settings are first set to one value and then flipped before the reload. The checks
		// after the reload expect the first values, so they must come from what was saved, not
		// from the statics left in memory.
		Global.bMusic = false;
		Global.bEffect = false;
		Global.bLocucao = false;
		Global.bTilt2 = true;
		Global.bShare = false;
		// the first visit of a story page saves it
		VaiAte(6);
		// Reaching page 6 stores its story under "_Historia" plus the chapter name; GamesTests
		// sets the same key by hand.
		Assert.Equal(1, PlayerPrefs.GetInt("_HistoriaAstronauta1"));
		Global.bMusic = true;
		Global.bEffect = true;
		Global.bLocucao = true;
		Global.bTilt2 = false;
		Global.bShare = true;
		Application.LoadLevel(Global.homeCenaProjeto);
		// Eight seconds give the reloaded home scene time to read prefs before anything is
		// checked.
		Player.Run(8f);
		TesteAnimacao ta = Livro();
		Assert.True(ta.vJaPage[6]);
		Assert.False(ta.vJaPage[7]);
		Assert.False(Global.bMusic);
		Assert.False(Global.bEffect);
		Assert.False(Global.bLocucao);
		Assert.True(Global.bTilt2);
		// bTilt2 being true shows up as the 3D mouse orbit being enabled.
		Assert.True(Jogo.Um<GuiFixaTelvovo>().mouseOrbit3D.enabled);
		Assert.False(Global.bShare);
		Assert.False(Global.free);
		// the chapter that story opens is unlocked in the menu
		Jogo.Faz("click livroCollider", "wait 2");
		// Slot 3, which showed the locked "ItemMochila" before, now holds the story's chapter.
		Assert.Equal("Astronauta1", ta.trofeus.vBtn[3].name);
	}

	[Fact]
	public void TheBackpackShowsAnItemToTurnAndGoesBack()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Livro();
		Jogo.Faz("click Mochila", "wait 2");
		Trofeus menu = ta.trofeus;
		Assert.Equal("mochila", Trofeus.categoria);
		Assert.True(menu.tituloMochila.activeSelf);
		Assert.Equal("Nave", menu.vBtn[0].name);
		Assert.Equal("1 / 3", menu.txtPaginacao.Text);
		Jogo.Faz("tap btnDireita", "wait 1", "tap btnDireita", "wait 1");
		Assert.Equal("3 / 3", menu.txtPaginacao.Text);
		// Index 5 holds Trator on the last pager page, and index 6 is inactive there.
		Assert.Equal("Trator", menu.vBtn[5].name);
		Assert.False(menu.vBtn[6].gameObject.activeSelf);
		Jogo.Faz("tap Trator", "wait 2");
		Assert.Equal("Trator", menu.itemInserido.name);
		Assert.True(menu.itemInserido.transform.IsChildOf(menu.containerObjeto.transform));
		Assert.True(Jogo.Visivel(menu.itemInserido));
		Assert.False(Jogo.Visivel(Jogo.Um<Jogador>().gameObject));
		Assert.False(Jogo.Visivel(menu.paginaEsquerda));
		Assert.True(Global.bMochila);
		Assert.Equal(1, Global.countConteudoMochila);
		// a drag turns the view around the item
		Transform camera = Jogo.Um<GuiFixaTelvovo>().mouseOrbit3D.transform;
		float antes = camera.eulerAngles.y;
		Jogo.Faz("drag containerObjeto 80 0", "wait 1");
		// DeltaAngle keeps the check right across the 0/360 wrap. For example, from 355° to 15° it
		// gives 20°, not -340°.
		Assert.True(Mathf.Abs(Mathf.DeltaAngle(antes, camera.eulerAngles.y)) > 10f);
		Jogo.Faz("tap btnVoltarOrbit", "wait 2");
		Assert.False(Global.bMochila);
		Assert.True(Jogo.Visivel(menu.paginaEsquerda));
		Assert.True(Jogo.Visivel(Jogo.Um<Jogador>().gameObject));
		Assert.False(Jogo.Visivel(menu.containerObjeto));
		Jogo.Faz("tap btnVoltar", "wait 3");
		Assert.False(menu.gameObject.activeSelf);
		Assert.True(Jogo.Visivel(ta.mochila.gameObject));
		Assert.True(ta.livroCollider.activeSelf);
	}

	[Fact]
	public void ClickingTelvovoWavesAndHoveringAPropGrowsIt()
	{
		Jogo.NaHome();
		Home home = Jogo.Um<Home>();
		// Six seconds let the assistant balloon close before the click, so its return below is
		// caused by the click.
		Player.Run(6f);
		Assert.False(Jogo.Visivel(home.balaoAssistente));
		// Only the log lines added after this count are searched, so sounds from earlier in the
		// test cannot satisfy the check.
		int sons = Player.LogLines.Count;
		Jogo.Faz("click Jogador");
		Assert.True(Jogo.Um<Jogador>().charAnimation.IsPlaying("bye"));
		Assert.Contains("[sound] mola", Player.LogLines.GetRange(sons, Player.LogLines.Count - sons));
		Jogo.Faz("wait 1");
		Assert.True(Jogo.Visivel(home.balaoAssistente));
		GameObject oculos = Livro().oculos.gameObject;
		Camera cam = Jogo.Um<GuiFixaTelvovo>().cameraToRaycast.GetComponent<Camera>();
		// The prop's world position is projected through the raycast camera so the mouse sits over
		// it on screen.
		Vector3 p = cam.WorldToScreenPoint(oculos.transform.position);
		sons = Player.LogLines.Count;
		Player.SetMousePosition(new Vector3(p.x, p.y, 0f));
		Player.Run(1f);
		Assert.Equal(1.1f, oculos.transform.localScale.x, 3);
		Assert.Contains("[sound] MouseOver", Player.LogLines.GetRange(sons, Player.LogLines.Count - sons));
		// onto something that does not grow: the prop shrinks back
		p = cam.WorldToScreenPoint(Jogo.Objeto("Jogador").transform.position + new Vector3(0f, 0.015f, 0f));
		Player.SetMousePosition(new Vector3(p.x, p.y, 0f));
		Player.Run(1f);
		Assert.Equal(1f, oculos.transform.localScale.x);
	}

	[Fact]
	public void ALockedChapterOrItemDoesNotOpen()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Livro();
		// A locked chapter leaves the menu open, the page at 0, and no page object in the book
		// container.
		Jogo.Faz("click livroCollider", "wait 2", "tap ItemMochila", "wait 3");
		Assert.True(ta.bLivroOptions);
		Assert.Equal(0, ta.page);
		Assert.Equal("", TesteAnimacao.forcaPagina);
		Assert.Equal(0, ta.containerLivros.transform.childCount);
		Jogo.Faz("tap btnVoltar", "wait 3", "click Mochila", "wait 2", "tap ItemMochila", "wait 2");
		// In the backpack a locked item inserts nothing, and neither the backpack flag nor its
		// counter changes.
		Assert.Null(ta.trofeus.itemInserido);
		Assert.False(Global.bMochila);
		Assert.Equal(0, Global.countConteudoMochila);
	}
}
