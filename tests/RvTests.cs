/*
 * These tests drive the RV start, booted with Jogo.Inicia(true), through its intro, its content
 * menu and GuiFixa's camera modes. They check panel names, Global mode values, which GuiFixa
 * objects are active, material names and the host log. NoMenu is the common entry: it taps
 * Continue, waits 7 s and asserts the MenuRV panel. Gf and Material look up scene objects through
 * Jogo at each call. Several tests change Global.language, or reset the head rotation, before the
 * next step so that the following screen starts from a known state.
 */
using UnityEngine;
using Xunit;

// The older "RV" product screen (example/SceneRV.cs): IntroRV, MenuRV and its content pages,
// GuiFixa's camera modes, taps and gaze on the product, and the HUD page.
public class RvTests
{
	static GuiFixa Gf()
	{
		return Jogo.Um<GuiFixa>();
	}

	// The RV start once the intro has led to the content menu.
	static void NoMenu()
	{
		Jogo.Inicia(true);
		// Seven seconds covers the logo and the coming of the menu; the first test times the same
		// path as 1, 4.2 and 1.5 s.
		Jogo.Faz("tap btnContinuar", "wait 7");
		Assert.Equal("MenuRV", Jogo.Painel());
	}

	static string Material(string parte)
	{
		// The name of the shared material tells which look a part has; the tests compare it to
		// tell the wire-frame material from the textured ones.
		return Jogo.Objeto(parte).GetComponent<Renderer>().sharedMaterial.name;
	}

	[Fact]
	public void ContinueShowsTheLogoForFiveSecondsThenTheMenuComes()
	{
		Jogo.Inicia(true);
		Assert.Equal("IntroRV", Jogo.Painel());
		IntroRV intro = Jogo.Um<IntroRV>();
		// After 1 s the logo is up and Continue is hidden. At 5.2 s the logo is gone but the panel
		// is still IntroRV, and by 6.7 s it is MenuRV, so the switch falls between those two
		// times.
		Jogo.Faz("tap btnContinuar", "wait 1");
		Assert.True(intro.pLogo.gameObject.activeInHierarchy);
		Assert.False(Jogo.Visivel(intro.btnContinuar.gameObject));
		Jogo.Faz("wait 4.2");
		Assert.False(intro.pLogo.gameObject.activeInHierarchy);
		Assert.Equal("IntroRV", Jogo.Painel());
		Jogo.Faz("wait 1.5");
		Assert.Equal("MenuRV", Jogo.Painel());
	}

	[Fact]
	public void EachMenuButtonBringsInItsContentAndSceneryAndBackReturnsToTheCinema()
	{
		NoMenu();
		GuiFixa gf = Gf();
		// the camera mode each content sets (the others keep the menu's)
		string[] modos = { null, null, null, null, null, null, "3DOrbit", "RVRA", "3DFPS" };
		for (int i = 0; i < SceneRV.Conteudos.Length; i++)
		{
			string d = SceneRV.Conteudos[i];
			// The menu buttons are btn1 onward in Conteudos order, and each content's back button
			// is btnVoltar followed by its panel name.
			Jogo.Faz("tap btn" + (i + 1), "wait 1");
			Assert.Equal(d, Jogo.Painel());
			if (modos[i] != null)
				Assert.Equal(modos[i], Global.modoConteudo);
			// produto marks the three product panels. The checks that follow give each content its
			// backdrop: photo and video screens by name, the skybox for Foto360 and two of the
			// product panels, the cinema for anything that is neither a product nor a 360 content,
			// and pivotCameras as the scenery's parent only for 2D contents.
			bool produto = d == "ProdutoVR" || d == "ProdutoPFS" || d == "VoltarRA";
			Assert.Equal(d == "Foto3D" || d == "Foto2D", gf.telaFoto.activeInHierarchy);
			Assert.Equal(d == "Video3D" || d == "Video2D", gf.telaVideo.activeInHierarchy);
			Assert.Equal(d == "Foto360" || d == "ProdutoVR" || d == "ProdutoPFS", gf.skybox.activeInHierarchy);
			Assert.Equal(d == "Video360", gf.skyboxVideo.activeInHierarchy);
			Assert.Equal(!produto && !d.EndsWith("360"), gf.cinema.activeInHierarchy);
			Assert.Equal(d.EndsWith("2D") ? gf.pivotCameras.transform : gf.pivot3D.transform, gf.cenario3D.transform.parent);
			Assert.Equal(produto, gf.objeto3D.activeInHierarchy);
			Jogo.Faz("tap btnVoltar" + d, "wait 1");
			Assert.Equal("MenuRV", Jogo.Painel());
			// After every back tap the menu state must return whole: the cinema alone is shown, no
			// product is active, and the camera type is VR.
			Assert.True(gf.cinema.activeInHierarchy);
			Assert.False(gf.skybox.activeInHierarchy || gf.skyboxVideo.activeInHierarchy || gf.telaFoto.activeInHierarchy || gf.telaVideo.activeInHierarchy);
			Assert.False(gf.objeto3D.activeInHierarchy);
			Assert.Equal("VR", Global.cameraType);
		}
		// the videos ask for a method no class has: the engine logs it and goes on
		Assert.True(Jogo.Logou("[error] Trying to Invoke method: GuiFixa.mataVideoDelay couldn't be called."));
		Assert.True(Jogo.Logou("[error] Trying to Invoke method: GuiFixa.mataVideoDelay360 couldn't be called."));
	}

	[Fact]
	public void VrToggleAndThe3DModeAndBackBringTheCameraBarBack()
	{
		NoMenu();
		GuiFixa gf = Gf();
		// Turning VR off gives the left camera the full width and deactivates the right one;
		// turning it on again halves the width to 0.5 and brings the right camera back.
		Jogo.Faz("tap btnCameraRV");
		Assert.Equal("VR OFF", gf.txtBtnRV.Text);
		Assert.Equal(1f, gf.vrCameraL.rect.width);
		Assert.False(gf.vrCameraR.gameObject.activeSelf);
		// the orbit product and back: the one-view camera films the menu again
		Jogo.Faz("tap btn7", "wait 1", "tap btnVoltarProdutoVR", "wait 1");
		Assert.True(gf.vrCameraL.gameObject.activeSelf);
		Jogo.Faz("tap btnCameraRV");
		Assert.Equal("VR ON", gf.txtBtnRV.Text);
		Assert.Equal(0.5f, gf.vrCameraL.rect.width);
		Assert.True(gf.vrCameraR.gameObject.activeSelf);
		// The 3D mode goes to the Lixo panel, enables the orbit control, raycasts from camera3D
		// and hides the RA button. Back restores VR, sets the camera bar to y 0 and turns
		// panelVoltar off; the RA tap then shows the bar answers again.
		Jogo.Faz("tap btnCamera3D", "wait 1");
		Assert.Equal("Lixo", Jogo.Painel());
		Assert.Equal("3D", Global.cameraType);
		Assert.True(gf.mouseOrbit3D.enabled);
		Assert.Same(gf.camera3D.gameObject, gf.cameraToRaycast);
		Assert.False(Jogo.Visivel(gf.btnCameraRA.gameObject));
		Jogo.Faz("tap btnVoltar", "wait 1");
		Assert.Equal("MenuRV", Jogo.Painel());
		Assert.Equal("VR", Global.cameraType);
		Assert.Equal(0f, gf.panelCameras.transform.localPosition.y);
		Assert.False(gf.panelVoltar.gameObject.activeSelf);
		// the camera bar is back: the next mode can be chosen
		Jogo.Faz("tap btnCameraRA", "wait 1");
		Assert.Equal("RA", Global.modoConteudo);
	}

	[Fact]
	public void ArAndRvraModesWatchTheMarkersAndTheRetractableMenuFolds()
	{
		NoMenu();
		GuiFixa gf = Gf();
		Jogo.Faz("tap btnCameraRA", "wait 1");
		Assert.Equal("VoltarRA", Jogo.Painel());
		Assert.Equal("RA", Global.cameraType);
		Assert.False(Global.bCameraRV);
		Assert.True(gf.cameraAR.enabled);
		Assert.True(gf.raShowTag.enabled);
		Assert.Equal(Vector3.zero, gf.objeto3D.transform.localScale);
		// entering resets the marker: its handler is told it is lost
		Assert.True(Jogo.Logou("Trackable lost aparelho1 lost"));
		Assert.Contains("Trackable aparelho1 found", Jogo.Faz("found aparelho1"));
		Jogo.Faz("tap btnVoltarVoltarRA", "wait 1");
		Assert.Equal("MenuRV", Jogo.Painel());
		Assert.False(gf.raShowTag.enabled);
		Assert.False(gf.cameraAR.gameObject.activeSelf);
		Jogo.Faz("tap btnCameraRVRA", "wait 1");
		Assert.Equal("RVRA", Global.modoConteudo);
		Assert.True(Global.bCameraRV);
		Assert.False(gf.cameraAR.enabled);
		Assert.True(gf.updateProjection.mLeftCamera.activeSelf);
		Assert.Equal(0.5f, gf.guiCameraL.rect.width);
		Jogo.Faz("tap btnVoltarVoltarRA", "wait 1");
		// The first tap folds the bar, hiding btnCameraRV and turning the button to -90 degrees;
		// the second reopens it at 90. DeltaAngle compares angles modulo 360, because
		// localEulerAngles reports them from 0 to 360.
		Jogo.Faz("tap btnMenuRetratil");
		Assert.False(Jogo.Visivel(gf.btnCameraRV.gameObject));
		Assert.Equal(0f, Mathf.DeltaAngle(gf.btnMenuRetratil.transform.localEulerAngles.z, -90f), 3);
		Jogo.Faz("tap btnMenuRetratil");
		Assert.True(Jogo.Visivel(gf.btnCameraRV.gameObject));
		Assert.Equal(0f, Mathf.DeltaAngle(gf.btnMenuRetratil.transform.localEulerAngles.z, 90f), 3);
	}

	[Fact]
	public void TapsAndGazeSwapThePartsMaterialAndAGazeOnAButtonTapsIt()
	{
		NoMenu();
		// a 2 s gaze on a menu button taps it
		Transform cabeca = Gf().cameraToRaycastRV.transform;
		Jogo.Faz("look btn1", "wait 1.5");
		Assert.Equal("Foto3D", Jogo.Painel());
		// Resetting the rotation of the raycast camera keeps the gaze from resting on whatever
		// lies under it on the next screen.
		cabeca.localRotation = Quaternion.identity;
		Jogo.Faz("tap btnVoltarFoto3D", "wait 1");
		// a 1 s gaze on a part in the first-person product view
		Jogo.Faz("tap btn9", "wait 1");
		Assert.Equal("placa", Material("bateria"));
		// Here no wait follows the look, and the material of bateria must still have changed from
		// placa to assetsWire.
		Jogo.Faz("look bateria");
		Assert.Equal("assetsWire", Material("bateria"));
		cabeca.localRotation = Quaternion.identity;
		Jogo.Faz("tap btnVoltarProdutoPFS", "wait 1");
		// taps in the 3D mode (the HUD has made the parts wire-frame but 3, 6 and 9)
		Jogo.Faz("tap btnCamera3D", "wait 1");
		// In the 3D mode each click flips a part between assetsWire and its own textured material:
		// placa for placa, tomada_render for tomada.
		Assert.Equal("assetsWire", Material("placa"));
		Jogo.Faz("click placa");
		Assert.Equal("placa", Material("placa"));
		Jogo.Faz("click placa");
		Assert.Equal("assetsWire", Material("placa"));
		Jogo.Faz("click tomada");
		Assert.Equal("tomada_render", Material("tomada"));
	}

	[Fact]
	public void TheHudResetsThePartsClosesTheArrowAndFollowsTheLanguage()
	{
		NoMenu();
		HUD hud = Jogo.Um<HUD>();
		Global.language = "eng";
		Jogo.Faz("tap btnCamera3D", "wait 1");
		// componente and baseComponente share their indices. Entries 3, 6 and 9 keep the placa
		// material and a base scaled to 0 on x; every other entry is wire-frame with a base of
		// scale 1.
		for (int i = 0; i < hud.componente.Length; i++)
		{
			bool textura = i == 3 || i == 6 || i == 9;
			Assert.Equal(textura ? "placa" : "assetsWire", hud.componente[i].GetComponent<Renderer>().sharedMaterial.name);
			Assert.Equal(textura ? 0f : 1f, hud.baseComponente[i].transform.localScale.x);
		}
		Assert.Equal(Vector3.zero, hud.setaTutorial.transform.localScale);
		// The arrow is closed at scale zero. The state of btnBR follows the language set when the
		// 3D mode is entered: 0 for eng and 1 for pt.
		Assert.Equal(0, Jogo.Objeto("btnBR").GetComponent<UIButton>().State);
		Jogo.Faz("tap btnVoltar", "wait 1");
		Global.language = "pt";
		Jogo.Faz("tap btnCamera3D", "wait 1");
		Assert.Equal(1, Jogo.Objeto("btnBR").GetComponent<UIButton>().State);
	}
}
