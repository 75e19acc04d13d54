// Stand-in for the Unity engine (UnityEngine): Component, Behaviour, MonoBehaviour, own code written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }

		public Transform transform { get { return m_gameObject == null ? null : m_gameObject.m_transform; } }

		public override string name
		{
			get { return m_gameObject == null ? base.name : m_gameObject.name; }
			set { if (m_gameObject == null) base.name = value; else m_gameObject.name = value; }
		}

		public string tag
		{
			get { return m_gameObject.tag; }
			set { m_gameObject.tag = value; }
		}

		public bool CompareTag(string tag)
		{
			// A plain string comparison, so a tag that was never defined just gives false here,
			// whereas Unity reports an error for an undefined tag.
			return m_gameObject.tag == tag;
		}

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }

		// Old shortcut properties; plain (non-virtual) so game classes may hide them with fields of the same name.
		public Renderer renderer { get { return m_gameObject.GetComponent<Renderer>(); } }
		public Collider collider { get { return m_gameObject.GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return m_gameObject.GetComponent<Rigidbody>(); } }
		public Animation animation { get { return m_gameObject.GetComponent<Animation>(); } }
		public Camera camera { get { return m_gameObject.GetComponent<Camera>(); } }
		public AudioSource audio { get { return m_gameObject.GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return m_gameObject.GetComponent<ParticleSystem>(); } }

		// ---- engine hooks ----

		// Called on the copy right after MemberwiseClone, before anything else sees it.
		internal virtual void ResetEngineState()
		{
		}

		// Called when the object's activity in the hierarchy may have changed (non-script components).
		internal virtual void OnActivity(bool active)
		{
		}

		// Called once per frame (after Update) on components of active objects that keep time (animation, particles, audio).
		internal virtual void EngineTick(float dt)
		{
		}

		internal virtual void OnEngineDestroy()
		{
		}
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				Player.RefreshComponent(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;
		internal bool m_live;

		internal override void ResetEngineState()
		{
			m_awoken = false;
			m_started = false;
			m_live = false;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// ---- Invoke ----

		public void Invoke(string methodName, float time)
		{
			Player.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Player.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Player.CancelInvokes(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			Player.CancelInvokes(this, methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Player.IsInvoking(this, methodName);
		}

		public bool IsInvoking()
		{
			return Player.IsInvoking(this, null);
		}

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Player.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator e = Player.CallCoroutineMethod(this, methodName, value);
			if (e == null) return null;
			return Player.StartCoroutine(this, e, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Player.StopCoroutines(this, methodName, null);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Player.StopCoroutines(this, null, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.m_done = true;
		}

	}
}
