/*
 * Drives the whole game through the Jogo and Player test helpers and checks the app's outer shell
 * from the outside. It covers start-up state, the splash language and loading overlay, the
 * background track's fades across scene loads, the insert-then-update stats protocol, and each
 * step of the back-key chain. Tests start from Jogo.Inicia or Jogo.NaHome, or from IniciaCom when
 * a saved pref or a stats URL must already be in place before boot. Time passes only through
 * Player.Run, Player.Step and the "wait" steps in Jogo.Faz, so every asserted timing is measured
 * in simulated seconds.
 */
using UnityEngine;
using Xunit;

// The shell around the book: start-up (SocialLanlenor, Loading, GUILoading), the music (Musica),
// the stats posts, and the back key with its exit dialog.
public class ShellTests
{
	// A new run of the game whose saved prefs hold key=value (as a person's earlier run left them).
	static void IniciaCom(string chave, string valor, string url)
	{
		// The earlier run is played to the end first, with its downloads settled. Fresh.Start then
		// runs before the pref is written, and the pref, a cleared stats server and the URL are
		// all set before Host.Boot, so the new boot is the one that reads them.
		Jogo.Inicia();
		Player.WaitForDownloads(5f);
		Fresh.Start();
		PlayerPrefs.SetString(chave, valor);
		StatsServer.Clear();
		Global.urlServidor = url;
		Host.Boot(false);
	}

	/// <summary>
	/// One simulated second after Jogo.Inicia, the game has passed through the Loading scene to the
	/// home scene. By then the device fields are copied from SystemInfo, the platform reads as
	/// android, and the screen is set never to sleep or darken.
	/// </summary>
	[Fact]
	public void StartUpReadsTheDeviceKeepsTheScreenOnAndGoesThroughLoading()
	{
		Jogo.Inicia();
		Player.Run(1f);
		Assert.Equal(Global.homeCenaProjeto, Global.destScene);
		Assert.True(Jogo.Logou("[scene] Loading"));
		Assert.Equal(Global.homeCenaProjeto, Application.loadedLevelName);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, Global.myId);
		Assert.Equal(SystemInfo.deviceModel, Global.myModel);
		Assert.Equal(SystemInfo.operatingSystem, Global.myOS);
		Assert.Equal("1", Global.myGyro);
		Assert.Equal("android", Global.platform);
		Assert.Equal(Global.versaoandroid, Global.versao);
		Assert.True(Jogo.Logou("[device] immersive mode"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.False(iPhoneSettings.screenCanDarken);
		Assert.True(Jogo.Logou("[analytics] /Loading"));
	}

	/// <summary>
	/// Portuguese maps to "pt" and Spanish to "esp". German has no entry of its own and falls back
	/// to "eng", so the third case covers the fallback.
	/// </summary>
	[Fact]
	public void TheSplashTakesTheSystemLanguageAndItsOverlayMovesOnToTheDestination()
	{
		Jogo.NaHome();
		string[,] casos = { { "Portuguese", "pt" }, { "Spanish", "esp" }, { "German", "eng" } };
		for (int i = 0; i < casos.GetLength(0); i++)
		{
			Player.SystemLanguage = (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), casos[i, 0]);
			Player.LoadScene("audiosplash");
			Assert.Equal(casos[i, 1], Global.language);
		}
		GUILoading overlay = Jogo.Um<GUILoading>();
		overlay.HideLoading();
		// Hiding moves the overlay down to y = -5000 and turns off its graphic and text; Show
		// moves it back to 0.
		Assert.Equal(-5000f, overlay.transform.localPosition.y);
		Assert.False(overlay.graphic.renderer.enabled);
		Assert.False(overlay.groupText.activeSelf);
		overlay.Show();
		Assert.Equal(0f, overlay.transform.localPosition.y);
		Assert.True(overlay.loadingBackground.renderer.enabled);
		Assert.True(overlay.groupText.activeSelf);
		// on the splash, removeLoading waits 3 s and then opens Global.destScene
		overlay.removeLoading();
		// At 2.5 s the splash is still loaded; one more second takes the total past the 3 s wait,
		// so the destination scene is loaded.
		Player.Run(2.5f);
		Assert.Equal("audiosplash", Application.loadedLevelName);
		Player.Run(1f);
		Assert.Equal(Global.homeCenaProjeto, Application.loadedLevelName);
	}

	/// <summary>
	/// The track starts looping at volume 0. It reaches 0.1 within the 7 s intro, and it keeps
	/// playing after another scene is loaded.
	/// </summary>
	[Fact]
	public void TheMusicLoopsFadesInWithTheIntroAndOutlivesASceneLoad()
	{
		Jogo.Inicia();
		Player.Run(1f);
		AudioSource trilha = Musica.Trilha;
		Assert.True(trilha.loop);
		Assert.True(trilha.isPlaying);
		Assert.Equal(0f, trilha.volume);
		Player.Run(7f);
		Assert.Equal(0.1f, trilha.volume, 3);
		Player.LoadScene("audiosplash");
		Player.Run(0.5f);
		Assert.True(trilha.gameObject.activeInHierarchy);
		Assert.True(trilha.isPlaying);
	}

	[Fact]
	public void MusicSavedOffStaysSilentAndChangeTrilhaFadesBackOnlyWhenOn()
	{
		// The pref "bMusic" = "0" is read at boot: the track still plays, but at volume 0.
		IniciaCom("bMusic", "0", StatsServer.Url);
		Player.Run(8f);
		Assert.False(Global.bMusic);
		Assert.True(Musica.Trilha.isPlaying);
		Assert.Equal(0f, Musica.Trilha.volume);
		// With music off, changeTrilha leaves the volume at 0, even 2.5 s later.
		Musica.changeTrilha();
		Player.Run(2.5f);
		Assert.Equal(0f, Musica.Trilha.volume);
		// with music on: out to 0, the clip again, back to 0.1
		Musica.fadeTrilha(true);
		Player.Run(1.5f);
		Musica.changeTrilha();
		// About 0.95 s after changeTrilha the fade-out is nearly done (below 0.01). A further 1.6
		// s brings the restarted clip back to 0.1.
		Player.Run(0.95f);
		Assert.True(Musica.Trilha.volume < 0.01f);
		Player.Run(1.6f);
		Assert.Equal(0.1f, Musica.Trilha.volume, 3);
		Assert.True(Musica.Trilha.isPlaying);
	}

	[Fact]
	public void StatsKeepPostingInsertUntilTheServerAnswersThenUpdate()
	{
		// the server cannot be reached at the home screen's start: nothing is recorded
		IniciaCom("bMusic", "1", "http://127.0.0.1:1/stats/");
		Player.Run(1f);
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		Assert.False(Global.onlineBD);
		Assert.True(Jogo.LogouInicio("!!!!!!!!erro insertBD:"));
		SocialLanlenor social = Jogo.Um<SocialLanlenor>();
		Global.urlServidor = StatsServer.Url;
		// Because onlineBD is still false, this updateServer sends an insert rather than an
		// update. The counts show it: 1 insert, 0 updates.
		social.updateServer();
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		StatsServer.Device device = StatsServer.Devices[SystemInfo.deviceUniqueIdentifier];
		Assert.Equal(1, device.Inserts);
		Assert.Equal(0, device.Updates);
		Assert.Equal(SystemInfo.deviceModel, device.Fields["modelo"]);
		Assert.Equal("android", device.Fields["plataforma"]);
		Assert.True(Global.onlineBD);
		// Once an insert has succeeded, onlineBD is true, and the next updateServer is counted as
		// an update.
		social.updateServer();
		Player.WaitForDownloads(5f);
		Player.Run(0.5f);
		Assert.Equal(1, StatsServer.Devices[SystemInfo.deviceUniqueIdentifier].Updates);
	}

	/// <summary>
	/// Each escape press steps back one level. The options gate "Idade" closes to the home panel
	/// "Lixo", and a second press opens the exit dialog "0Sair". NO returns to "Lixo" without
	/// quitting; YES logs "[quit]".
	/// </summary>
	[Fact]
	public void BackKeyClosesAPanelThenAsksToExitWhereNoGoesBackAndYesQuits()
	{
		Jogo.NaHome();
		Jogo.Faz("tap btnOptions", "wait 1");
		Assert.Equal("Idade", Jogo.Painel());
		Jogo.Faz("key escape");
		Assert.Equal("Lixo", Jogo.Painel());
		Jogo.Faz("key escape");
		Assert.Equal("0Sair", Jogo.Painel());
		Jogo.Faz("tap 2BtnNAO", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.False(Jogo.Logou("[quit]"));
		Jogo.Faz("key escape", "wait 1", "tap 2BtnSIM", "wait 1");
		Assert.True(Jogo.Logou("[quit]"));
	}

	[Fact]
	public void BackKeyStepsOutOfVRTheBackpackItemTheBookMenuAndAPage()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		Jogo.Faz("click Oculos", "wait 2", "tap btnEnable", "wait 3");
		Assert.Equal("3DFPS", Global.modoConteudo);
		// In first-person VR, the back key returns to fixed 3D and does not open the exit dialog.
		Jogo.Faz("key escape", "wait 2");
		Assert.Equal("3DFixo", Global.modoConteudo);
		Assert.Equal("Lixo", Jogo.Painel());
		// the backpack: its item, then the list, then home
		Jogo.Faz("click Mochila", "wait 2", "tap ChefBolo", "wait 2");
		Assert.True(ta.bDentroMochila);
		Jogo.Faz("key escape", "wait 2");
		Assert.False(ta.bDentroMochila);
		Assert.True(ta.bLivroOptions);
		Jogo.Faz("key escape", "wait 2");
		Assert.False(ta.bLivroOptions);
		Assert.True(Jogo.Visivel(ta.livroCollider));
		// a page: back to the cover
		Jogo.Faz("click livroCollider", "wait 2", "tap Normal", "wait 6");
		Assert.Equal(1, ta.page);
		// From page 1, the back key returns to the cover (page 0) in state "Home", and the game
		// does not quit.
		Jogo.Faz("key escape", "wait 4");
		Assert.Equal(0, ta.page);
		Assert.Equal("Home", ta.estado);
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.False(Jogo.Logou("[quit]"));
	}

	[Fact]
	public void BackKeyOutsideTheHomeSceneQuits()
	{
		Jogo.Inicia();
		// "LoadingInicial" lives for one frame before it moves on to "Loading"
		Player.LoadScene("LoadingInicial");
		// The key is pressed, and one Step is run, within the single frame that LoadingInicial
		// lasts.
		Player.PressKey(KeyCode.Escape);
		Player.Step();
		Assert.True(Jogo.Logou("[quit]"));
	}
}
