/*
 * Checks, from boot, the path to the home screen and the home scene's parts: which controls are
 * visible, the walking character and page turning, the stats posts and the download count, the
 * age-sum gate, and purchases that are refused or approved. Every test starts from Jogo.Inicia or
 * Jogo.NaHome. AbreBuyGui gives both purchase tests the same route through the age gate to the buy
 * button. Assertions read game state directly, through Global, PlayerPrefs, StatsServer and
 * components found with Jogo.Um.
 */
using UnityEngine;
using Xunit;

// The start (example/) from "LoadingInicial" to the home screen, and the project's own classes
// that the home scene runs: Jogador, ServerConnection, GameBillingManagerTelvovo and the Idade page.
public class StartTests
{
	[Fact]
	public void TheStartGoesThroughLoadingToTheHomeScreen()
	{
		// Eight seconds is long enough for Loading to finish, for the home panel "Lixo" to show,
		// and for the intro to end with the greeting balloon.
		Jogo.Inicia();
		Player.Run(8f);
		Assert.True(Jogo.Logou("[scene] Loading"));
		Assert.Equal(Global.homeCenaProjeto, Application.loadedLevelName);
		Assert.Equal("Lixo", Jogo.Painel());
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		Assert.True(Jogo.Visivel(ta.oculos.gameObject));
		Assert.True(Jogo.Visivel(ta.mochila.gameObject));
		Assert.True(Jogo.Visivel(ta.btnOptions.gameObject));
		Assert.True(Jogo.Visivel(ta.btnRA.gameObject));
		Assert.True(Jogo.Visivel(ta.livroCollider));
		// the balloon says hello while the intro ends
		Assert.Equal(AlertMessages.getTxtBalaoPagina("Normal").ToUpper(), Jogo.Balao());
	}

	[Fact]
	public void JogadorWalksToTheWaypointAndTheNextPageTurnsWhenHeArrives()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		Jogo.Faz("click livroCollider", "wait 2", "tap Normal", "wait 6");
		Assert.Equal(1, ta.page);
		Jogador jogador = Jogo.Um<Jogador>();
		// Tapping next does not turn the page right away: page 2 comes only after the character
		// has walked to the home waypoint, finishing within 0.001 of it.
		Jogo.Faz("tap btnNext");
		Assert.Equal(1, ta.page);
		Jogo.Faz("wait 6");
		Assert.Equal(2, ta.page);
		Assert.False(jogador.walking);
		Assert.True(Vector3.Distance(Jogo.Um<Home>().waypoint.position, jogador.transform.position) < 0.001f);
		Assert.True(Jogo.Visivel(ta.btnNext.gameObject));
		Assert.True(Jogo.Visivel(ta.btnHome.gameObject));
	}

	[Fact]
	public void StatsArePostedAsInsertThenUpdateAndDownloadsAreRead()
	{
		Jogo.NaHome();
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		// The home boot's own post is an insert, so the device record already shows 1 insert
		// before the test posts anything.
		Assert.True(Global.onlineBD);
		StatsServer.Device device = StatsServer.Devices[SystemInfo.deviceUniqueIdentifier];
		Assert.Equal(1, device.Inserts);
		SocialLanlenor social = Jogo.Um<SocialLanlenor>();
		Global.countFoto = 7;
		// countFoto reaches the server as the string "7" in the update's fields.
		social.updateServer();
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		device = StatsServer.Devices[SystemInfo.deviceUniqueIdentifier];
		Assert.Equal(1, device.Updates);
		Assert.Equal("7", device.Fields["countFoto"]);
		// A read from the running server sets downloads to 1 and the goal to the server's
		// Objetivo.
		social.getDownloads();
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		Assert.Equal(1, Global.downloads);
		Assert.Equal(StatsServer.Objetivo, Global.downloadsObjetivo);
		// with the server down nothing is read: the count stays 0
		StatsServer.Stop();
		social.getDownloads();
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		Assert.Equal(0, Global.downloads);
		// StatsServer is static, so it is started again here; otherwise it would stay down for the
		// tests that follow.
		StatsServer.Start();
	}

	/// <summary>
	/// The buy button sits behind the Idade sum gate, so this helper answers the gate correctly and
	/// then taps buy on BuyGui.
	/// </summary>
	static void AbreBuyGui()
	{
		Jogo.Faz("tap btnBuyGui", "wait 1");
		Assert.Equal("Idade", Jogo.Painel());
		Jogo.RespondeIdade(true);
		Assert.Equal("BuyGui", Jogo.Painel());
		Jogo.Faz("tap btnBuy", "wait 1");
	}

	[Fact]
	public void APurchaseIsRefusedWhileTheStoreSaysUnpaid()
	{
		Jogo.NaHome();
		AbreBuyGui();
		Assert.Equal(AlertMessages.GetText("PaymentCancelled"), Jogo.Um<BuyGui>().feedback.Text);
		// With the store answering unpaid, the game stays free, shows the cancelled text and keeps
		// the 8-entry sequence.
		Assert.True(Global.free);
		Assert.Equal(8, Jogo.Um<TesteAnimacao>().vSequencia.Length);
	}

	[Fact]
	public void APurchaseTheTestApprovesUnlocksTheFullBook()
	{
		Jogo.NaHome();
		AppStore.ApproveNextPurchaseForTest();
		AbreBuyGui();
		Assert.False(Global.free);
		Assert.Equal("0", PlayerPrefs.GetString("free"));
		// An approved purchase saves "free" = "0" and switches the sequence from 8 entries to 44.
		Assert.Equal(44, Jogo.Um<TesteAnimacao>().vSequencia.Length);
		Assert.Equal(AlertMessages.GetText("compraOk"), Jogo.Um<BuyGui>().feedback.Text);
	}

	[Fact]
	public void TheIdadeGateLetsARightSumThroughAndRefusesAWrongOne()
	{
		Jogo.NaHome();
		Jogo.Faz("tap btnOptions", "wait 1");
		Assert.Equal("Idade", Jogo.Painel());
		Idade idade = Jogo.Um<Idade>();
		string pergunta = idade.txtSoma.Text;
		// A wrong answer keeps the gate open and shows the "errosoma" text. A right answer
		// afterwards still gets through to Options.
		Jogo.RespondeIdade(false);
		Assert.Equal("Idade", Jogo.Painel());
		Assert.Equal(AlertMessages.GetText("errosoma"), idade.feedback.Text);
		Jogo.RespondeIdade(true);
		Assert.Equal("Options", Jogo.Painel());
	}
}
