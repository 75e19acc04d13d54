// The start: the host's part. Boots the game on the engine stand-in and runs typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Vuforia;

/// <summary>
/// Boot starts the stats server stand-in, registers the scenes and loads the first one. Command
/// runs one typed command (wait, tap, click, drag, look, found, lost, press, release, key, gyro,
/// show, quit) and returns what it printed: the host log lines added meanwhile and its own lines.
/// </summary>
public static class Host
{
	/// <summary>Where the host's own lines (show, notes) go as they come; the log has its own writer.</summary>
	public static TextWriter Output;

	/// <summary>Frames run after an input, so its handlers see it.</summary>
	const int Frames = 3;

	static StringBuilder said = new StringBuilder();
	static int logMark;

	public static void Boot(bool rv)
	{
		Player.Reset();
		try
		{
			StatsServer.Start();
		}
		catch (Exception e)
		{
			// another process holds the port (a test run, a second start): the game's posts then fail or go there
			Player.Log("[error] stats server not started: " + e.Message);
		}
		Scenes.RegisterAll();
		Player.LoadScene(rv ? SceneRV.Name : "LoadingInicial");
		Steps(10);
	}

	public static string Command(string line)
	{
		said.Length = 0;
		logMark = Player.LogLines.Count;
		string[] a = (line ?? "").Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length > 0)
		{
			try
			{
				Run(a[0].ToLowerInvariant(), a);
			}
			catch (Exception e)
			{
				Say("error: " + e.GetType().Name + ": " + e.Message);
			}
		}
		Flush();
		return said.ToString();
	}

	static void Run(string verb, string[] a)
	{
		string arg = a.Length > 1 ? string.Join(" ", a, 1, a.Length - 1) : "";
		switch (verb)
		{
			case "wait":
				Player.Run(Number(a, 1, 1f));
				break;
			case "tap":
				Tap(arg);
				break;
			case "click":
				Click(arg);
				break;
			case "drag":
				Drag(a.Length > 1 ? a[1] : "", Number(a, 2, 0f), Number(a, 3, 0f));
				break;
			case "look":
				Look(arg);
				break;
			case "found":
			case "lost":
				Marker(arg, verb == "found");
				break;
			case "press":
			case "release":
				VirtualButton(arg, verb == "press");
				break;
			case "key":
				Player.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				Steps(Frames);
				break;
			case "gyro":
				// "gyro off" / "gyro on": a phone without / with a gyroscope
				if (arg == "off" || arg == "on")
				{
					Player.SupportsGyroscope = arg == "on";
					break;
				}
				Player.SetGyroAttitude(Quaternion.Euler(Number(a, 1, 0f), Number(a, 2, 0f), Number(a, 3, 0f)));
				Steps(Frames);
				break;
			case "show":
				Show();
				break;
			case "quit":
				break;
			default:
				Say("unknown command: " + verb + " (wait, tap, click, drag, look, found, lost, press, release, key, gyro, show, quit)");
				break;
		}
	}

	// ---------------------------------------------------------------- commands

	/// <summary>Taps an EZ GUI control by name, as a finger would: only if it can be reached.</summary>
	static void Tap(string name)
	{
		GameObject best = null;
		int bestScore = -1;
		foreach (GameObject go in Player.AllObjects())
		{
			if (go.name != name || Tappable(go) == null)
			{
				continue;
			}
			int score = (Why(go) == null ? 2 : 0) + (InCurrentPanel(go) ? 1 : 0);
			if (score > bestScore)
			{
				best = go;
				bestScore = score;
			}
		}
		if (best == null)
		{
			Say("no control named " + name);
			return;
		}
		if (!Player.Tap(best))
		{
			Say("cannot tap " + name + ": " + (Why(best) ?? "it does not take the tap"));
			return;
		}
		Steps(Frames);
	}

	/// <summary>Mouse down and up on the object's screen point through the current raycast camera.</summary>
	static void Click(string name)
	{
		Vector3 p;
		if (!ScreenPoint(name, out p))
		{
			return;
		}
		Player.SetMousePosition(p);
		Player.MouseDown(0);
		Player.Step();
		Player.MouseUp(0);
		Player.Step();
		// the finger lifts off the screen
		Player.SetMousePosition(new Vector3(-100000f, -100000f, 0f));
		Steps(Frames);
	}

	/// <summary>Presses on the object, moves by (dx, dy) pixels over ten frames and lets go.</summary>
	static void Drag(string name, float dx, float dy)
	{
		Vector3 p;
		if (!ScreenPoint(name, out p))
		{
			return;
		}
		Player.SetMousePosition(p);
		Player.MouseDown(0);
		Player.Step();
		for (int i = 1; i <= 10; i++)
		{
			Player.SetMousePosition(new Vector3(p.x + dx * i / 10f, p.y + dy * i / 10f, 0f));
			Player.Step();
		}
		Player.MouseUp(0);
		Player.Step();
		Player.SetMousePosition(new Vector3(-100000f, -100000f, 0f));
		Steps(Frames);
	}

	/// <summary>
	/// Turns the gaze camera onto the object: the head (the CardboardHead above the camera, else
	/// the camera itself) gets the rotation that points the camera at it, also fed as the gyro
	/// attitude so a head tracker keeps it; then the frames run long enough for a dwell.
	/// </summary>
	static void Look(string name)
	{
		GameObject target = Find(name, false);
		Camera cam = RaycastCamera();
		if (target == null || cam == null)
		{
			Say(target == null ? "no object named " + name : "no raycast camera");
			return;
		}
		Transform head = cam.transform;
		for (Transform t = cam.transform; t != null; t = t.parent)
		{
			if (t.GetComponent<CardboardHead>() != null)
			{
				head = t;
				break;
			}
		}
		Vector3 dir = Center(target) - cam.transform.position;
		if (dir.magnitude < 1e-6f)
		{
			Say("the camera is on " + name);
			return;
		}
		Quaternion world = Quaternion.LookRotation(dir);
		// the camera's own turn relative to the head stays as it is
		Quaternion camInHead = Quaternion.Inverse(head.rotation) * cam.transform.rotation;
		Quaternion headWorld = world * Quaternion.Inverse(camInHead);
		Quaternion local = head.parent != null ? Quaternion.Inverse(head.parent.rotation) * headWorld : headWorld;
		head.localRotation = local;
		Player.SetGyroAttitude(local);
		Player.Run(1.5f);
	}

	static void Marker(string name, bool found)
	{
		foreach (GameObject go in Player.AllObjects())
		{
			TrackableBehaviour tb = go.GetComponent<TrackableBehaviour>();
			if (tb != null && (tb.TrackableName == name || go.name == name))
			{
				tb.HostSetStatus(found ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
				Steps(Frames);
				return;
			}
		}
		Say("no marker named " + name);
	}

	static void VirtualButton(string name, bool press)
	{
		VirtualButtonAbstractBehaviour found = null;
		foreach (GameObject go in Player.AllObjects())
		{
			VirtualButtonAbstractBehaviour vb = go.GetComponent<VirtualButtonAbstractBehaviour>();
			if (vb != null && go.name == name)
			{
				found = vb;
				break;
			}
			if (vb != null && found == null && vb.VirtualButtonName == name && go.activeInHierarchy)
			{
				found = vb;
			}
		}
		if (found == null)
		{
			Say("no virtual button named " + name);
			return;
		}
		if (press)
		{
			found.HostPress();
		}
		else
		{
			found.HostRelease();
		}
		Steps(Frames);
	}

	static void Show()
	{
		Say("scene: " + Application.loadedLevelName);
		foreach (GameObject go in Player.AllObjects())
		{
			UIPanelManager m = go.GetComponent<UIPanelManager>();
			if (m != null && go.activeInHierarchy)
			{
				Say("panel: " + (m.CurrentPanel != null ? m.CurrentPanel.name : "(none)"));
			}
			TesteAnimacao ta = go.GetComponent<TesteAnimacao>();
			if (ta != null && ta.vSequenciaLoad != null && ta.page >= 0 && ta.page < ta.vSequenciaLoad.Length)
			{
				Say("page: " + ta.page + " " + ta.vSequencia[ta.page] + " (" + ta.vSequenciaLoad[ta.page] + ")");
			}
		}
		Say("modoConteudo: " + Global.modoConteudo + "  cameraType: " + Global.cameraType + "  free: " + Global.free + "  language: " + Global.language);
		List<string> texts = new List<string>();
		List<string> controls = new List<string>();
		foreach (GameObject go in Player.AllObjects())
		{
			SpriteText st = go.GetComponent<SpriteText>();
			if (st != null && go.activeInHierarchy && NonZero(go) && !string.IsNullOrEmpty(st.Text))
			{
				texts.Add(go.name + ": " + st.Text);
			}
			if (Tappable(go) != null && Why(go) == null && !Placeholder(go) && !controls.Contains(go.name))
			{
				controls.Add(go.name);
			}
		}
		Say("texts:" + (texts.Count == 0 ? " (none)" : ""));
		foreach (string t in texts)
		{
			Say("  " + t);
		}
		Say("tappable: " + string.Join(" ", controls.ToArray()));
	}

	// ---------------------------------------------------------------- helpers

	static void Steps(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Player.Step();
		}
	}

	static float Number(string[] a, int i, float fallback)
	{
		float f;
		if (a.Length > i && float.TryParse(a[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
		{
			return f;
		}
		return fallback;
	}

	static void Say(string s)
	{
		Flush();
		said.AppendLine(s);
		if (Output != null)
		{
			Output.WriteLine(s);
		}
	}

	/// <summary>Copies the log lines added since the last look into what the command printed.</summary>
	static void Flush()
	{
		List<string> log = Player.LogLines;
		for (int i = Math.Min(logMark, log.Count); i < log.Count; i++)
		{
			said.AppendLine(log[i]);
		}
		logMark = log.Count;
	}

	static IHostTappable Tappable(GameObject go)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			IHostTappable t = c as IHostTappable;
			if (t != null)
			{
				return t;
			}
		}
		return null;
	}

	/// <summary>Why a finger cannot reach the control, or null when it can.</summary>
	static string Why(GameObject go)
	{
		if (!go.activeInHierarchy)
		{
			return "it is not active";
		}
		if (!NonZero(go))
		{
			return "it is scaled to zero (hidden)";
		}
		Collider c = go.GetComponent<Collider>();
		if (c != null && !c.enabled)
		{
			return "its collider is off";
		}
		return null;
	}

	static bool NonZero(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			Vector3 s = t.localScale;
			if (s.x == 0f || s.y == 0f || s.z == 0f)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>A blank stand-in for an unset field (under the scene's "Placeholders"), not a control on screen.</summary>
	static bool Placeholder(GameObject go)
	{
		for (Transform t = go.transform.parent; t != null; t = t.parent)
		{
			if (t.gameObject.name == "Placeholders" && t.parent != null && t.parent.parent == null)
			{
				return true;
			}
		}
		return false;
	}

	static bool InCurrentPanel(GameObject go)
	{
		for (Transform t = go.transform.parent; t != null; t = t.parent)
		{
			UIPanelBase panel = t.GetComponent<UIPanelBase>();
			if (panel != null)
			{
				UIPanelManager m = t.parent != null ? t.parent.GetComponent<UIPanelManager>() : null;
				return m != null && m.CurrentPanel == panel;
			}
		}
		return false;
	}

	/// <summary>An object by name: an active one with an enabled collider first (for clicks), else any.</summary>
	static GameObject Find(string name, bool needCollider)
	{
		GameObject any = null;
		foreach (GameObject go in Player.AllObjects())
		{
			if (go.name != name)
			{
				continue;
			}
			Collider c = go.GetComponent<Collider>();
			if (go.activeInHierarchy && (!needCollider || (c != null && c.enabled)))
			{
				return go;
			}
			if (any == null)
			{
				any = go;
			}
		}
		return any;
	}

	/// <summary>The camera the game picks through: GuiFixaTelvovo.cameraToRaycast in the book, GuiFixa's in RV.</summary>
	static Camera RaycastCamera()
	{
		GameObject camGO = null;
		foreach (GameObject go in Player.AllObjects())
		{
			GuiFixaTelvovo gft = go.GetComponent<GuiFixaTelvovo>();
			if (gft != null && gft.cameraToRaycast != null)
			{
				camGO = gft.cameraToRaycast;
				break;
			}
			GuiFixa gf = go.GetComponent<GuiFixa>();
			if (gf != null && gf.cameraToRaycast != null && camGO == null)
			{
				camGO = gf.cameraToRaycast;
			}
		}
		return camGO != null ? camGO.GetComponent<Camera>() : null;
	}

	static Vector3 Center(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		return box != null ? go.transform.TransformPoint(box.center) : go.transform.position;
	}

	static bool ScreenPoint(string name, out Vector3 p)
	{
		p = Vector3.zero;
		GameObject go = Find(name, true);
		if (go == null)
		{
			Say("no object named " + name);
			return false;
		}
		Camera cam = RaycastCamera();
		if (cam == null)
		{
			Say("no raycast camera");
			return false;
		}
		p = cam.WorldToScreenPoint(Center(go));
		if (p.z <= 0f || p.x < 0f || p.y < 0f || p.x > Screen.width || p.y > Screen.height)
		{
			Say(name + " is not on screen (" + p.x.ToString("0") + ", " + p.y.ToString("0") + ")");
			return false;
		}
		if (!go.activeInHierarchy)
		{
			Say("note: " + name + " is not active");
		}
		else if (!NonZero(go))
		{
			Say("note: " + name + " is scaled to zero (hidden)");
		}
		p = new Vector3(p.x, p.y, 0f);
		return true;
	}
}
