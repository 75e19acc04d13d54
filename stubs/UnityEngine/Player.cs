// Stand-in for the Unity engine (UnityEngine): the player loop and the host API (Player, a stand-in class of its own, not a Unity API), own code written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	// A GUI control that a host tap can reach (EZ GUI controls implement it).
	public interface IHostTappable
	{
		bool HostTap();
	}

	public static class Player
	{
		// ---- host log ----

		public static readonly List<string> LogLines = new List<string>();
		public static TextWriter LogWriter;
		public static bool Running = true;
		public static bool SupportsGyroscope = true;
		public static SystemLanguage SystemLanguage = SystemLanguage.English;

		// The last exception a game message threw (for a host or a test that wants the stack).
		public static Exception LastException;

		// Other stand-ins (tweens, panels, ...) clear their own static state here when the host resets.
		public static event Action Resetting;

		public static void Log(string line)
		{
			LogLines.Add(line);
			if (LogWriter != null) LogWriter.WriteLine(line);
		}

		// ---- world state ----

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Object> s_resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, Object> s_placeholders = new Dictionary<string, Object>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<PendingDestroy> s_destroys = new List<PendingDestroy>();
		static readonly List<Action> s_inputQueue = new List<Action>();
		static string s_pendingScene;
		static int s_building;
		static long s_seq;
		static double s_fixedAcc;

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public string name;
			public double due;
			public double rate;
			public long seq;
			public bool dead;
		}

		struct PendingDestroy
		{
			public Object obj;
			public double due;
		}

		internal static void RegisterObject(GameObject go)
		{
			s_objects.Add(go);
		}

		// Live objects of the scene (not destroyed, not assets), in creation order.
		internal static GameObject[] SceneObjects()
		{
			List<GameObject> list = new List<GameObject>(s_objects.Count);
			foreach (GameObject go in s_objects)
				if (!go.m_destroyed && !go.isAsset) list.Add(go);
			return list.ToArray();
		}

		public static GameObject[] AllObjects()
		{
			return SceneObjects();
		}

		public static GameObject FindAny(string name)
		{
			foreach (GameObject go in s_objects)
				if (!go.m_destroyed && !go.isAsset && go.name == name) return go;
			return null;
		}

		// A prefab root: an object outside the scene (no messages, not found by Find) for RegisterResource.
		// Build its children and components after creating it; Instantiate makes live copies.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.m_asset = true;
			return go;
		}

		// ---- reset, scenes, resources ----

		public static void Reset()
		{
			foreach (GameObject go in s_objects)
			{
				foreach (Component c in go.m_components) c.m_destroyed = true;
				go.m_destroyed = true;
			}
			s_objects.Clear();
			s_scenes.Clear();
			s_resources.Clear();
			s_placeholders.Clear();
			s_invokes.Clear();
			s_coroutines.Clear();
			s_destroys.Clear();
			s_inputQueue.Clear();
			s_pendingScene = null;
			s_building = 0;
			s_fixedAcc = 0;
			Input.ResetState();
			Time.ResetState();
			Screen.ResetState();
			Application.ResetState();
			GUI.ResetState();
			RenderSettings.fog = false;
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			WWW.ResetState();
			LogLines.Clear();
			LastException = null;
			Running = true;
			SupportsGyroscope = true;
			SystemLanguage = SystemLanguage.English;
			if (Resetting != null) Resetting();
		}

		public static void ClearPrefs()
		{
			PlayerPrefs.DeleteAll();
		}

		public static void RegisterScene(string name, Action build)
		{
			s_scenes[name] = build;
		}

		public static void LoadScene(string name)
		{
			LoadSceneNow(name);
		}

		internal static void RequestLoad(string name)
		{
			if (name == null || !s_scenes.ContainsKey(name))
			{
				Log("[error] Scene '" + name + "' is not registered");
				return;
			}
			s_pendingScene = name;
		}

		static void LoadSceneNow(string name)
		{
			Action build;
			if (name == null || !s_scenes.TryGetValue(name, out build))
			{
				Log("[error] Scene '" + name + "' is not registered");
				return;
			}
			foreach (GameObject go in SceneObjects())
				if (!go.m_destroyed && go.transform.m_parent == null && !go.m_dontDestroy) DestroyNow(go, false);
			Compact();
			Application.s_loadedLevelName = name;
			Time.s_sinceLevel = 0;
			Log("[scene] " + name);
			BeginBuild();
			try
			{
				build();
			}
			catch (Exception e)
			{
				LastException = e;
				Log("[error] Scene '" + name + "': " + e.Message);
			}
			finally
			{
				EndBuild();
			}
			// As after loading a level: every object of the scene wakes up once the whole scene exists.
			foreach (GameObject go in s_objects.ToArray()) RefreshObject(go);
		}

		public static void RegisterResource(string path, Object asset)
		{
			s_resources[path] = asset;
			GameObject go = asset as GameObject;
			if (go != null)
			{
				if (go.transform.m_parent != null) go.transform.SetParent(null, true);
				go.m_asset = true;
				RefreshTree(go);
			}
		}

		/// <summary>
		/// Unlike Unity, where Resources.Load gives null for a path with no asset, this method
		/// falls back to a placeholder when nothing matches. The placeholder is named after the
		/// last path segment. It is made once per path and type and then returned again from
		/// s_placeholders. Only a path ending in '/' or an abstract non-component type gives null.
		/// </summary>
		internal static Object LoadResource(string path, Type type)
		{
			if (type == null) type = typeof(Object);
			Object found;
			if (s_resources.TryGetValue(path, out found) && !Object.IsNull(found))
			{
				if (type.IsInstanceOfType(found)) return found;
				GameObject fgo = found as GameObject;
				if (fgo != null && typeof(Component).IsAssignableFrom(type))
				{
					Component c = fgo.GetComponent(type);
					if (c != null) return c;
				}
			}
			string key = path + "|" + type.FullName;
			Object ph;
			if (s_placeholders.TryGetValue(key, out ph) && !Object.IsNull(ph)) return ph;
			string last = path;
			int slash = last.LastIndexOf('/');
			if (slash >= 0) last = last.Substring(slash + 1);
			// a path ending in '/' names a folder, not an asset: nothing is there
			if (last.Length == 0) return null;
			if (type == typeof(GameObject))
				ph = Prefab(last);
			else if (typeof(Component).IsAssignableFrom(type))
				ph = Prefab(last).AddComponent(type);
			else if (type.IsAbstract)
				ph = null;
			else
			{
				ph = (Object)Activator.CreateInstance(type, true);
				ph.name = last;
			}
			s_placeholders[key] = ph;
			return ph;
		}

		// ---- building (messages held back while a scene or a copy is put together) ----

		internal static void BeginBuild()
		{
			s_building++;
		}

		internal static void EndBuild()
		{
			if (s_building > 0) s_building--;
		}

		// ---- activity: Awake, OnEnable, OnDisable ----

		internal static void RefreshTree(GameObject go)
		{
			if (s_building > 0 || go == null || go.m_destroyed) return;
			RefreshWalk(go.transform);
		}

		static void RefreshWalk(Transform t)
		{
			RefreshObject(t.m_gameObject);
			foreach (Transform c in t.m_children.ToArray()) RefreshWalk(c);
		}

		static void RefreshObject(GameObject g)
		{
			if (s_building > 0 || g.m_destroyed) return;
			foreach (Component c in g.m_components.ToArray()) RefreshComponent(c);
		}

		internal static void RefreshComponent(Component c)
		{
			if (s_building > 0 || c.m_destroyed || c.m_gameObject == null || c.m_gameObject.m_destroyed) return;
			bool active = c.m_gameObject.activeInHierarchy;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
			{
				c.OnActivity(active);
				return;
			}
			if (active && !mb.m_awoken)
			{
				mb.m_awoken = true;
				Send(mb, Msg.Awake);
				if (mb.m_destroyed) return;
				active = mb.m_gameObject.activeInHierarchy;
			}
			bool live = active && mb.m_enabled;
			if (live && !mb.m_live)
			{
				mb.m_live = true;
				Send(mb, Msg.OnEnable);
			}
			else if (!live && mb.m_live)
			{
				mb.m_live = false;
				Send(mb, Msg.OnDisable);
			}
			if (!active) StopCoroutinesOfInactive(mb);
		}

		// ---- messages ----

		internal enum Msg { Awake, OnEnable, OnDisable, Start, Update, FixedUpdate, LateUpdate, OnGUI, OnPreRender, OnPostRender, OnDestroy, Count }

		static readonly Dictionary<Type, MethodInfo[]> s_msgTable = new Dictionary<Type, MethodInfo[]>();
		static readonly Dictionary<Type, MethodInfo> s_triggerTable = new Dictionary<Type, MethodInfo>();

		static MethodInfo[] Table(Type t)
		{
			MethodInfo[] table;
			if (s_msgTable.TryGetValue(t, out table)) return table;
			table = new MethodInfo[(int)Msg.Count];
			for (int i = 0; i < (int)Msg.Count; i++) table[i] = FindMethod(t, ((Msg)i).ToString(), Type.EmptyTypes);
			s_msgTable[t] = table;
			return table;
		}

		// A method of the script class or its bases (any access), up to MonoBehaviour.
		internal static MethodInfo FindMethod(Type t, string name, Type[] args)
		{
			for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
			{
				foreach (MethodInfo m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (args == null) return m;
					if (ps.Length != args.Length) continue;
					bool ok = true;
					for (int i = 0; i < ps.Length; i++)
						if (!ps[i].ParameterType.IsAssignableFrom(args[i])) { ok = false; break; }
					if (ok) return m;
				}
			}
			return null;
		}

		internal static void Send(MonoBehaviour mb, Msg m)
		{
			MethodInfo mi = Table(mb.GetType())[(int)m];
			if (mi != null) Call(mb, mi, null, true);
		}

		internal static void SendTrigger(GameObject go, Collider other)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_destroyed || !mb.m_awoken || !mb.m_started) continue;
				Type t = mb.GetType();
				MethodInfo mi;
				if (!s_triggerTable.TryGetValue(t, out mi))
				{
					// Only OnTriggerStay(Collider) is looked up and sent here, while Unity also
					// sends OnTriggerEnter and OnTriggerExit.
					mi = FindMethod(t, "OnTriggerStay", new Type[] { typeof(Collider) });
					s_triggerTable[t] = mi;
				}
				if (mi != null) Call(mb, mi, new object[] { other }, true);
			}
		}

		static void Call(MonoBehaviour mb, MethodInfo mi, object[] args, bool coroutineResult)
		{
			object r;
			try
			{
				r = mi.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(mb, mi.Name, e.InnerException ?? e);
				return;
			}
			catch (Exception e)
			{
				LogException(mb, mi.Name, e);
				return;
			}
			IEnumerator en = r as IEnumerator;
			if (coroutineResult && en != null) StartCoroutine(mb, en, mi.Name);
		}

		internal static void LogException(object who, string method, Exception e)
		{
			LastException = e;
			Log("[error] " + who.GetType().Name + "." + method + ": " + e.Message);
		}

		static void SendAll(Msg m)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed) continue;
				List<Component> comps = go.m_components;
				for (int i = 0; i < comps.Count; i++)
				{
					MonoBehaviour mb = comps[i] as MonoBehaviour;
					if (mb == null || !mb.m_live || !mb.m_started || mb.m_destroyed) continue;
					MethodInfo mi = Table(mb.GetType())[(int)m];
					if (mi == null) continue;
					Call(mb, mi, null, false);
				}
			}
		}

		static void RunStarts()
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed) continue;
				List<Component> comps = go.m_components;
				for (int i = 0; i < comps.Count; i++)
				{
					MonoBehaviour mb = comps[i] as MonoBehaviour;
					if (mb == null || !mb.m_live || mb.m_started || mb.m_destroyed) continue;
					mb.m_started = true;
					Send(mb, Msg.Start);
				}
			}
		}

		// ---- the frame ----

		public static void Step(float dt = 1f / 30f)
		{
			if (!Running) return;
			Time.BeginFrame(dt);
			Input.BeginFrame();
			Action[] queued = s_inputQueue.ToArray();
			s_inputQueue.Clear();
			foreach (Action a in queued) a();

			RunStarts();

			float frameDelta = Time.s_deltaTime;
			float fixedDt = Time.s_fixedDeltaTime;
			if (fixedDt > 0f)
			{
				s_fixedAcc += frameDelta;
				while (s_fixedAcc >= fixedDt - 1e-6)
				{
					s_fixedAcc -= fixedDt;
					Time.s_deltaTime = fixedDt;
					SendAll(Msg.FixedUpdate);
					Physics.Integrate(fixedDt);
				}
				Time.s_deltaTime = frameDelta;
			}

			RunStarts();
			SendAll(Msg.Update);
			RunCoroutines();
			RunInvokes();
			TickComponents(frameDelta);
			SendAll(Msg.LateUpdate);
			Physics.RunTriggers();
			GUI.BeginFrame();
			// OnGUI runs once per Step here, while Unity calls it at least twice a frame (layout
			// and repaint) and again for each input event.
			SendAll(Msg.OnGUI);
			RenderCameras();
			RunEndOfFrame();
			RunDestroys();
			if (s_pendingScene != null)
			{
				string scene = s_pendingScene;
				s_pendingScene = null;
				LoadSceneNow(scene);
			}
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds * 30.0 - 1e-6);
			for (int i = 0; i < n && Running; i++) Step(1f / 30f);
		}

		static void TickComponents(float dt)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components.ToArray())
					if (!c.m_destroyed) c.EngineTick(dt);
			}
		}

		static void RenderCameras()
		{
			List<Camera> cams = new List<Camera>();
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
				{
					Camera cam = c as Camera;
					if (cam != null && !cam.m_destroyed && cam.m_enabled) cams.Add(cam);
				}
			}
			// stable by depth
			List<Camera> sorted = new List<Camera>();
			foreach (Camera c in cams)
			{
				int i = sorted.Count;
				while (i > 0 && sorted[i - 1].depth > c.depth) i--;
				sorted.Insert(i, c);
			}
			foreach (Camera cam in sorted)
			{
				if (cam.m_destroyed) continue;
				SendToLive(cam.m_gameObject, Msg.OnPreRender);
				SendToLive(cam.m_gameObject, Msg.OnPostRender);
			}
		}

		static void SendToLive(GameObject go, Msg m)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_live && !mb.m_destroyed) Send(mb, m);
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string methodName, float time, float repeatRate)
		{
			MethodInfo mi = methodName == null ? null : FindMethod(mb.GetType(), methodName, Type.EmptyTypes);
			if (mi == null)
			{
				Log("[error] Trying to Invoke method: " + mb.GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			InvokeEntry e = new InvokeEntry();
			e.owner = mb;
			e.method = mi;
			e.name = methodName;
			e.due = Time.s_time + Math.Max(0f, time);
			e.rate = repeatRate;
			e.seq = s_seq++;
			s_invokes.Add(e);
		}

		internal static void CancelInvokes(MonoBehaviour mb, string methodName)
		{
			foreach (InvokeEntry e in s_invokes)
				if (e.owner == (object)mb && (methodName == null || e.name == methodName)) e.dead = true;
			s_invokes.RemoveAll(x => x.dead);
		}

		internal static bool IsInvoking(MonoBehaviour mb, string methodName)
		{
			foreach (InvokeEntry e in s_invokes)
				if (!e.dead && e.owner == (object)mb && (methodName == null || e.name == methodName)) return true;
			return false;
		}

		static void RunInvokes()
		{
			double now = Time.s_time + 1e-6;
			List<InvokeEntry> due = new List<InvokeEntry>();
			foreach (InvokeEntry e in s_invokes)
				if (!e.dead && e.due <= now) due.Add(e);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
			foreach (InvokeEntry e in due)
			{
				if (e.dead) continue;
				if (Object.IsNull(e.owner)) { e.dead = true; continue; }
				if (e.rate >= 0) e.due += Math.Max(e.rate, 0.0);
				else e.dead = true;
				Call(e.owner, e.method, null, false);
			}
			s_invokes.RemoveAll(x => x.dead || Object.IsNull(x.owner));
		}

		// ---- coroutines ----

		internal static IEnumerator CallCoroutineMethod(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo mi = FindMethod(mb.GetType(), methodName, value == null ? Type.EmptyTypes : new Type[] { value.GetType() });
			if (mi == null && value == null) mi = FindMethod(mb.GetType(), methodName, new Type[] { typeof(object) });
			if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
			{
				Log("[error] Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			try
			{
				object[] args = mi.GetParameters().Length == 0 ? null : new object[] { value };
				return (IEnumerator)mi.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(mb, methodName, e.InnerException ?? e);
				return null;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null)
			{
				Log("[error] StartCoroutine: routine is null");
				return null;
			}
			if (Object.IsNull(mb) || !mb.m_gameObject.activeInHierarchy)
			{
				Log("[error] Coroutine couldn't be started because the the game object '" + (ReferenceEquals(mb, null) ? "" : mb.name) + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_owner = mb;
			co.m_root = routine;
			co.m_name = name ?? MethodNameOf(routine);
			co.m_stack.Push(routine);
			s_coroutines.Add(co);
			Advance(co);
			return co;
		}

		static string MethodNameOf(IEnumerator e)
		{
			string n = e.GetType().Name;
			int a = n.IndexOf('<');
			int b = n.IndexOf('>');
			if (a >= 0 && b > a) return n.Substring(a + 1, b - a - 1);
			return n;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name, IEnumerator routine)
		{
			foreach (Coroutine co in s_coroutines)
			{
				if (co.m_owner != (object)mb) continue;
				if (name != null && co.m_name != name) continue;
				if (routine != null && co.m_root != routine) continue;
				co.m_done = true;
			}
		}

		static void StopCoroutinesOfInactive(MonoBehaviour mb)
		{
			for (int i = 0; i < s_coroutines.Count; i++)
				if (s_coroutines[i].m_owner == (object)mb) s_coroutines[i].m_done = true;
		}

		static void Advance(Coroutine co)
		{
			while (true)
			{
				if (co.m_done) return;
				if (co.m_stack.Count == 0) { co.m_done = true; return; }
				IEnumerator top = co.m_stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(co.m_owner, MethodNameOf(top), e);
					co.m_done = true;
					return;
				}
				if (co.m_done) return;
				if (!more) { co.m_stack.Pop(); continue; }
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { co.m_stack.Push(nested); continue; }
				co.m_waitFrame = Time.s_frameCount;
				co.m_wait = y;
				if (y is WaitForSeconds) co.m_kind = Coroutine.Wait.Seconds;
				else if (y is WaitForEndOfFrame) co.m_kind = Coroutine.Wait.EndOfFrame;
				else if (y is WWW) co.m_kind = Coroutine.Wait.Www;
				else if (y is Coroutine) co.m_kind = Coroutine.Wait.Other;
				else co.m_kind = Coroutine.Wait.Frame;
				if (co.m_kind == Coroutine.Wait.Seconds) co.m_until = Time.s_time + ((WaitForSeconds)y).m_Seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			switch (co.m_kind)
			{
				case Coroutine.Wait.Frame: return Time.s_frameCount > co.m_waitFrame;
				case Coroutine.Wait.Seconds: return Time.s_frameCount > co.m_waitFrame && Time.s_time + 1e-5 >= co.m_until;
				case Coroutine.Wait.Www: return ((WWW)co.m_wait).isDone;
				case Coroutine.Wait.Other: return ((Coroutine)co.m_wait).m_done;
				default: return false;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.m_done) continue;
				if (Object.IsNull(co.m_owner) || !co.m_owner.m_gameObject.activeInHierarchy) { co.m_done = true; continue; }
				if (Ready(co)) Advance(co);
			}
			s_coroutines.RemoveAll(c => c.m_done);
		}

		static void RunEndOfFrame()
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.m_done || co.m_kind != Coroutine.Wait.EndOfFrame) continue;
				if (Object.IsNull(co.m_owner) || !co.m_owner.m_gameObject.activeInHierarchy) { co.m_done = true; continue; }
				Advance(co);
			}
			s_coroutines.RemoveAll(c => c.m_done);
		}

		// ---- destruction ----

		internal static void QueueDestroy(Object obj, float delay)
		{
			if (Object.IsNull(obj)) return;
			PendingDestroy p;
			p.obj = obj;
			p.due = Time.s_time + Math.Max(0f, delay);
			s_destroys.Add(p);
		}

		static void RunDestroys()
		{
			double now = Time.s_time + 1e-6;
			PendingDestroy[] list = s_destroys.ToArray();
			s_destroys.Clear();
			List<PendingDestroy> keep = new List<PendingDestroy>();
			foreach (PendingDestroy p in list)
			{
				if (p.due <= now) DestroyNow(p.obj, false);
				else keep.Add(p);
			}
			s_destroys.InsertRange(0, keep);
			Compact();
		}

		static void Compact()
		{
			s_objects.RemoveAll(g => g.m_destroyed);
		}

		internal static void DestroyNow(Object obj)
		{
			DestroyNow(obj, true);
		}

		static void DestroyNow(Object obj, bool compact)
		{
			if (Object.IsNull(obj)) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				Transform t = go.transform;
				if (t.m_parent != null)
				{
					t.m_parent.m_children.Remove(t);
					t.m_parent = null;
				}
				DestroyTree(t);
			}
			else if (comp != null)
			{
				if (comp is Transform)
				{
					Log("[error] Destroying the transform component is not permitted. Destroy the GameObject instead.");
					return;
				}
				if (comp.m_gameObject != null) comp.m_gameObject.m_components.Remove(comp);
				DestroyComponent(comp);
			}
			else obj.m_destroyed = true;
			if (compact) Compact();
		}

		static void DestroyTree(Transform t)
		{
			foreach (Transform c in t.m_children.ToArray()) DestroyTree(c);
			GameObject g = t.m_gameObject;
			foreach (Component c in g.m_components.ToArray()) DestroyComponent(c);
			g.m_destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.m_live)
				{
					mb.m_live = false;
					Send(mb, Msg.OnDisable);
				}
				if (mb.m_awoken) Send(mb, Msg.OnDestroy);
				StopCoroutinesOfInactive(mb);
			}
			c.OnEngineDestroy();
			c.m_destroyed = true;
		}

		// ---- input feeding (applied at the start of the next Step) ----

		public static void SetMousePosition(Vector3 position)
		{
			s_inputQueue.Add(() => Input.s_mousePosition = position);
		}

		public static void MouseDown(int button)
		{
			s_inputQueue.Add(() => Input.Press(button));
		}

		public static void MouseUp(int button)
		{
			s_inputQueue.Add(() => Input.Release(button));
		}

		public static void PressKey(KeyCode key)
		{
			s_inputQueue.Add(() => Input.s_keysDown.Add(key));
		}

		public static void SetTouches(Touch[] touches)
		{
			Touch[] copy = touches == null ? new Touch[0] : (Touch[])touches.Clone();
			s_inputQueue.Add(() => Input.s_touches = copy);
		}

		public static void SetGyroAttitude(Quaternion attitude)
		{
			s_inputQueue.Add(() => Input.s_gyro.m_attitude = attitude);
		}

		public static void SetAcceleration(Vector3 acceleration)
		{
			s_inputQueue.Add(() => Input.s_acceleration = acceleration);
		}

		public static void SetAxis(string axis, float value)
		{
			s_inputQueue.Add(() => Input.s_axes[axis] = value);
		}

		// ---- host taps on GUI controls ----

		public static bool Tap(GameObject go)
		{
			if (Object.IsNull(go) || !go.activeInHierarchy) return false;
			bool reached = false;
			foreach (Component c in go.m_components.ToArray())
			{
				if (c.m_destroyed) continue;
				Behaviour b = c as Behaviour;
				if (b != null && !b.m_enabled) continue;
				IHostTappable t = c as IHostTappable;
				if (t == null) continue;
				try
				{
					if (t.HostTap()) reached = true;
				}
				catch (Exception e)
				{
					LogException(c, "HostTap", e);
				}
			}
			return reached;
		}

		// Blocks until every WWW request started so far has finished (or the timeout passes); for hosts and tests.
		public static bool WaitForDownloads(float timeoutSeconds)
		{
			return WWW.WaitAll(timeoutSeconds);
		}
	}

	// ---- coroutine types ----

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { Frame, Seconds, EndOfFrame, Www, Other }

		internal MonoBehaviour m_owner;
		internal IEnumerator m_root;
		internal string m_name;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		internal Wait m_kind;
		internal object m_wait;
		internal int m_waitFrame;
		internal double m_until;

		internal Coroutine()
		{
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// Advance has no case for this type, so yielding it falls to Wait.Frame and resumes on the
	/// next Step after Update, like yielding null. Unity resumes it after the next FixedUpdate
	/// instead.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}
}
