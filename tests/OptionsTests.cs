/*
 * Each test boots the game to its home screen with Jogo.NaHome, opens the Options page through the
 * Idade gate with AbreOptions, and then drives it with Jogo.Faz tap and wait commands. It checks
 * Global flags, saved PlayerPrefs, panel names and the host log. AbreOptions asserts the panel
 * goes from Idade to Options, so every test that calls it also checks that a right sum passes the
 * gate. Recarrega loads the home scene again without rebooting, so Global values, PlayerPrefs and
 * the Trilha music object carry across it. Log checks compare whole lines or prefixes, or count
 * only the lines written after a mark.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// [options] The Options page through the Idade gate: settings, language, links, restore and
// sharing, from the start.
public class OptionsTests
{
	// The Options page through the gate, once its toggles listen (liberaBtns, 0.2 s after OnEnter).
	static Options AbreOptions()
	{
		// The one-second wait lets the gate come in before the panel name is read; RespondeIdade
		// then taps the button whose label equals the sum shown.
		Jogo.Faz("tap btnOptions", "wait 1");
		Assert.Equal("Idade", Jogo.Painel());
		Jogo.RespondeIdade(true);
		Assert.Equal("Options", Jogo.Painel());
		// The component is looked up again at each call, and callers reassign their variable after
		// each AbreOptions, so they read the toggles found at that moment.
		return Jogo.Um<Options>();
	}

	static void Recarrega()
	{
		// This reloads the home scene without Jogo.Inicia, so Global and PlayerPrefs stay as they
		// are. The 8 s run is the same as NaHome's, so the home buttons can be tapped afterwards.
		Application.LoadLevel(Global.homeCenaProjeto);
		Player.Run(8f);
	}

	// The music one hears: the kept "Trilha".
	static AudioSource Musica()
	{
		// The volume of this object is the audible result of the music toggle, checked as well as
		// Global.bMusic. Find returns null when no active object has this name, so the
		// GetComponent call then throws.
		return GameObject.Find("Trilha").GetComponent<AudioSource>();
	}

	[Fact]
	public void TheOptionsButtonOpensTheGateThenOptionsWithTheSavedSettingsOnItsToggles()
	{
		Jogo.NaHome();
		// Only bLocucao is cleared before the page opens, and its toggle alone among the first
		// three shows unchecked. This shows the toggles take their states from the Global values
		// when the page opens.
		Global.bLocucao = false;
		Options o = AbreOptions();
		Assert.Equal("checked", o.btnTrilha.StateName);
		Assert.Equal("checked", o.btnSFX.StateName);
		Assert.Equal("unchecked", o.btnLocucao.StateName);
		Assert.Equal("unchecked", o.btnTilt.StateName);
		Assert.Equal("checked", o.btnShareHome.StateName);
		Assert.False(Global.bLocucao);
		Assert.False(Global.bTilt2);
	}

	[Fact]
	public void TheTogglesActAndBackSavesThemAndBringsInLixo()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		Transform camera = Jogo.Um<GuiFixaTelvovo>().mouseOrbit3D.transform;
		AbreOptions();
		// Each toggle is tapped once, which flips it; every result is read only after the 1.5 s
		// wait.
		Jogo.Faz("tap btnTrilha", "tap btnSFX", "tap btnLocucao", "tap btnShareHome", "tap btnTilt", "wait 1.5");
		Assert.False(Global.bMusic);
		Assert.Equal(0f, Musica().volume);
		Assert.False(Global.bEffect);
		Assert.False(Global.bLocucao);
		Assert.False(Global.bShare);
		Assert.False(Jogo.Visivel(ta.btnPublish.gameObject));
		// tilt on: the orbit follows the device's tilt; off: the camera is back at its start pose
		Assert.True(Global.bTilt2);
		// A nonzero acceleration and a 2 s run let the tilt orbit move the camera more than 0.001
		// away from positionCameraTiltInit. Turning tilt off must then bring it back to within
		// 1e-5.
		Player.SetAcceleration(new Vector3(0.8f, 0.3f, 0f));
		Player.Run(2f);
		Assert.True(Vector3.Distance(TesteAnimacao.positionCameraTiltInit, camera.localPosition) > 0.001f);
		Jogo.Faz("tap btnTilt", "wait 1");
		Assert.False(Global.bTilt2);
		Assert.True(Vector3.Distance(TesteAnimacao.positionCameraTiltInit, camera.localPosition) < 1e-5f);

		// Back moves to the Lixo panel. Only after that are all five settings expected in
		// PlayerPrefs, stored as the string "0".
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		foreach (string chave in new string[] { "bMusic", "bEffect", "bLocucao", "bShare", "bTilt2" })
			Assert.Equal("0", PlayerPrefs.GetString(chave));
		// no effect and no narration while the book opens on its first page
		int marca = Player.LogLines.Count;
		// marca is the log length before the book opens, so Skip(marca) keeps only the lines
		// written while it opens; with effects and narration off, none of them may start with
		// [sound].
		Jogo.Faz("click livroCollider", "wait 2", "tap Normal", "wait 6");
		Assert.Equal(1, ta.page);
		Assert.DoesNotContain(Player.LogLines.Skip(marca), l => l.StartsWith("[sound]"));
	}

	[Fact]
	public void ASettingTurnedOffStaysOffWhenTheHomeSceneLoadsAgain()
	{
		Jogo.NaHome();
		// music turned off after a reload goes quiet (the music kept from the first load)
		Recarrega();
		Options o = AbreOptions();
		Jogo.Faz("tap btnTrilha", "tap btnShareHome", "wait 1.5");
		Assert.Equal(0f, Musica().volume);
		Jogo.Faz("tap btnVoltar", "wait 1");
		// The second reload shows the settings are read back: bMusic is false, the volume is still
		// 0, and the publish button is hidden because sharing is off.
		Recarrega();
		Assert.False(Global.bMusic);
		Assert.Equal(0f, Musica().volume);
		Assert.False(Jogo.Visivel(Jogo.Um<TesteAnimacao>().btnPublish.gameObject));
		o = AbreOptions();
		Assert.Equal("unchecked", o.btnTrilha.StateName);
		Assert.Equal("unchecked", o.btnShareHome.StateName);
		// turned on again, the music comes back
		Jogo.Faz("tap btnTrilha", "wait 1.5");
		Assert.True(Global.bMusic);
		// Turned on again, the volume must equal 0.1 to three decimal places.
		Assert.Equal(0.1f, Musica().volume, 3);
	}

	[Fact]
	public void ALanguageButtonSetsTheLanguageMovesTheFrameAndTheTextsFollow()
	{
		Jogo.NaHome();
		Options o = AbreOptions();
		SpriteText titulo = Jogo.Objeto("txtTitulo").GetComponent<SpriteText>();
		UIButton logo = Jogo.Objeto("logoLingua").GetComponent<UIButton>();
		// The title starts in Portuguese with logoLingua in state 1. Tapping btnEUA sets language
		// to eng, changes the title, puts the logo in state 0, and moves molduraLanguage to the x
		// of the tapped button.
		Assert.Equal("Opções", titulo.Text);
		Assert.Equal(1, logo.State);
		Jogo.Faz("tap btnEUA", "wait 1");
		Assert.Equal("eng", Global.language);
		Assert.Equal("Options", titulo.Text);
		Assert.Equal(0, logo.State);
		Assert.Equal(Jogo.Objeto("btnEUA").transform.localPosition.x, o.molduraLanguage.transform.localPosition.x, 3);
		Jogo.Faz("tap btnEsp", "wait 1");
		Assert.Equal("Opciones", titulo.Text);
		// the balloon's next text is in the new language
		Jogo.Faz("tap btnVoltar", "wait 1", "click livroCollider", "wait 2", "tap Normal", "wait 6");
		Assert.Equal(AlertMessages.getTxtBalaoPagina("Normal").ToUpper(), Jogo.Balao());
		Global.language = "pt";
		Assert.NotEqual(AlertMessages.getTxtBalaoPagina("Normal").ToUpper(), Jogo.Balao());
	}

	[Fact]
	public void TheLinksOpenTheirPagesAndCountAndStoreBringsInLoja()
	{
		Jogo.NaHome();
		AbreOptions();
		// All five link buttons are tapped before one wait. Each logs its target, and each of the
		// four counters must read exactly 1, one per tap.
		Jogo.Faz("tap btnInstagram", "tap btnFace", "tap btnTwitter", "tap btnHotsite", "tap btnHate", "wait 1");
		Assert.True(Jogo.Logou("[url] https://instagram.com/examplepage/"));
		Assert.True(Jogo.Logou("[url] https://www.facebook.com/examplepage/"));
		Assert.True(Jogo.Logou("[url] https://twitter.com/ExamplePage/"));
		Assert.True(Jogo.Logou("[url] http://www.hotsite.example/"));
		Assert.True(Jogo.Logou("[rate] market://details?id=com.example.app"));
		Assert.Equal(1, Global.countShareInsta);
		Assert.Equal(1, Global.countShareFace);
		Assert.Equal(1, Global.countShareTwitter);
		Assert.Equal(1, Global.countHotsite);
		Jogo.Faz("tap btnStore", "wait 1");
		Assert.Equal("Loja", Jogo.Painel());
	}

	[Fact]
	public void RestoreAsksTheStoreInTheDemoAndInTheFullEditionOnlySaysRestored()
	{
		Jogo.NaHome();
		Options o = AbreOptions();
		Jogo.Faz("tap btnRestore");
		// The result text is polled one frame at a time, up to 60 frames, until it is shown. This
		// catches verificandocompra before the refusal replaces it during the one-second wait.
		for (int i = 0; i < 60 && !o.txtResultado.gameObject.activeInHierarchy; i++)
			Player.Step();
		Assert.Equal(AlertMessages.GetText("verificandocompra"), o.txtResultado.Text);
		Jogo.Faz("wait 1");
		Assert.Equal(AlertMessages.GetText("PaymentCancelled"), o.txtResultado.Text);
		Assert.True(Global.free);
		// the refusal is Options' alone: BuyGui's buy button is left as it was and still buys
		Assert.False(Jogo.Logou("[sound] BtnPrev"));
		Jogo.Faz("tap btnVoltar", "wait 1", "tap btnBuyGui", "wait 1");
		Jogo.RespondeIdade(true);
		Assert.True(Jogo.Visivel(Jogo.Um<BuyGui>().btnBuy.gameObject));
		Jogo.Faz("tap btnBuy", "wait 1", "tap btnVoltar", "wait 1");
		Assert.Equal(2, Player.LogLines.Count(l => l == "[store] purchase capitulo1"));
		// the store approves (this test only): a restored purchase, full edition
		o = AbreOptions();
		// ApproveNextPurchaseForTest makes the next request succeed. The restore then ends the
		// free mode and counts a restored purchase rather than a finished one, adding a third
		// purchase line.
		AppStore.ApproveNextPurchaseForTest();
		Jogo.Faz("tap btnRestore", "wait 1");
		Assert.False(Global.free);
		Assert.Equal(1, Global.countBuyRestaurada);
		Assert.Equal(0, Global.countBuyFinish);
		Assert.True(Jogo.Logou("[analytics] /BuyRestaurada"));
		Assert.Equal(AlertMessages.GetText("comprajaresgatada"), o.txtResultado.Text);
		Assert.Equal(3, Player.LogLines.Count(l => l == "[store] purchase capitulo1"));
		Jogo.Faz("tap btnVoltar", "wait 1");
		o = AbreOptions();
		// A restore once the full edition is owned reports comprajaresgatada without a new
		// request, so the count stays at 3.
		Jogo.Faz("tap btnRestore", "wait 1");
		Assert.Equal(AlertMessages.GetText("comprajaresgatada"), o.txtResultado.Text);
		Assert.Equal(3, Player.LogLines.Count(l => l == "[store] purchase capitulo1"));
	}

	[Fact]
	public void PublishSharesAScreenshotAfterTheGateAndOptionsSharesThePictureForTheLanguage()
	{
		Jogo.NaHome();
		Jogo.Faz("tap btnPublish", "wait 1");
		Assert.Equal("Idade", Jogo.Painel());
		Jogo.RespondeIdade(true);
		Assert.Equal("Lixo", Jogo.Painel());
		// The Publish share line ends with the screen size, which marks a screenshot. The Options
		// share ends with the texture name for the current language: Pt first, then Eng after the
		// switch.
		Assert.True(Jogo.Logou("[share] Telvovo Pop-Up Book | Telvovo Pop-Up Book | " + Screen.width + "x" + Screen.height));
		AbreOptions();
		Jogo.Faz("tap btnShareOutros", "wait 1", "tap btnEUA", "wait 1", "tap btnShareOutros", "wait 1");
		Assert.True(Jogo.Logou("[share] Telvovo Pop-Up Book | Telvovo Pop-Up Book | shareTexturePt"));
		Assert.True(Jogo.Logou("[share] Telvovo Pop-Up Book | Telvovo Pop-Up Book | shareTextureEng"));
	}

	[Fact]
	public void AWrongSumSharesNothingAndAToggleTappedWhileOptionsOpensIsIgnored()
	{
		Jogo.NaHome();
		Jogo.Faz("tap btnPublish", "wait 1");
		// A wrong sum keeps the gate up and shows the errosoma feedback. Leaving by Back shares
		// nothing, so no log line starts with [share].
		Jogo.RespondeIdade(false);
		Assert.Equal("Idade", Jogo.Painel());
		Assert.Equal(AlertMessages.GetText("errosoma"), Jogo.Um<Idade>().feedback.Text);
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.False(Jogo.LogouInicio("[share]"));

		// the right sum for Options, and the effects toggle tapped as soon as the page is in
		Jogo.Faz("tap btnOptions", "wait 1");
		Idade idade = Jogo.Um<Idade>();
		// The gate is answered here rather than by RespondeIdade, so that no wait follows the tap.
		// The first and third words of the sum text are the two numbers added.
		string[] partes = idade.txtSoma.Text.Split(' ');
		string soma = "" + (int.Parse(partes[0]) + int.Parse(partes[2]));
		Jogo.Faz("tap " + idade.btnRespostas.First(b => b.GetComponentInChildren<SpriteText>().Text == soma).name);
		// The test steps until the panel is Options and then two more frames, so the btnSFX tap
		// lands before liberaBtns lets the toggles listen. That tap is ignored and bEffect stays
		// true; the taps made after the wait leave it false.
		for (int i = 0; i < 60 && Jogo.Painel() != "Options"; i++)
			Player.Step();
		Player.Step();
		Player.Step();
		Jogo.Faz("tap btnSFX", "wait 1");
		Assert.True(Global.bEffect);
		// once liberaBtns has run, the toggle acts
		Jogo.Faz("tap btnSFX", "tap btnSFX", "wait 1");
		Assert.False(Global.bEffect);
	}
}
