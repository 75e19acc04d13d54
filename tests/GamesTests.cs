/*
 * Game pages are reached in two ways. NaPagina goes through the chapter menu and one Next.
 * NoLivroCompleto first buys the full book, marks the chapter's story page seen in PlayerPrefs and
 * restarts the game with Host.Boot so the mark is read, then calls NaPagina. A win is read from
 * the congratulations scale (Ganhou). NoParabens checks that a game's prize object has been moved
 * under the congratulations container. Alien polls the astronaut game until the wanted alien can
 * be tapped.
 */
using UnityEngine;
using Xunit;

// The five profession games played from the start (Chef and Mecanico in the demo; the others in the
// full book, bought with the test's own approved purchase and reached through the chapter menu once
// their story page is marked seen under the game's own save key), and winning a page.
public class GamesTests
{
	// Through the chapter menu to the story page of `capitulo`, then Next to its game page.
	static TesteAnimacao NaPagina(string capitulo, int paginasMenu = 0)
	{
		// Each `paginasMenu` tap on the right arrow moves the menu one page, for chapters not on
		// its first page (1 for Astronauta2, 2 for Dentista4). This helper does not call NaHome,
		// so the caller must be on the home screen.
		Jogo.Faz("click livroCollider", "wait 2");
		for (int i = 0; i < paginasMenu; i++)
			Jogo.Faz("tap btnDireita", "wait 1");
		Jogo.Faz("tap " + capitulo, "wait 6", "tap btnNext", "wait 6");
		return Jogo.Um<TesteAnimacao>();
	}

	// The full book: bought, the story before `capitulo` seen, the game started again.
	static TesteAnimacao NoLivroCompleto(string capitulo, int paginasMenu = 0)
	{
		Jogo.NaHome();
		// The purchase is approved and answered, but the test does not tap back out; the reboot
		// below starts the scene again anyway.
		AppStore.ApproveNextPurchaseForTest();
		Jogo.Faz("tap btnBuyGui", "wait 1");
		Jogo.RespondeIdade(true);
		Jogo.Faz("tap btnBuy", "wait 1");
		// Written before Host.Boot so the restarted game reads it. For example, "Astronauta1"
		// gives "_HistoriaAstronauta1", the key that BookTests sees being saved.
		PlayerPrefs.SetInt("_Historia" + capitulo, 1);
		Host.Boot(false);
		Player.Run(8f);
		return NaPagina(capitulo, paginasMenu);
	}

	static bool Ganhou(TesteAnimacao ta)
	{
		// Any x scale above 0.5 counts as won, so a scale still growing in counts once it passes
		// half size.
		return ta.congratsScale.transform.localScale.x > 0.5f;
	}

	static bool NoParabens(TesteAnimacao ta, GameObject go)
	{
		// Returns false for a null object instead of throwing.
		return go != null && go.transform.parent == ta.congratsContainer.transform;
	}

	[Fact]
	public void ChefShowsTheDishAndIsWonByCleaningTheLastDirtInTheChosenLanguage()
	{
		Jogo.NaHome();
		// Picking btnEUA in the options (behind the age prompt) is what later selects the English
		// congratulations and the "congratulationseng" sound.
		Jogo.Faz("tap btnOptions", "wait 1");
		Jogo.RespondeIdade(true);
		Jogo.Faz("tap btnEUA", "wait 1", "tap btnVoltar", "wait 1");
		TesteAnimacao ta = NaPagina("ChefBolo");
		Assert.Equal("Chef", ta.vSequencia[ta.page]);
		GameObject prato = Jogo.Objeto("bolo007");
		// The dish stays hidden until the bowl is clicked.
		Assert.False(Jogo.Visivel(prato));
		Jogo.Faz("click Tigela", "wait 2");
		Assert.True(Jogo.Visivel(prato));
		Jogo.Faz("click bolo007", "wait 2");
		Assert.True(Jogo.Logou("[sound] Achievement"));
		Assert.True(Jogo.Logou("[sound] locucao (Chef2)"));
		Assert.Equal(AlertMessages.getTxtBalaoPagina("muitobem").ToUpper(), Jogo.Balao());
		Assert.False(Ganhou(ta));

		// the cherry it revealed is picked, moved and dropped; it comes to rest on the page
		GameObject cereja = Jogo.Objeto("Cereja");
		Vector3 antes = cereja.transform.position;
		Jogo.Faz("drag Cereja 60 30", "wait 2");
		// Any move over 0.003 world units counts. Being kinematic afterwards shows the cherry has
		// come to rest.
		Assert.True(Vector3.Distance(antes, cereja.transform.position) > 0.003f);
		Assert.True(cereja.rigidbody.isKinematic);
		Assert.False(Jogo.Um<Home>().bCereja);

		Jogo.Faz("click sujeira8", "wait 1", "click sujeira13", "wait 1", "click sujeira17", "wait 1");
		// A cleaned dirt object is gone from the scene. countTouchEnd stays 0 until the last one
		// (sujeira18) wins the page.
		Assert.Null(Jogo.Objeto("sujeira17"));
		Assert.False(Ganhou(ta));
		Assert.Equal(0, Global.countTouchEnd);
		Jogo.Faz("click sujeira18", "wait 1");
		Assert.True(Jogo.Logou("[sound] splash"));
		Assert.True(Jogo.Logou("[sound] congratulationseng"));
		Assert.True(Ganhou(ta));
		Assert.True(ta.congratsEn.gameObject.activeSelf);
		Assert.False(ta.congratsPt.gameObject.activeSelf);
		Assert.Equal(1, Global.countTouchEnd);
		Jogo.Faz("wait 2");
		// the dish joins the plate and both move into the congratulations
		Assert.True(NoParabens(ta, ta.chef.objCongrats));
		Assert.Equal(ta.chef.objCongrats.transform, prato.transform.parent);
	}

	[Fact]
	public void TheChefArrowPointsAtTheFirstUntouchedItemEveryFourSeconds()
	{
		Jogo.NaHome();
		TesteAnimacao ta = NaPagina("ChefBolo");
		// Four and a half seconds pass the first four-second tick. The arrow must sit within 1e-4
		// of the bowl, and after the bowl is clicked, of the dish.
		Jogo.Faz("wait 4.5");
		Assert.True(Vector3.Distance(Jogo.Objeto("Tigela").transform.position, ta.setaTuto.transform.position) < 1e-4f);
		Jogo.Faz("click Tigela", "wait 5");
		Assert.True(Vector3.Distance(Jogo.Objeto("bolo007").transform.position, ta.setaTuto.transform.position) < 1e-4f);
	}

	[Fact]
	public void MecanicoIsWonByFittingEveryPartAndTheCarGoesToTheCongratulations()
	{
		Jogo.NaHome();
		TesteAnimacao ta = NaPagina("MecanicoCarro");
		MecanicoScript m = ta.mecanico;
		// Three seconds pass before dragging. A fitted part is removed from the scene, and its
		// ghost takes the original material.
		Jogo.Faz("wait 3", "drag Peca1 0 100", "wait 2");
		Assert.Null(Jogo.Objeto("Peca1"));
		Assert.Same(m.mOriginal, m.vItensGhost[0].renderer.sharedMaterial);
		Assert.True(Jogo.Logou("[sound] BtnNext"));
		Assert.False(Ganhou(ta));
		// the last two parts fitted at once win the page once
		Jogo.Faz("drag Peca2 0 150", "drag Peca3 0 200", "wait 1.2");
		// The flying animation plays at 1.2 seconds, the win follows a second later, and
		// countTouchEnd of 1 shows the two parts fitted together counted as a single win.
		Assert.True(m.objScale.IsPlaying("voando"));
		Jogo.Faz("wait 1");
		Assert.True(Ganhou(ta));
		Assert.Equal(1, Global.countTouchEnd);
		Jogo.Faz("wait 1");
		Assert.True(NoParabens(ta, m.objScale.transform.parent.gameObject));
	}

	[Fact]
	public void AMecanicoPartHeldTurnsItsGhostRedAndDroppedAwayFromTheCarStays()
	{
		Jogo.NaHome();
		TesteAnimacao ta = NaPagina("MecanicoCarro");
		MecanicoScript m = ta.mecanico;
		Jogo.Faz("wait 3");
		// a finger holds the part and moves it sideways, away from the car
		Camera cam = Jogo.Um<GuiFixaTelvovo>().cameraToRaycast.camera;
		Vector3 p = cam.WorldToScreenPoint(Jogo.Objeto("Peca1").transform.position);
		Player.SetMousePosition(new Vector3(p.x, p.y, 0f));
		// A hand-made drag: button down over the part, then ten steps moving 15 pixels each time,
		// 150 pixels to the right in all, with the button still held.
		Player.MouseDown(0);
		for (int i = 1; i <= 10; i++)
		{
			Player.Step();
			Player.SetMousePosition(new Vector3(p.x + 15f * i, p.y, 0f));
		}
		// The ghost is red only while the part is held away from the car; after release and four
		// seconds it is back to mGhost and the part still exists.
		Assert.Same(m.mGhostVermelho, m.vItensGhost[0].renderer.sharedMaterial);
		Player.MouseUp(0);
		Jogo.Faz("wait 4");
		Assert.NotNull(Jogo.Objeto("Peca1"));
		Assert.Same(m.mGhost, m.vItensGhost[0].renderer.sharedMaterial);
		Assert.True(Jogo.Logou("[sound] Planta1"));
		Assert.False(Ganhou(ta));
	}

	[Fact]
	public void ArqueologoIsWonByFittingTheBonesAndTheDinoGrowsInTheCongratulations()
	{
		TesteAnimacao ta = NoLivroCompleto("ArqueologoDino");
		Assert.Equal("ArqueologoDino", ta.vSequenciaLoad[ta.page]);
		Jogo.Faz("wait 3", "drag Peca1 0 100", "wait 2");
		Assert.False(Ganhou(ta));
		Jogo.Faz("drag Peca2 0 150", "drag Peca3 0 200", "wait 1.2");
		Assert.True(ta.arqueologo.objScale.IsPlaying("gritando"));
		Jogo.Faz("wait 1");
		Assert.True(Ganhou(ta));
		Assert.Equal(1, Global.countTouchEnd);
		Jogo.Faz("wait 1.5");
		GameObject pivot = ta.arqueologo.objScale.transform.parent.gameObject;
		Assert.True(NoParabens(ta, pivot));
		// The pivot must reach scale 1.3 within three decimals once it is inside the
		// congratulations.
		Assert.Equal(1.3f, pivot.transform.localScale.x, 3);
	}

	// Waits until alien `et` is up (its collider on), then taps it when asked.
	static void Alien(TesteAnimacao ta, int et, bool toca)
	{
		AstronautaScript a = ta.astronauta;
		// Polls at most 40 times 0.25 seconds, ten seconds in all. The assert after the loop fails
		// the test if the alien never comes up, instead of letting it go on.
		for (int i = 0; i < 40 && !(a.randomET == et && a.boxColiderAlien[et].enabled); i++)
			Jogo.Faz("wait 0.25");
		Assert.True(a.randomET == et && a.boxColiderAlien[et].enabled);
		if (toca)
			Jogo.Faz("click Click3D", "wait 0.5");
	}

	[Fact]
	public void AstronautaIsWonWithThreeRightTapsAndTheCounterShowsThem()
	{
		TesteAnimacao ta = NoLivroCompleto("Astronauta1");
		Assert.Equal("Astronauta1", ta.vSequenciaLoad[ta.page]);
		for (int i = 1; i <= 3; i++)
		{
			Assert.False(Ganhou(ta));
			Alien(ta, 0, true);
			Assert.Equal(i, ta.iContador);
			// The first counter shows the taps so far and the second always shows the target "3".
			Assert.Equal("" + i, ta.spriteContadorAntes.CurrentAnim);
			Assert.Equal("3", ta.spriteContadorDepois.CurrentAnim);
		}
		Assert.True(Ganhou(ta));
		Assert.True(ta.astronauta.vColliderFinal[0].activeSelf);
		Jogo.Faz("wait 2");
		GameObject pivot = ta.astronauta.et[0].transform.parent.parent.gameObject;
		Assert.True(NoParabens(ta, pivot));
	}

	[Fact]
	public void AWrongAlienCountsDownNeverBelowZeroAndAnUntappedOneMovesOn()
	{
		TesteAnimacao ta = NoLivroCompleto("Astronauta2", 1);
		AstronautaScript a = ta.astronauta;
		// the right alien (ET_Root2) is left alone: after 3 s it goes, 2 s later the other one comes
		Alien(ta, 1, false);
		// After 3.5 seconds the untapped alien's collider is off and its parent is scaled to 0;
		// 2.5 seconds later the other alien is up.
		Jogo.Faz("wait 3.5");
		Assert.False(a.boxColiderAlien[1].enabled);
		Assert.Equal(0f, a.et[1].transform.parent.localScale.x);
		Jogo.Faz("wait 2.5");
		Assert.True(a.randomET == 0 && a.boxColiderAlien[0].enabled);
		Alien(ta, 0, true);
		Assert.True(Jogo.Logou("[sound] BtnPrev"));
		// A wrong tap at 0 keeps the counter at 0. A right tap then makes it 1, and a wrong one
		// brings it back to 0.
		Assert.Equal(0, ta.iContador);
		Alien(ta, 1, true);
		Assert.Equal(1, ta.iContador);
		Alien(ta, 0, true);
		Assert.Equal(0, ta.iContador);
		Assert.Equal("0", ta.spriteContadorAntes.CurrentAnim);
		Assert.False(Ganhou(ta));
	}

	[Fact]
	public void DentistaOpensTheMouthAndPullingEveryRottenToothWins()
	{
		TesteAnimacao ta = NoLivroCompleto("Dentista1");
		DentistaScript d = ta.dentista;
		Assert.Equal("Dentista1", d.modoPagina);
		Assert.True(Jogo.Visivel(d.escova));
		GameObject boca = Jogo.Objeto("BN_AbreBoca");
		Jogo.Faz("click Click3D", "wait 3");
		Assert.True(Jogo.Logou("[sound] mola"));
		// The mouth counts as open when its local rotation is within 1 degree of 105° about x.
		Assert.True(Quaternion.Angle(Quaternion.Euler(105f, 0f, 0f), boca.transform.localRotation) < 1f);
		// the same tooth twice counts once
		Jogo.Faz("drag DentePodre1 0 100", "wait 2", "drag DentePodre1 0 -50", "wait 2", "drag DentePodre2 0 100", "wait 2");
		Assert.False(Ganhou(ta));
		Jogo.Faz("drag DentePodre3 0 100", "wait 1");
		Assert.True(Ganhou(ta));
		Assert.True(boca.GetComponentInChildren<PingPong>().enabled);
		GameObject premio = Jogo.Objeto("PivotObjCongrats");
		Assert.True(NoParabens(ta, premio));
		// the reward leaves with the next page turn
		Jogo.Faz("wait 2", "tap btnNext", "wait 3");
		// Unity's bool conversion makes a destroyed object false, so this checks that the prize
		// was destroyed by the page turn.
		Assert.False(premio);
		Assert.False(ta.congratsPt.gameObject.activeSelf);
		Assert.False(Jogo.Um<Home>().vConfeti[0].enableEmission);
	}

	[Fact]
	public void DentistaFlossToothpasteAndBracesStagesWinWhenEveryToothIsDone()
	{
		TesteAnimacao ta = NoLivroCompleto("Dentista2", 1);
		DentistaScript d = ta.dentista;
		Jogo.Faz("click Click3D", "wait 3", "click DenteBranco1", "wait 1");
		// Only the clicked tooth changes material; the next one still shows the ghost material.
		Assert.Same(d.mDenteBranco, d.vDentesBrancos[0].renderer.sharedMaterial);
		Assert.Same(d.mGhost, d.vDentesBrancos[1].renderer.sharedMaterial);
		Jogo.Faz("click DenteBranco2", "wait 1", "click DenteBranco3", "wait 1");
		Assert.True(Ganhou(ta));

		// Each stage starts again from the home screen with its own purchase, save key and reboot,
		// so nothing is carried over from the stage before.
		ta = NoLivroCompleto("Dentista3", 1);
		d = ta.dentista;
		Assert.True(Jogo.Visivel(d.pasta));
		Jogo.Faz("click Click3D", "wait 3", "click DentePodre1", "wait 1", "click DentePodre2", "wait 1");
		Assert.Equal(0f, d.vDentesPodres[0].transform.localScale.x);
		Assert.False(Ganhou(ta));
		Jogo.Faz("click DentePodre3", "wait 1");
		Assert.True(Ganhou(ta));

		ta = NoLivroCompleto("Dentista4", 2);
		d = ta.dentista;
		Jogo.Faz("click Click3D", "wait 3", "click DenteBranco1", "wait 1");
		Assert.True(d.vDentesAparelhos[0].activeSelf);
		Assert.False(d.vDentesAparelhos[1].activeSelf);
		Jogo.Faz("click DenteBranco2", "wait 1", "click DenteBranco3", "wait 1");
		Assert.True(Ganhou(ta));
	}

	[Fact]
	public void WinningAPageCongratulatesSavesItAndUnlocksNextAfterARelaunch()
	{
		TesteAnimacao ta = NoLivroCompleto("Astronauta1");
		// The page index is kept so the saved mark can be checked on the same page after the
		// restart.
		int pagina = ta.page;
		Assert.False(Jogo.Visivel(ta.btnNext.gameObject));
		for (int i = 0; i < 3; i++)
			Alien(ta, 0, true);
		Assert.True(ta.congratsPt.gameObject.activeSelf);
		Assert.False(ta.congratsEn.gameObject.activeSelf);
		Assert.True(ta.congratsPt.IsPlaying("entrada"));
		Assert.True(Jogo.Um<Home>().vConfeti[0].enableEmission);
		Assert.Equal("MUITO BEM", Jogo.Balao());
		Assert.True(Jogo.Visivel(ta.btnNext.gameObject));
		// A win writes "_" plus the chapter name and the countTouchEnd counter to PlayerPrefs.
		Assert.Equal(1, PlayerPrefs.GetInt("_Astronauta1"));
		Assert.Equal(1, PlayerPrefs.GetInt("countTouchEnd"));

		// Restarting the game shows that the won page is read back as seen.
		Host.Boot(false);
		Player.Run(8f);
		Assert.True(Jogo.Um<TesteAnimacao>().vJaPage[pagina]);
	}
}
