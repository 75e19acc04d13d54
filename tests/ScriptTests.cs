/*
 * Each test builds bare GameObjects carrying one scene script, sets their fields, and advances the
 * host loop with Player.Step for one frame or Player.Run for a span of seconds. It then checks
 * transforms, layers, renderers, cameras or material values. The constructor calls Fresh.Start,
 * and xUnit builds a new instance for each test, so each test starts from a fresh world. The
 * assembly attribute turns off parallel runs, because Player, Global and RenderSettings are static
 * state that all tests share. Place creates an object, parents it if asked, and adds the
 * component; Near compares floats by difference and vectors by distance.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The small scene scripts, each on an object as a scene would hold it, run by the host loop.
public class ScriptTests
{
	public ScriptTests()
	{
		Fresh.Start();
	}

	static T Place<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	static void Near(float expected, float actual, float tolerance = 0.01f)
	{
		// InRange includes both ends, so a value exactly one tolerance away still passes.
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected + " got " + actual);
	}

	[Fact]
	public void AutoRotateSpinsItsParentAboutTheChosenAxis()
	{
		GameObject pai = new GameObject("pai");
		AutoRotate rotate = Place<AutoRotate>("rotate", pai);
		rotate.forward = false;
		rotate.up = true;
		rotate.velocidade = 1f;
		Player.Run(1f);
		// The old two-argument RotateAround takes radians: one radian a second about up.
		Near(Mathf.Rad2Deg, pai.transform.eulerAngles.y, 0.5f);
		// The script's own object keeps a zero local rotation; only its parent turns.
		Near(Vector3.zero, rotate.transform.localEulerAngles);
	}

	[Fact]
	public void AutoRotateEixoTurnsItsOwnAxis()
	{
		AutoRotateEixo eixo = Place<AutoRotateEixo>("eixo");
		eixo.velocidade = 90f;
		Player.Run(1f);
		// 90 degrees a second for 1 s gives 90 about Y.
		Near(90f, eixo.transform.localEulerAngles.y, 0.5f);
		// about X the spin goes on past 90 degrees
		AutoRotateEixo x = Place<AutoRotateEixo>("x");
		x.eixoX = true;
		x.velocidade = 90f;
		Player.Run(1.5f);
		// The check uses Quaternion.Angle because Unity reports a 135-degree turn about X as Euler
		// angles (45, 180, 180), so reading x would give 45.
		Assert.True(Quaternion.Angle(Quaternion.Euler(135f, 0f, 0f), x.transform.localRotation) < 1f);
	}

	[Fact]
	public void PingPongMovesAndTurnsItsParentFromCubeAnimation()
	{
		GameObject cube = new GameObject("CubeAnimation");
		cube.transform.localPosition = new Vector3(0.02f, 5f, 5f);
		GameObject pai = new GameObject("pai");
		pai.transform.localPosition = new Vector3(1f, 0f, 0f);
		PingPong ping = Place<PingPong>("ping", pai);
		ping.offset = 0.01f;
		ping.multiplicador = 2f;
		ping.rotY = true;
		// After one frame with CubeAnimation at x 0.02, the parent is at x 1 plus (0.02 + 0.01) ×
		// 2 = 1.06 and turned to 60 degrees about Y. At x -0.01 the sum is 0 and it is back at 1,
		// so each frame measures from its starting x of 1 rather than adding up.
		Player.Step();
		Near(new Vector3(1.06f, 0f, 0f), pai.transform.localPosition);
		Near(60f, pai.transform.localEulerAngles.y, 0.1f);
		cube.transform.localPosition = new Vector3(-0.01f, 0f, 0f);
		Player.Step();
		Near(new Vector3(1f, 0f, 0f), pai.transform.localPosition);
	}

	[Fact]
	public void ChangeLayerMovesTheSubtreeAfterATenthOfASecond()
	{
		ChangeLayer change = Place<ChangeLayer>("raiz");
		GameObject filho = new GameObject("filho");
		filho.transform.parent = change.transform;
		change.intLayerToChange = 17;
		// Nothing has changed at 0.05 s. By 0.15 s the root and its child are both on layer 17, so
		// the switch falls between those times and reaches the whole subtree.
		Player.Run(0.05f);
		Assert.Equal(0, filho.layer);
		Player.Run(0.1f);
		Assert.Equal(17, change.gameObject.layer);
		Assert.Equal(17, filho.layer);
	}

	[Fact]
	public void AutoDestructShurikenRemovesOrDeactivatesDeadEffects()
	{
		ParticleSystem vivo = Place<ParticleSystem>("vivo");
		vivo.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		vivo.Play();
		ParticleSystem morto = Place<ParticleSystem>("morto");
		morto.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		morto.Stop(true);
		ParticleSystem desativa = Place<ParticleSystem>("desativa");
		desativa.gameObject.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		desativa.Stop(true);
		// The playing system is kept, the stopped one is destroyed, and the OnlyDeactivate one
		// stays but is inactive. Asserting on a GameObject uses Unity's implicit bool, which is
		// false for a destroyed object.
		Player.Run(0.7f);
		Assert.True(vivo.gameObject);
		Assert.False(morto.gameObject);
		Assert.True(desativa.gameObject);
		Assert.False(desativa.gameObject.activeSelf);
	}

	[Fact]
	public void AutoStopLoopedEffectStopsItsParticlesAfterTheDuration()
	{
		// Set up as a scene holds it: the fields are set before the object comes alive.
		GameObject go = new GameObject("efeito");
		go.SetActive(false);
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		CFX_Demo_Translate translate = go.AddComponent<CFX_Demo_Translate>();
		// With speed 0 the mover stays still. The effect is still playing at 0.4 s and stopped by
		// 0.6 s, and stopping it also disables the mover.
		translate.speed = 0f;
		go.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 0.5f;
		go.SetActive(true);
		Player.Run(0.4f);
		Assert.True(ps.isPlaying);
		Player.Run(0.2f);
		Assert.False(ps.isPlaying);
		Assert.False(translate.enabled);
	}

	[Fact]
	public void DemoMoversMoveAndTurnAsWritten()
	{
		CFX_Demo_Translate translate = Place<CFX_Demo_Translate>("translate");
		translate.rotation = Vector3.zero;
		CFX_Demo_RandomDirectionTranslate random = Place<CFX_Demo_RandomDirectionTranslate>("random");
		random.axis = Vector3.zero;
		random.baseDir = new Vector3(1f, 0f, 0f);
		random.speed = 2f;
		CFX_Demo_RandomDir dir = Place<CFX_Demo_RandomDir>("dir");
		dir.min = new Vector3(0f, 45f, 0f);
		dir.max = new Vector3(0f, 45f, 0f);
		CFX_Demo_RotateCamera orbit = Place<CFX_Demo_RotateCamera>("orbit");
		orbit.rotationCenter = new GameObject("centro").transform;
		orbit.transform.position = new Vector3(10f, 0f, 0f);
		orbit.speed = 90f;
		// After 1 s, translate has moved to z 30 with its speed left unchanged; random has gone 2
		// along baseDir; dir, whose min and max are equal, faces 45 degrees; the orbit, at 90
		// degrees a second, has gone a quarter turn from (10,0,0) to (0,0,-10).
		Player.Run(1f);
		Near(new Vector3(0f, 0f, 30f), translate.transform.position, 0.5f);
		Near(new Vector3(2f, 0f, 0f), random.transform.position, 0.05f);
		Near(45f, dir.transform.eulerAngles.y);
		Near(new Vector3(0f, 0f, -10f), orbit.transform.position, 0.2f);
	}

	[Fact]
	public void UtilsFormatsTimesAndSwitchesRenderers()
	{
		// FormatTime drops fractions: 3725 s is 1 h 2 min 5 s, and 59.7 s shows as 59.
		// FormatTimeMili has no hours field, so 3725.25 s shows as 02:05.250.
		Assert.Equal("01:02:05", Utils.FormatTime(3725f));
		Assert.Equal("00:00:59", Utils.FormatTime(59.7f));
		Assert.Equal("02:05.250", Utils.FormatTimeMili(3725.25f));
		GameObject raiz = new GameObject("raiz");
		Renderer a = Place<MeshRenderer>("a", raiz);
		Renderer b = Place<MeshRenderer>("b", raiz);
		Utils.HideObject(raiz);
		Assert.False(a.enabled || b.enabled);
		Utils.ShowObject(raiz);
		Assert.True(a.enabled && b.enabled);
		// one renderer, on a child only
		GameObject pai = new GameObject("pai");
		Renderer filho = Place<MeshRenderer>("filho", pai);
		Utils.HideObject(pai);
		Utils.ShowObject(pai);
		Assert.True(filho.enabled);
	}

	[Fact]
	public void FpsDrawsTheRateOfTheFramesCounted()
	{
		Place<FPS>("fps");
		Player.Run(1.5f);
		// After 1.5 s the label starts with 30.00 FPS, the rate FPS counts for the frames the host
		// loop has stepped.
		Assert.StartsWith("30.00 FPS", GUI.LastLabel);
	}

	[Fact]
	public void SizeBGCameraCopiesTheReferenceScale()
	{
		SizeBGCamera size = Place<SizeBGCamera>("bg");
		size.bgRef = new GameObject("ref");
		size.bgRef.transform.localScale = new Vector3(2f, 3f, 4f);
		Player.Run(0.1f);
		// Only x and y are copied; z ends at 0, not at the reference's 4.
		Near(new Vector3(2f, 3f, 0f), size.transform.localScale);
	}

	[Fact]
	public void PasteParentCameraCopiesTheParentEverySecond()
	{
		Camera pai = Place<Camera>("pai");
		pai.fieldOfView = 80f;
		pai.cullingMask = 5;
		Camera filho = Place<Camera>("filho", pai.gameObject);
		filho.gameObject.AddComponent<PasteParentCamera>();
		// The first frame copies the field of view and the culling mask. A change to the parent is
		// not yet seen 0.5 s later but is by 1.1 s, so the copy is made again about once a second.
		Player.Step();
		Near(80f, filho.fieldOfView);
		Assert.Equal(5, filho.cullingMask);
		pai.fieldOfView = 50f;
		Player.Run(0.5f);
		Near(80f, filho.fieldOfView);
		Player.Run(0.6f);
		Near(50f, filho.fieldOfView);
	}

	class FogProbe : MonoBehaviour
	{
		/// <summary>
		/// fogNoRender starts true, so the test fails unless OnPreRender ran and found fog off.
		/// </summary>
		public bool fogNoRender = true;
		void OnPreRender()
		{
			fogNoRender = RenderSettings.fog;
		}
	}

	[Fact]
	public void DisableFogTurnsFogOffForItsCameraOnly()
	{
		RenderSettings.fog = true;
		Camera camera = Place<Camera>("camera");
		camera.gameObject.AddComponent<DisableFog>();
		FogProbe probe = camera.gameObject.AddComponent<FogProbe>();
		Player.Step();
		// This camera rendered without fog, yet the global setting is true after the frame, so
		// DisableFog turns it back on after rendering.
		Assert.False(probe.fogNoRender);
		Assert.True(RenderSettings.fog);
	}

	[Fact]
	public void HologramAnimatesItsMaterial()
	{
		Hologram holo = Place<Hologram>("holo");
		holo._holoMaterial = new Material();
		Player.Run(1f);
		// After 1 s the scan line is near 0.25 and the spawn value is near 0; for the noise
		// position only the range 0 to 1 is checked.
		Near(0.25f, holo._holoMaterial.GetFloat("_ScanLineTracePosition"), 0.02f);
		Assert.True(holo._holoMaterial.GetFloat("_HoloSpawnValue") <= 0.02f);
		float ruido = holo._holoMaterial.GetFloat("_NoisePosition");
		Assert.InRange(ruido, 0f, 1f);
	}

	[Fact]
	public void HeadTrackerFollowsTheGyroAttitude()
	{
		UPFTHeadTrackerSimples head = Place<UPFTHeadTrackerSimples>("head");
		Player.SetGyroAttitude(Quaternion.identity);
		Player.Step();
		// With the identity attitude the head's up points left and its forward points down; a
		// quarter turn about the device's z moves up to back.
		Near(Vector3.left, head.transform.up);
		Near(Vector3.down, head.transform.forward);
		// A quarter turn about the device's z axis is a turn about Unity's up.
		Player.SetGyroAttitude(Quaternion.Euler(0f, 0f, 90f));
		Player.Step();
		Near(Vector3.back, head.transform.up);
	}
}
