using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

// AR on the home screen: markers found and lost, the camera background, virtual touch through the
// markers' virtual buttons and the AR pointer, focus, and the stereo AR projection.
public class ArTests
{
	static GuiFixaTelvovo Gui()
	{
		return Jogo.Um<GuiFixaTelvovo>();
	}

	static int Linhas(string linha)
	{
		return Player.LogLines.Count(l => l == linha);
	}

	const string Continuo = "[device] focus FOCUS_MODE_CONTINUOUSAUTO";

	// Home screen with the AR camera started from its tutorial.
	static void ComCamera()
	{
		Jogo.NaHome();
		Jogo.Faz("tap btnRA", "wait 1", "tap btnVB", "wait 2");
		Assert.Equal("ultra", Jogo.Um<TesteAnimacao>().txtRAPercent.Text);
	}

	// The camera on marker 1, turned off the book (the AR reticle would open it), virtual touch on.
	static InputVirtualButton ComToque()
	{
		ComCamera();
		Jogo.Faz("found aparelho1", "look vb1_3", "tap btnTouch", "wait 1");
		Assert.Equal("TutoModos", Jogo.Painel());
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.True(Global.bVirtualTouch);
		return Jogo.Um<InputVirtualButton>();
	}

	[Fact]
	public void AFoundMarkerSwitchesToArAndLosingItFallsBackTo3D()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		Jogo.Faz("found aparelho1", "wait 1");
		Assert.Equal("RA", Global.modoConteudo);
		Assert.Equal("RA", Global.cameraType);
		Assert.Equal("aparelho1", Global.aparelhoToShow);
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.Equal(1, Global.countRAFounded);
		Assert.Equal(1, Global.countRA);
		Assert.Equal("ultra", ta.txtRAPercent.Text);
		Assert.Equal(Vector3.zero, ta.cameraContainerLivro.transform.parent.position);
		Assert.Equal(Gui().cameraAR.gameObject, Gui().cameraToRaycast);
		Assert.True(Jogo.Visivel(ta.btnTouch.gameObject));
		Assert.Equal(1, Linhas(Continuo));
		Jogo.Faz("wait 5");
		Assert.Equal(2, Linhas(Continuo));
		Jogo.Faz("lost aparelho1", "wait 1");
		Assert.Equal("3DFixo", Global.modoConteudo);
		Assert.Equal("3D", Global.cameraType);
		Assert.Equal("normal", ta.txtRAPercent.Text);
		Assert.False(Gui().cameraAR.enabled);
	}

	[Fact]
	public void MarkersPlaceTheBookKeepArUntilAllAreLostAndFallBackToTheModeBefore()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		Jogo.Faz("found aparelho2", "wait 1");
		Assert.Equal(new Vector3(0f, -0.0005f, 0.032f), ta.cameraContainerLivro.transform.parent.position);
		Assert.Equal("normal", ta.txtRAPercent.Text);
		Assert.False(Jogo.Visivel(ta.btnTouch.gameObject));
		Jogo.Faz("found aparelho1", "wait 1", "lost aparelho1", "wait 1");
		Assert.Equal("RA", Global.modoConteudo);
		Jogo.Faz("lost aparelho2", "wait 1");
		Assert.Equal("3DFixo", Global.modoConteudo);
		Assert.Equal(2, Global.countRAFounded);

		// with VR on a marker brings stereo AR (no focus: the single AR camera is off), and back
		Jogo.NaHome();
		Jogo.Faz("click Oculos", "wait 2", "tap btnEnable", "wait 2", "found aparelho1", "wait 1");
		Assert.Equal("RVRA", Global.modoConteudo);
		Assert.Equal(1, Global.countRVRA);
		Assert.Equal(0, Linhas(Continuo));
		Jogo.Faz("lost aparelho1", "wait 1");
		Assert.Equal("3DFPS", Global.modoConteudo);

		// and from the backpack's orbit in VR it falls back to that orbit
		Jogo.Faz("look Jogador", "wait 2", "click Mochila", "wait 2", "tap Nave", "wait 2");
		Assert.Equal("3DOrbit", Global.modoConteudo);
		Jogo.Faz("found aparelho1", "wait 1", "lost aparelho1", "wait 1");
		Assert.Equal("3DOrbit", Global.modoConteudo);
	}

	[Fact]
	public void TheArButtonTurnsTheCameraBackgroundOnAfterItsTutorialAndOffAgain()
	{
		Jogo.NaHome();
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		GuiFixaTelvovo gui = Gui();
		Jogo.Faz("tap btnRA", "wait 1");
		Assert.Equal("TutoModosRA", Jogo.Painel());
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.False(gui.backgroundPlane.renderer.enabled);
		Jogo.Faz("tap btnRA", "wait 1", "tap btnVB", "wait 2");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.Equal("ultra", ta.txtRAPercent.Text);
		Assert.True(gui.backgroundPlane.renderer.enabled);
		Assert.True(gui.cameraPlane.enabled);
		Assert.False(gui.cameraPlaneL.enabled);
		Assert.Equal(0f, gui.cubemapBranco.renderer.material.GetColor("_TintColor").a);
		Assert.Equal(0f, gui.backgroundPlaneAlpha.renderer.material.color.a, 2);
		Assert.True(gui.cameraAR.gameObject.activeInHierarchy);
		Assert.False(Jogo.Visivel(ta.btnTouch.gameObject));
		// the video background was not ready a second later: the camera was started by hand, once
		Assert.Equal(1, Linhas("[device] camera start"));
		Jogo.Faz("tap btnRA", "wait 1");
		Assert.Equal("normal", ta.txtRAPercent.Text);
		Assert.False(gui.backgroundPlane.renderer.enabled);
		Assert.False(gui.cameraPlane.enabled);
		Assert.Equal(0.5f, gui.cubemapBranco.renderer.material.GetColor("_TintColor").a);
		Jogo.Faz("tap btnRA", "wait 1", "tap btnVB", "wait 2");
		Assert.Equal(1, Linhas("[device] camera start"));
	}

	[Fact]
	public void TheCameraBackgroundShowsTheTouchButtonOnlyInArAndUsesBothEyesInVr()
	{
		Jogo.NaHome();
		VuforiaRenderer.Instance.HostVideoBackgroundAvailable = true;
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		// in AR on marker 1 the button turns the background off (no tutorial), then on through it
		Jogo.Faz("found aparelho1", "look vb1_3", "tap btnRA", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.Equal("normal", ta.txtRAPercent.Text);
		Assert.False(Jogo.Visivel(ta.btnTouch.gameObject));
		Jogo.Faz("tap btnRA", "wait 1");
		Assert.Equal("TutoModosRA", Jogo.Painel());
		Jogo.Faz("tap btnVB", "wait 2");
		Assert.Equal("ultra", ta.txtRAPercent.Text);
		Assert.True(Jogo.Visivel(ta.btnTouch.gameObject));
		// the video background was ready: no start by hand
		Assert.Equal(0, Linhas("[device] camera start"));

		Jogo.NaHome();
		Jogo.Faz("click Oculos", "wait 2", "tap btnEnable", "wait 2", "tap btnRA", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		ta = Jogo.Um<TesteAnimacao>();
		Assert.Equal("ultra", ta.txtRAPercent.Text);
		Assert.True(Gui().cameraPlaneL.enabled);
		Assert.True(Gui().cameraPlaneR.enabled);
		Assert.False(Gui().cameraPlane.enabled);
		Assert.False(Jogo.Visivel(ta.btnTouch.gameObject));
	}

	[Fact]
	public void VirtualTouchPicksTheCoveredTileAndThePointerClicksWhatItTouchesForASecond()
	{
		InputVirtualButton ivb = ComToque();
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		Assert.True(ta.txtTouchOn.gameObject.activeSelf);
		Assert.False(ta.txtTouchOff.gameObject.activeSelf);
		Jogo.Faz("press vb1_1", "wait 0.5");
		Assert.Equal(1, ivb.tileClick);
		Assert.True(Gui().objLookAtMiraLonge.activeInHierarchy);
		Assert.Equal("Lixo", Jogo.Painel());
		// the tile behind the glasses: the pointer touches them for a second and opens their tutorial
		Jogo.Faz("wait 1");
		Assert.Equal("TutoVR", Jogo.Painel());
		Jogo.Faz("release vb1_1", "wait 1");
		Assert.Equal(-1, ivb.tileClick);
		Assert.False(Gui().objLookAtMiraLonge.activeInHierarchy);
	}

	[Fact]
	public void VirtualTouchTakesTheHighestTileOfTheShownMarkerOnlyWhileOnAndTheCharacterOnce()
	{
		InputVirtualButton ivb = ComToque();
		Jogo.Faz("press vb1_0", "press vb1_3", "wait 0.2");
		Assert.Equal(3, ivb.tileClick);
		Jogo.Faz("release vb1_3", "wait 0.2");
		Assert.Equal(0, ivb.tileClick);
		Jogo.Faz("release vb1_0", "wait 0.2");
		Assert.Equal(-1, ivb.tileClick);

		// the character on the tile behind him: one "Mola" however long he is touched
		Jogo.Faz("press vb1_2", "wait 3");
		Assert.Equal(1, Linhas("[sound] mola"));
		Jogo.Faz("release vb1_2", "wait 1");

		// off again at once (no tutorial): presses no longer count
		Jogo.Faz("tap btnTouch", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.False(Global.bVirtualTouch);
		Jogo.Faz("press vb1_1", "wait 0.2");
		Assert.Equal(-1, ivb.tileClick);

		// the other marker's tiles count while it is the one shown
		Jogo.Faz("release vb1_1", "tap btnTouch", "wait 1", "tap btnFechar", "wait 1");
		Assert.False(Global.bVirtualTouch);
		Jogo.Faz("tap btnTouch", "wait 1", "tap btnVoltar", "wait 1", "found aparelho2", "look vb1_3", "press vb2_2", "wait 0.2");
		Assert.Equal(2, ivb.tileClick);
	}

	[Fact]
	public void TheFocusButtonAsksForOneAutofocus()
	{
		Jogo.NaHome();
		Jogo.Faz("tap btnFocus");
		Assert.True(Jogo.Logou("[device] focus FOCUS_MODE_TRIGGERAUTO"));
		Assert.True(Jogo.Logou("[sound] BtnNext"));
		Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO, CameraDevice.Instance.CurrentFocusMode);
		Jogo.Faz("found aparelho1", "wait 1");
		Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.CurrentFocusMode);
	}

	[Fact]
	public void TheStereoArCamerasTakeVuforiasProjectionScaledToTheirViewport()
	{
		ComCamera();
		GuiFixaTelvovo gui = Gui();
		Matrix4x4 esperada = VuforiaUnity.GetProjectionGL(gui.cameraAR.nearClipPlane, gui.cameraAR.farClipPlane, ScreenOrientation.LandscapeLeft);
		// the viewport is the whole screen: 0.6 of its width over half the screen, 0.6 of its height
		esperada[0, 0] *= 0.6f * Screen.width / (Screen.width * 0.5f);
		esperada[1, 1] *= 0.6f;
		foreach (Camera olho in new Camera[] { gui.cameraARL, gui.cameraARR })
		{
			Assert.Equal(esperada[0, 0], olho.projectionMatrix[0, 0], 4);
			Assert.Equal(esperada[1, 1], olho.projectionMatrix[1, 1], 4);
			Assert.Equal(esperada[2, 3], olho.projectionMatrix[2, 3], 6);
		}
	}
}
