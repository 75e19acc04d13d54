/*
 * Runs the home scene through its VR flows. These cover the glasses button and its tutorial
 * panels, the switch to first-person or stereo AR mode, gaze pressing with the reticle animation,
 * split versus single view, the recentre countdown, the retractable back button, and the ways back
 * out of each mode. EmVR is the shared entry: it gets to first-person VR and asserts the "3DFPS"
 * mode. `look` scripts where the head points and `gyro` sets the sensor, so gaze and recentring
 * are driven without real input. Modes are read from Global.modoConteudo and Global.cameraType.
 */
using UnityEngine;
using Xunit;

// VR on the home screen: the glasses, the Cardboard tutorial, the gaze reticle, glasses on/off,
// recentring and leaving VR, with the head turned by `look` and the gyro.
public class VrTests
{
	static GuiFixaTelvovo Gui()
	{
		return Jogo.Um<GuiFixaTelvovo>();
	}

	// Home screen, glasses clicked, VR tutorial enabled: first-person VR.
	static void EmVR()
	{
		Jogo.NaHome();
		Jogo.Faz("click Oculos", "wait 2", "tap btnEnable", "wait 2");
		Assert.Equal("3DFPS", Global.modoConteudo);
	}

	[Fact]
	public void TheGlassesOnTheHomeScreenOpenTheVrTutorial()
	{
		Jogo.NaHome();
		// Clicking the glasses only opens the tutorial and plays the next sound; the mode stays
		// fixed 3D until the tutorial is enabled.
		Jogo.Faz("click Oculos", "wait 2");
		Assert.Equal("TutoVR", Jogo.Painel());
		Assert.True(Jogo.Logou("[sound] BtnNext"));
		Assert.Equal("3DFixo", Global.modoConteudo);
	}

	[Fact]
	public void TheGlassesSayNoGyroscopeOrThatVrIsAlreadyOn()
	{
		Jogo.NaHome();
		Player.SupportsGyroscope = false;
		Jogo.Faz("click Oculos", "wait 2");
		Assert.Equal("SemGyro", Jogo.Painel());
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());

		EmVR();
		// Once VR is on, looking at the character ends the tutorial. A second click on the glasses
		// then opens no panel and shows the "vrjahabilitada" balloon instead.
		Jogo.Faz("look Jogador", "wait 2", "click Oculos", "wait 2");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.Equal(AlertMessages.getTxtBalaoPagina("vrjahabilitada").ToUpper(), Jogo.Balao());
	}

	[Fact]
	public void EnablingVrSwitchesToFirstPersonAndTheTutorialEndsWhenTheCharacterIsLookedAt()
	{
		EmVR();
		TesteAnimacao ta = Jogo.Um<TesteAnimacao>();
		GuiFixaTelvovo gui = Gui();
		Assert.Equal("VR", Global.cameraType);
		Assert.Equal(1, Global.countRV);
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.NotNull(ta.openDiveSensorGO.GetComponent<Cardboard>());
		Assert.Equal(ta.openDiveSensor, ta.openDiveSensorGO.GetComponent<CardboardHead>().cardboard);
		Assert.True(gui.vrCameraL.gameObject.activeInHierarchy);
		Assert.True(gui.vrCameraR.gameObject.activeInHierarchy);
		// Both eye cameras are active, the 3D camera parent is off, and gaze rays are cast from
		// the left eye.
		Assert.False(gui.cameras3DPai.activeSelf);
		Assert.Equal(gui.vrCameraL.gameObject, gui.cameraToRaycast);
		// the home hides for the tutorial text
		Assert.True(ta.bTutoVR);
		Assert.False(Jogo.Visivel(ta.livroCollider));
		Assert.Equal(AlertMessages.getTxtBalaoPagina("miraemmim").ToUpper(), Jogo.Balao());
		// The tutorial lasts until the character is gazed at. Then the balloon changes, the book
		// shows again, and the home is back at scale 1.
		Jogo.Faz("look Jogador", "wait 2");
		Assert.Equal(AlertMessages.getTxtBalaoPagina("muitobem").ToUpper(), Jogo.Balao());
		Assert.False(ta.bTutoVR);
		Assert.True(Jogo.Visivel(ta.livroCollider));
		Assert.Equal(Vector3.one, ta.transform.localScale);
	}

	[Fact]
	public void TheVrTutorialLeadsToMoreHelpToTheCardboardPageAndBack()
	{
		Jogo.NaHome();
		Jogo.Faz("click Oculos", "wait 2", "tap btnMore", "wait 1");
		Assert.Equal("TutoVRMore", Jogo.Painel());
		Jogo.Faz("tap btnBack", "wait 1");
		Assert.Equal("TutoVR", Jogo.Painel());
		Jogo.Faz("tap btnBuy");
		Assert.True(Jogo.Logou("[url] https://www.google.com.br/#q=comprar+google+cardboard"));
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.Equal("3DFixo", Global.modoConteudo);
		// Leaving from the tutorial without enabling VR means no sensor is ever set up.
		Assert.Null(Jogo.Um<TesteAnimacao>().openDiveSensor);
	}

	[Fact]
	public void TheVrTutorialFromArGoesToStereoAr()
	{
		Jogo.NaHome();
		// If a target was found before the tutorial was enabled, enabling it gives stereo AR
		// ("RVRA"). Only countRVRA goes up.
		Jogo.Faz("found aparelho1", "look vb1_3", "click Oculos", "wait 2");
		Assert.Equal("TutoVR", Jogo.Painel());
		Jogo.Faz("tap btnEnable", "wait 2");
		Assert.Equal("RVRA", Global.modoConteudo);
		Assert.Equal(1, Global.countRVRA);
		Assert.Equal(0, Global.countRV);
		Assert.False(Jogo.Um<TesteAnimacao>().bTutoVR);
	}

	[Fact]
	public void GazingAtAButtonForTwoSecondsPressesItAndTheReticleCountsUp()
	{
		EmVR();
		GuiFixaTelvovo gui = Gui();
		// 1.5 s on the glasses button: the circle is past half, nothing pressed yet
		Jogo.Faz("look btnVRTelas");
		Assert.Equal("btnVRTelas", gui.quem);
		Assert.Equal("circulo", gui.miraAnim.CurrentAnim);
		Assert.InRange(gui.miraAnim.CurrentFrame, 12, 15);
		Assert.Equal("", gui.textoVRTelas.Text);
		// pressed at 2 s, acted on after the button's half-second bounce
		Jogo.Faz("wait 1.5");
		Assert.Equal("Com óculos", gui.textoVRTelas.Text);
	}

	[Fact]
	public void LookingAwayRestartsTheGazeOnTheNextButton()
	{
		EmVR();
		GuiFixaTelvovo gui = Gui();
		// The gaze restarts on btnVoltar. With its 1.5 s plus 1.5 s more, btnVoltar is pressed and
		// leaves VR, while the glasses text never changes.
		Jogo.Faz("look btnVRTelas", "look btnVoltar");
		Assert.Equal("", gui.textoVRTelas.Text);
		Assert.Equal("3DFPS", Global.modoConteudo);
		Jogo.Faz("wait 1.5");
		Assert.Equal("", gui.textoVRTelas.Text);
		Assert.Equal("3DFixo", Global.modoConteudo);
	}

	[Fact]
	public void TheGlassesButtonSwitchesBetweenSplitViewAndOneView()
	{
		EmVR();
		GuiFixaTelvovo gui = Gui();
		Jogo.Faz("tap btnVRTelas", "wait 1");
		Assert.Equal(1f, gui.vrCameraL.rect.width);
		Assert.Equal(70f, gui.vrCameraL.fieldOfView);
		Assert.False(gui.vrCameraR.gameObject.activeInHierarchy);
		// A single view uses a full-width left camera at FOV 70; split view halves it at FOV 110.
		// The label follows the current language.
		Assert.Equal("Com óculos", gui.textoVRTelas.Text);
		Global.language = "eng";
		Jogo.Faz("tap btnVRTelas", "wait 1");
		Assert.Equal(0.5f, gui.vrCameraL.rect.width);
		Assert.Equal(110f, gui.vrCameraL.fieldOfView);
		Assert.True(gui.vrCameraR.gameObject.activeInHierarchy);
		Assert.Equal("Without Glasses", gui.textoVRTelas.Text);
	}

	[Fact]
	public void RecentringCountsDownAndTurnsTheViewToTheSensorsYaw()
	{
		EmVR();
		GuiFixaTelvovo gui = Gui();
		// The sensor's yaw is set to 30 before the tap. After the countdown the view is turned to
		// 150, within the asserted 149.5 to 150.5.
		Jogo.Faz("gyro 0 30 0", "tap orientacaoBtn", "wait 1");
		Assert.False(gui.orientacaoBtn.gameObject.activeSelf);
		Assert.True(gui.orientacaoTxt.activeSelf);
		Jogo.Faz("wait 1.6");
		Assert.Equal("3", gui.orientacaoContador.CurrentAnim);
		Jogo.Faz("wait 1");
		Assert.Equal("2", gui.orientacaoContador.CurrentAnim);
		Jogo.Faz("wait 1");
		Assert.Equal("1", gui.orientacaoContador.CurrentAnim);
		Jogo.Faz("wait 1");
		// Once the countdown ends, the text hides and the spring sound plays. A second later the
		// button is back.
		Assert.False(gui.orientacaoTxt.activeSelf);
		Assert.True(Jogo.Logou("[sound] mola"));
		Jogo.Faz("wait 1");
		Assert.InRange(gui.alinhaRVRA.transform.localEulerAngles.y, 149.5f, 150.5f);
		Assert.True(gui.orientacaoBtn.gameObject.activeSelf);
	}

	[Fact]
	public void LeavingVrGoesBackToFixed3DWithTheTiltPose()
	{
		EmVR();
		GuiFixaTelvovo gui = Gui();
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.Equal("3DFixo", Global.modoConteudo);
		Assert.Equal("3D", Global.cameraType);
		Assert.False(gui.btnVoltar.gameObject.activeInHierarchy);
		Assert.False(gui.vrCameraL.gameObject.activeInHierarchy);
		Assert.True(gui.camera3D.gameObject.activeInHierarchy);
		// Leaving VR puts the 3D orbit camera back at the tilt start pose.
		Assert.Equal(TesteAnimacao.positionCameraTiltInit, gui.mouseOrbit3D.transform.localPosition);
		Assert.False(Jogo.Um<TesteAnimacao>().bTutoVR);
		Assert.True(Jogo.Visivel(Jogo.Um<TesteAnimacao>().btnOptions.gameObject));
	}

	[Fact]
	public void TheRetractableBackButtonSlidesOutAndBack()
	{
		EmVR();
		Transform pai = Gui().btnVoltarRetratil.transform.parent;
		// Each tap moves the button's parent between y = 18.6 and y = 0.
		Assert.Equal(18.6f, pai.localPosition.y, 3);
		Jogo.Faz("tap btnVoltarRetratil", "wait 1");
		Assert.Equal(0f, pai.localPosition.y, 3);
		Jogo.Faz("tap btnVoltarRetratil", "wait 1");
		Assert.Equal(18.6f, pai.localPosition.y, 3);
	}

	[Fact]
	public void BackFromStereoArGoesToArAndTheBackpackOrbitBackToFirstPersonVr()
	{
		EmVR();
		Jogo.Faz("found aparelho1", "wait 1");
		Assert.Equal("RVRA", Global.modoConteudo);
		// in stereo AR the glasses button leaves too
		Jogo.Faz("tap btnVRTelas", "wait 1");
		Assert.Equal("RA", Global.modoConteudo);
		Assert.False(Gui().btnVoltar.gameObject.activeInHierarchy);

		EmVR();
		Jogo.Faz("look Jogador", "wait 2", "click Mochila", "wait 2", "tap Nave", "wait 2");
		Assert.Equal("3DOrbit", Global.modoConteudo);
		// The orbit's own back button returns to first-person VR, while btnVoltar from the orbit
		// goes to fixed 3D with the free orbit turned on.
		Jogo.Faz("tap btnVoltarOrbit", "wait 2");
		Assert.Equal("3DFPS", Global.modoConteudo);
		Assert.Equal("VR", Global.cameraType);
		// the back button in the orbit goes to fixed 3D with a free orbit
		Jogo.Faz("click Mochila", "wait 2", "tap Nave", "wait 2", "tap btnVoltar", "wait 1");
		Assert.Equal("3DFixo", Global.modoConteudo);
		Assert.True(MouseOrbit.modeRotate);
		Assert.True(Gui().mouseOrbit3D.enabled);
	}
}
