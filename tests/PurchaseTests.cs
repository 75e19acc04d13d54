using System.Linq;
using UnityEngine;
using Xunit;

// [purchase] The demo, the purchase through the Idade gate and the Buy / Final pages, from the
// start. The app-store stand-in answers unpaid; only a test's own call makes it approve.
public class PurchaseTests
{
	const string Compra = "[store] purchase capitulo1";

	// The demo's closing page: the book opened (a click, or the given commands), its menu's
	// MecanicoCarro (the story page), then Next twice.
	static TesteAnimacao NaPaginaBuy(params string[] abre)
	{
		Jogo.Faz(abre.Length > 0 ? abre : new string[] { "click livroCollider", "wait 2" });
		Jogo.Faz("tap MecanicoCarro", "wait 6", "tap btnNext", "wait 6", "tap btnNext", "wait 6");
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		Assert.Equal("Buy", ta.vSequencia[ta.page]);
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		return ta;
	}

	// The text the page shows first after a tap (before the store's answer a frame later).
	static string PrimeiroTexto(SpriteText txt)
	{
		string antes = txt.Text;
		for (int i = 0; i < 60 && txt.Text == antes; i++)
			Player.Step();
		return txt.Text;
	}

	static void AbreBuyGui(string botao)
	{
		Jogo.Faz("tap " + botao, "wait 1");
		Assert.Equal("Idade", Jogo.Painel());
		Jogo.RespondeIdade(true);
		Assert.Equal("BuyGui", Jogo.Painel());
	}

	[Fact]
	public void TheHomeBuyButtonLeadsThroughTheGateToBuyGuiWhereTheUnpaidStoreShakesTheButtonBack()
	{
		Jogo.NaHome();
		Assert.True(Jogo.Visivel(Jogo.Um<TesteAnimacao>().btnBuyGui.gameObject));
		AbreBuyGui("btnBuyGui");
		BuyGui buyGui = Jogo.Um<BuyGui>();
		Jogo.Faz("tap btnBuy");
		Assert.Equal(AlertMessages.GetText("iniciandocompra"), PrimeiroTexto(buyGui.feedback));
		Jogo.Faz("wait 1");
		Assert.True(Jogo.Logou(Compra));
		Assert.True(Jogo.Logou("[sound] BtnPrev"));
		Assert.Equal(AlertMessages.GetText("PaymentCancelled"), buyGui.feedback.Text);
		Assert.True(Global.free);
		// the shaken button is back at its size and takes a second try
		Assert.True(Jogo.Visivel(buyGui.btnBuy.gameObject));
		Jogo.Faz("tap btnBuy", "wait 1");
		Assert.Equal(2, Player.LogLines.Count(l => l == Compra));
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
	}

	[Fact]
	public void TheDemosBuyPageAsksToBuyAndShowsTheDownloadsAgainstTheTarget()
	{
		Jogo.NaHome();
		TesteAnimacao ta = NaPaginaBuy();
		Assert.Equal(AlertMessages.getTxtBalaoPagina("Free").ToUpper(), Jogo.Balao());
		Assert.True(Jogo.Visivel(ta.btnBuy.gameObject));
		Assert.True(ta.buy.internetOk.activeInHierarchy);
		Assert.False(ta.buy.internetError.activeInHierarchy);
		Assert.Equal("1", ta.buy.txtCountAntes.Text);
		Assert.Equal("" + StatsServer.Objetivo, ta.buy.txtCountDepos.Text);
		// its buy button goes through the gate too
		AbreBuyGui("btnBuy");
		Assert.Equal("Buy", Global.origemIdade);
	}

	[Fact]
	public void WithoutTheServerTheBuyPageShowsTheInternetErrorAndInVRItsBuyButtonOnlyAsksToLeaveVR()
	{
		Jogo.NaHome();
		StatsServer.Stop();
		TesteAnimacao ta = NaPaginaBuy();
		Assert.True(ta.buy.internetError.activeInHierarchy);
		Assert.False(ta.buy.internetOk.activeInHierarchy);

		Jogo.NaHome();
		ta = NaPaginaBuy("click Oculos", "wait 2", "tap btnEnable", "wait 3", "look Jogador", "wait 3", "look livroCollider", "wait 3");
		Assert.Equal("3DFPS", Global.modoConteudo);
		Jogo.Faz("tap btnBuy", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.True(Jogo.Visivel(Jogo.Um<GuiFixaTelvovo>().feedbackSairRV));
	}

	[Fact]
	public void AnApprovedPurchaseOnTheBuyPageStepsBackAndGoesOnIntoTheFullBook()
	{
		Jogo.NaHome();
		TesteAnimacao ta = NaPaginaBuy();
		AppStore.ApproveNextPurchaseForTest();
		AbreBuyGui("btnBuy");
		Jogo.Faz("tap btnBuy", "wait 1");
		Assert.False(Global.free);
		Assert.Equal("0", PlayerPrefs.GetString("free"));
		Assert.Equal(44, ta.vSequencia.Length);
		Assert.False(Jogo.Visivel(ta.btnBuyGui.gameObject));
		Assert.False(ta.btnBuy.collider.enabled);
		Assert.Equal(5, ta.page);
		Assert.True(Jogo.Logou("[sound] locucao (BuyEnd)"));
		Assert.True(ta.congratsPt.gameObject.activeInHierarchy);
		Assert.Equal(AlertMessages.getTxtBalaoPagina("muitobem").ToUpper(), Jogo.Balao());
		Jogo.Faz("tap btnContinue", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Jogo.Faz("tap btnNext", "wait 6");
		Assert.Equal(6, ta.page);
		Assert.Equal("Astronauta1", ta.vSequenciaLoad[ta.page]);
	}

	[Fact]
	public void TheFullBooksFinalPageCelebratesShowsTheDownloadsAndItsRateButtonOpensTheRatingPage()
	{
		Jogo.NaHome();
		AppStore.ApproveNextPurchaseForTest();
		AbreBuyGui("btnBuyGui");
		Jogo.Faz("tap btnBuy", "wait 1", "tap btnContinue", "wait 1");
		// a player back after the last chapter: the home scene loads again with it seen
		PlayerPrefs.SetInt("_HistoriaChefSundae", 1);
		PlayerPrefs.SetInt("_ChefSundae", 1);
		Application.LoadLevel(Global.homeCenaProjeto);
		Player.Run(8f);
		Jogo.Faz("click livroCollider", "wait 2", "tap btnDireita", "wait 1", "tap btnDireita", "wait 1", "tap ChefSundae", "wait 6", "tap btnNext", "wait 6");
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		int marca = Player.LogLines.Count;
		Jogo.Faz("tap btnNext", "wait 6");
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		Assert.Equal("Final", ta.vSequencia[ta.page]);
		Assert.Contains(Player.LogLines.Skip(marca), l => l.StartsWith("[sound] Parabens"));
		Assert.True(ta.congratsPt.gameObject.activeInHierarchy);
		Assert.False(Jogo.Visivel(ta.btnBuy.gameObject));
		Assert.Equal("1", ta.buy.txtCountAntes.Text);
		Jogo.Faz("tap btnAvaliar", "wait 1");
		Assert.True(Jogo.Logou("[rate] market://details?id=com.zenrevex.telvovo"));
		Assert.Equal(1, Global.countAvaliar);
	}
}
