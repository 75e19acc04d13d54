/*
 * Builds single scripts by hand, in the way a scene would hold them, and drives them frame by
 * frame with Player. It covers sound playback, the looping track, localized texts, panels, loading
 * delays, button behaviour, and the three camera-orbit scripts. Sons builds the sound container
 * that the button scripts play through, and Controle gives each control a collider to receive
 * taps. Objects are often kept inactive while their fields are set, so that Unity's start-up
 * callbacks already see those values when the object is activated.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The UI, sound, loading and camera-orbit scripts, each placed as a scene holds it.
public class UiSoundTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so Fresh.Start runs before every test.
	/// </summary>
	public UiSoundTests()
	{
		Fresh.Start();
	}

	// The "AudioContainer" object with every sound the controller names, each on its own child.
	static AudioController Sons()
	{
		// Reflection finds each public AudioSource field and gives it its own child object, named
		// after the field. A new field of that type is covered without any change here.
		GameObject container = new GameObject("AudioContainer");
		AudioController audio = container.AddComponent<AudioController>();
		foreach (FieldInfo f in typeof(AudioController).GetFields())
		{
			if (f.FieldType != typeof(AudioSource))
				continue;
			GameObject som = new GameObject(f.Name);
			som.transform.parent = container.transform;
			f.SetValue(audio, som.AddComponent<AudioSource>());
		}
		return audio;
	}

	/// <summary>
	/// Every control gets a BoxCollider before its script is added; the tap helper and the
	/// DisableButton test both act on that collider.
	/// </summary>
	static T Controle<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	static bool Logou(string linha)
	{
		return Player.LogLines.Contains(linha);
	}

	/// <summary>
	/// InRange is inclusive, so a value exactly tolerance away from expected still passes.
	/// </summary>
	static void Near(float expected, float actual, float tolerance = 0.01f)
	{
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	[Fact]
	public void AudioControllerPlaysTheNamedSourceOnlyWhileEffectsAreOn()
	{
		AudioController audio = Sons();
		audio.playAudio("BtnNext");
		Assert.True(audio.BtnNext.isPlaying);
		Assert.True(Logou("[sound] BtnNext"));
		// With effects off, playAudio leaves the named source silent.
		Global.bEffect = false;
		audio.playAudio("BtnPrev");
		Assert.False(audio.BtnPrev.isPlaying);
	}

	[Fact]
	public void MusicaKeepsOneLoopingTrackThatFadesAndChangesClip()
	{
		Player.RegisterScene("outra", () =>
		{
			new GameObject("Trilha").AddComponent<Musica>().SoundClip = new AudioClip("tema2", 60f);
		});
		// The object is kept inactive until SoundClip is set, so that the clip is in place when
		// the script starts.
		GameObject trilha = new GameObject("Trilha");
		trilha.SetActive(false);
		Musica musica = trilha.AddComponent<Musica>();
		musica.SoundClip = new AudioClip("tema", 60f);
		trilha.SetActive(true);
		Player.Step();
		AudioSource fonte = Musica.Trilha;
		Assert.True(fonte.loop && fonte.isPlaying);
		Assert.Equal(0f, fonte.volume);
		Musica.fadeTrilha(true);
		Player.Run(1.1f);
		Near(0.1f, fonte.volume);
		Assert.True(Global.bMusic);
		// changeTrilha fades out, then mudaclip starts the clip again and fades back in.
		Musica.changeTrilha();
		Player.Run(1.1f);
		// Two log lines for "tema" show that the clip started once at first and a second time when
		// mudaclip restarted it within 1.1 s.
		Assert.Equal(2, Player.LogLines.Count(l => l == "[sound] Trilha (tema)"));
		Player.Run(1.1f);
		Near(0.1f, fonte.volume);
		Musica.fadeTrilha(false);
		Player.Run(1.1f);
		Assert.False(Global.bMusic);
		Near(0f, fonte.volume);
		// The scene "outra" brings its own Musica, with "tema2". Exactly one Musica remains
		// afterwards, and the original source is still playing.
		Application.LoadLevel("outra");
		Player.Run(0.2f);
		Assert.Single(Object.FindObjectsOfType(typeof(Musica)));
		Assert.True(fonte.isPlaying);
	}

	[Fact]
	public void AlertMessagesGivesEachLanguageAndEnglishForTheOthers()
	{
		Global.language = "pt";
		Assert.Equal("resposta errada. Tente novamente.", AlertMessages.GetText("errosoma"));
		Global.language = "eng";
		Assert.Equal("wrong answer. Please try again.", AlertMessages.GetText("errosoma"));
		// "ale" has no text of its own, so the English text is returned.
		Global.language = "ale";
		Assert.Equal("cancelled request", AlertMessages.GetText("PaymentCancelled"));
	}

	class PaginaTeste : UIPage
	{
		public int entradas;
		public override void OnEnter()
		{
			entradas++;
		}
	}

	[Fact]
	public void GUIManagerCallsAPageOnEnterWhenItsBringInEnds()
	{
		// Unity puts off Awake on an inactive object until it is activated, so panelManager and
		// the panel are in place before GUIManager starts.
		GameObject gui = new GameObject("GUI");
		gui.SetActive(false);
		GUIManager manager = gui.AddComponent<GUIManager>();
		manager.panelManager = gui.AddComponent<UIPanelManager>();
		GameObject painel = new GameObject("Pagina");
		painel.transform.parent = gui.transform;
		painel.AddComponent<UIPanel>();
		PaginaTeste pagina = painel.AddComponent<PaginaTeste>();
		gui.SetActive(true);
		Player.Step();
		manager.panelManager.BringIn("Pagina");
		// OnEnter does not run in the frame that calls BringIn; two frames later it has run
		// exactly once.
		Assert.Equal(0, pagina.entradas);
		Player.Step();
		Player.Step();
		Assert.Equal(1, pagina.entradas);
		Assert.True(Logou("[panel] Pagina"));
	}

	[Fact]
	public void LoadingLoadsTheDestinationAFifthOfASecondAfterStart()
	{
		Player.RegisterScene("Destino", () => { });
		Global.destScene = "Destino";
		new GameObject("loading").AddComponent<Loading>();
		// 0.1 s is still short of the 0.2 s delay, and 0.3 s is past it.
		Player.Run(0.1f);
		Assert.NotEqual("Destino", Application.loadedLevelName);
		Player.Run(0.2f);
		Assert.Equal("Destino", Application.loadedLevelName);
	}

	static GUILoading overlay;

	static void CenaSplash()
	{
		GameObject go = new GameObject("Loading");
		// CenaSplash builds the objects while inactive so that GUILoading's fields are set before
		// it starts. The overlay is kept in a static field because the scene callback has no other
		// way to hand it back to the test.
		go.SetActive(false);
		overlay = go.AddComponent<GUILoading>();
		overlay.graphic = Controle<UIButton>("graphic");
		overlay.graphic.gameObject.AddComponent<MeshRenderer>();
		overlay.loadingBackground = Controle<UIButton>("bg");
		overlay.loadingBackground.gameObject.AddComponent<MeshRenderer>();
		overlay.groupText = new GameObject("textos");
		overlay.groupText.transform.parent = go.transform;
		go.SetActive(true);
	}

	[Fact]
	public void GUILoadingPicksTheLanguageHidesShowsAndMovesOn()
	{
		Player.RegisterScene("audiosplash", CenaSplash);
		Player.RegisterScene("Destino", () => { });
		Global.destScene = "Destino";
		Player.SystemLanguage = SystemLanguage.Spanish;
		Player.LoadScene("audiosplash");
		Assert.Equal("esp", Global.language);
		Player.SystemLanguage = SystemLanguage.German;
		Player.LoadScene("audiosplash");
		Assert.Equal("eng", Global.language);
		Player.SystemLanguage = SystemLanguage.Portuguese;
		Player.LoadScene("audiosplash");
		Assert.Equal("pt", Global.language);
		overlay.HideLoading();
		Assert.False(overlay.graphic.enabled || overlay.graphic.renderer.enabled);
		Assert.Equal(-5000f, overlay.transform.localPosition.y);
		Assert.False(overlay.groupText.activeSelf);
		overlay.Show();
		Assert.True(overlay.loadingBackground.enabled && overlay.groupText.activeSelf);
		Assert.Equal(0f, overlay.transform.localPosition.y);
		overlay.removeLoading();
		// 2.9 s is just short of the 3 s wait, and 3.1 s is just past it.
		Player.Run(2.9f);
		Assert.Equal("audiosplash", Application.loadedLevelName);
		Player.Run(0.2f);
		Assert.Equal("Destino", Application.loadedLevelName);
	}

	[Fact]
	public void LanguageTextShowsTheCurrentLanguageAndFollowsAChange()
	{
		SpriteText texto = new GameObject("texto").AddComponent<SpriteText>();
		LanguageText lingua = texto.gameObject.AddComponent<LanguageText>();
		lingua.portugueseText = "Olá";
		lingua.englishText = "Hello";
		lingua.espanishText = "Hola";
		Player.Step();
		Assert.Equal("Olá", texto.Text);
		// Changing Global.language is enough: one Step later the sprite text and the component's
		// own Text show the Spanish string.
		Global.language = "esp";
		Player.Step();
		Assert.Equal("Hola", texto.Text);
		Assert.Equal("Hola", lingua.Text);
	}

	[Fact]
	public void LanguageButtonShowsPortugueseAndLetsOnlyPressThrough()
	{
		UIButton botao = Controle<UIButton>("lingua");
		LanguageButton lingua = botao.gameObject.AddComponent<LanguageButton>();
		POINTER_INFO.INPUT_EVENT visto = POINTER_INFO.INPUT_EVENT.MOVE;
		botao.AddInputDelegate((ref POINTER_INFO p) => visto = p.evt);
		lingua.CheckLanguage();
		// In "pt" the button is in state 1; any other language sets state 0.
		Assert.Equal(1, botao.State);
		Global.language = "eng";
		lingua.CheckLanguage();
		Assert.Equal(0, botao.State);
		// The delegate sees PRESS unchanged. A TAP reaches it as NO_CHANGE, so only the press gets
		// through.
		botao.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.PRESS });
		Assert.Equal(POINTER_INFO.INPUT_EVENT.PRESS, visto);
		botao.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP });
		Assert.Equal(POINTER_INFO.INPUT_EVENT.NO_CHANGE, visto);
	}

	[Fact]
	public void DisableButtonMakesItsControlInert()
	{
		Sons();
		UIStateToggleBtn toggle = Controle<UIStateToggleBtn>("toggle");
		toggle.gameObject.AddComponent<DisableButton>();
		toggle.gameObject.AddComponent<BtnFinish>();
		Player.Step();
		// One Step later the collider is off, so a tap misses it. Even a TAP sent straight to
		// OnInput plays no sound.
		Assert.False(toggle.GetComponent<BoxCollider>().enabled);
		Assert.False(Player.Tap(toggle.gameObject));
		toggle.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.TAP });
		Assert.DoesNotContain("[sound] BtnFinish", Player.LogLines);
	}

	[Fact]
	public void SoundButtonsPlayTheirSoundOnTap()
	{
		Sons();
		Controle<UIButton>("next").gameObject.AddComponent<BtnNext>();
		Controle<UIButton>("prev").gameObject.AddComponent<BtnPrev>();
		Controle<UIStateToggleBtn>("finish").gameObject.AddComponent<BtnFinish>();
		Player.Step();
		// Each of the three scripts plays the sound of the same name through the container made by
		// Sons.
		Assert.True(Player.Tap(GameObject.Find("next")));
		Assert.True(Player.Tap(GameObject.Find("prev")));
		Assert.True(Player.Tap(GameObject.Find("finish")));
		Assert.True(Logou("[sound] BtnNext") && Logou("[sound] BtnPrev") && Logou("[sound] BtnFinish"));
	}

	[Fact]
	public void LinkButtonsOpenTheirPages()
	{
		Sons();
		Controle<UIButton>("tag").gameObject.AddComponent<BtnNextTag>();
		Controle<UIButton>("tag2").gameObject.AddComponent<BtnNextTag2>();
		// The two BtnWWW objects differ only in their names, yet each logs its own link, so the
		// link depends on the object's name.
		Controle<UIButton>("btnConheca").gameObject.AddComponent<BtnWWW>();
		Controle<UIButton>("cobertura").gameObject.AddComponent<BtnWWW>();
		Player.Step();
		foreach (string nome in new[] { "tag", "tag2", "btnConheca", "cobertura" })
			Player.Tap(GameObject.Find(nome));
		Assert.True(Logou("[url] http://www.images.example/table.jpg"));
		Assert.True(Logou("[url] http://www.images.example/wall.jpg"));
		Assert.True(Logou("[url] http://www.telecom.example/4g/regiao/ddd11/SP-11/tv-1/"));
		Assert.True(Logou("[url] http://www.telecom.example/cobertura/regiao/ddd11/SP-11/tv-1/"));
	}

	[Fact]
	public void BtnNextFocusTriggersOneAutofocus()
	{
		Sons();
		Controle<UIButton>("foco").gameObject.AddComponent<BtnNextFocus>();
		Player.Step();
		Player.Tap(GameObject.Find("foco"));
		// Exactly one focus line with the trigger-auto mode is logged, together with the
		// next-button sound.
		Assert.Single(Player.LogLines, l => l.StartsWith("[device] focus") && l.Contains("FOCUS_MODE_TRIGGERAUTO"));
		Assert.True(Logou("[sound] BtnNext"));
	}

	[Fact]
	public void MouseOrbitFollowsTiltOrDragWithinItsLimits()
	{
		Transform alvo = new GameObject("alvo").transform;
		GameObject camera = new GameObject("camera");
		// The camera stays inactive until target and distance are set, so the script starts with
		// both.
		camera.SetActive(false);
		MouseOrbit orbit = camera.AddComponent<MouseOrbit>();
		orbit.target = alvo;
		orbit.distance = 2f;
		camera.SetActive(true);
		// Tilt: the device tilted right turns the view past 180 degrees.
		Player.SetAcceleration(new Vector3(0.5f, 0f, 0f));
		Player.Run(4f);
		// The tilt turns the view while the distance to the target stays at 2.
		Near(182.5f, camera.transform.eulerAngles.y, 0.2f);
		Near(2f, Vector3.Distance(camera.transform.position, alvo.position), 0.01f);
		// Drag: the mouse held and moved far right stops at the x limit.
		MouseOrbit.modeRotate = true;
		Player.MouseDown(0);
		Player.SetAxis("Mouse X", 50f);
		Player.Run(2f);
		// A mouse X of 50 held for 2 s pushes the target angle to the limit, where it stays at 80,
		// and the camera follows to 80.
		Near(80f, orbit.destX, 0.01f);
		Near(80f, camera.transform.eulerAngles.y, 0.5f);
	}

	[Fact]
	public void MouseOrbitVRFollowsItsVRCameraAndZooms()
	{
		Transform alvo = new GameObject("alvo").transform;
		GameObject cabeca = new GameObject("cabeca");
		// A yaw of 90 points the head's forward along +x. Standing 5 behind the target at the
		// origin along that forward gives the camera position (-5, 0, 0).
		cabeca.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		GameObject camera = new GameObject("camera");
		camera.SetActive(false);
		MouseOrbitVR orbit = camera.AddComponent<MouseOrbitVR>();
		orbit.target = alvo;
		orbit.cameraVRAndroid = cabeca;
		orbit.distance = 5f;
		camera.SetActive(true);
		Player.Run(3f);
		Assert.True(Quaternion.Angle(cabeca.transform.rotation, camera.transform.rotation) < 0.1f);
		Assert.True(Vector3.Distance(new Vector3(-5f, 0f, 0f), camera.transform.position) < 0.05f);
		// The scroll wheel zooms in: each step takes 0.1 * 30 * 120 * 0.02 off the distance.
		Player.SetAxis("Mouse ScrollWheel", 0.1f);
		Player.Step();
		Player.SetAxis("Mouse ScrollWheel", 0f);
		// 0.1 * 30 * 120 * 0.02 is 7.2, so one step moves destZ from 5 to -2.2.
		Near(5f - 7.2f, orbit.destZ, 0.01f);
	}

	[Fact]
	public void MouseOrbitCentralizacaoEasesItsSpinAfterADrag()
	{
		MouseOrbitCentralizacao spin = new GameObject("spin").AddComponent<MouseOrbitCentralizacao>();
		// The touch moves 50 px to the right in every frame for as long as it is set.
		Player.SetTouches(new[] { new Touch(0, new Vector2(100f, 100f), new Vector2(50f, 0f), TouchPhase.Moved) });
		// a fast drag keeps turning the way it goes
		for (int i = 0; i < 30; i++)
		{
			float y = spin.transform.localEulerAngles.y;
			Player.Step();
			Assert.True(Mathf.DeltaAngle(y, spin.transform.localEulerAngles.y) > 0f);
		}
		Player.SetTouches(new Touch[0]);
		// After release auxX is still positive but smaller one frame later. It eases to within 0.5
		// of zero in 2 s, and the angle it reached is kept.
		float antes = spin.auxX;
		Player.Step();
		float depois = spin.auxX;
		Assert.True(antes > 0f && depois < antes && depois > 0f);
		Player.Run(2f);
		Near(0f, spin.auxX, 0.5f);
		Assert.NotEqual(0f, spin.transform.localEulerAngles.y);
	}
}
