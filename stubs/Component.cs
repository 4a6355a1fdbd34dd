// Stand-in of Unity's Component, Behaviour and MonoBehaviour (Invoke, coroutines) and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;
		public GameObject gameObject => go;
		public Transform transform => go.tr;
		public T GetComponent<T> () => go.GetComponent<T> ();
		public T GetComponentInChildren<T> (bool includeInactive = false) => go.GetComponentInChildren<T> (includeInactive);
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) => go.GetComponentsInChildren<T> (includeInactive);
		public bool CompareTag (string tag) => go.tag == tag;
		// What a built-in component does when its object first becomes active in the scene.
		internal virtual void OnAwake () { }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled {
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; StandIn.Sync (this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool live, started;
		public void Invoke (string methodName, float time) => StandIn.invokes.Add (new StandIn.Invocation (this, methodName, time, 0));
		public void InvokeRepeating (string methodName, float time, float repeatRate) => StandIn.invokes.Add (new StandIn.Invocation (this, methodName, time, repeatRate));
		public void CancelInvoke () => StandIn.invokes.RemoveAll (i => ReferenceEquals (i.owner, this));
		/// <summary>
		/// Only the IEnumerator form exists here, while Unity can also start a coroutine by method
		/// name.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) => StandIn.StartCoroutine (this, routine);
		public void StopCoroutine (Coroutine routine) { if (!(routine is null) && ReferenceEquals (routine.owner, this)) StandIn.StopRoutines (r => r == routine); }
		public static void print (object message) => Debug.Log (message);
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal object wait;
		internal double until;
		internal int frame, fixedStep;
		internal bool done;
		internal Coroutine () { }
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Only isDone is kept here, while Unity's AsyncOperation also has progress and
		/// allowSceneActivation.
		/// </summary>
		public bool isDone { get; internal set; }
	}
}
