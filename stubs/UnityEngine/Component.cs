// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour, with coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectRaw;
		internal bool awoken, started;
		public GameObject gameObject { get { return gameObjectRaw; } }
		public Transform transform { get { return gameObjectRaw.transform; } }
		public string tag { get { return gameObjectRaw.tag; } set { gameObjectRaw.tag = value; } }
		public override string name { get { return gameObjectRaw.name; } set { gameObjectRaw.name = value; } }

		public T GetComponent<T>() { return gameObjectRaw.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObjectRaw.GetComponent(type); }
		public Component GetComponent(string type) { return gameObjectRaw.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObjectRaw.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObjectRaw.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObjectRaw.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObjectRaw.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectRaw.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { gameObjectRaw.BroadcastMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledRaw = true;
		public bool enabled
		{
			get { return enabledRaw; }
			set
			{
				if (enabledRaw == value) return;
				enabledRaw = value;
				if (awoken && gameObjectRaw.activeInHierarchy) Messages.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class WaitForSeconds
	{
		internal float until;
		/// <summary>
		/// The end time is fixed when the object is made, unlike Unity, which counts from the
		/// yield, so an instance made early or reused waits less here.
		/// </summary>
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waiting;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = this };
			if (Engine.Step(c)) Engine.coroutines.Add(c);
			return c;
		}
	}
}
