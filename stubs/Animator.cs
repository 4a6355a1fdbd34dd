// Stand-in of Unity's animation: Animator as a parameter store, RuntimeAnimatorController, AnimatorStateInfo and StateMachineBehaviour.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> parameters = new Dictionary<string, float> ();
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;

		float Get (string name) => parameters.TryGetValue (name, out float v) ? v : 0f;
		public void SetBool (string name, bool value) => parameters [name] = value ? 1f : 0f;
		public bool GetBool (string name) => Get (name) != 0f;
		public void SetFloat (string name, float value) => parameters [name] = value;
		public float GetFloat (string name) => Get (name);
		public void SetTrigger (string name) => parameters [name] = 1f;
		/// <summary>
		/// Always false here; Unity's tells whether that state exists.
		/// </summary>
		public bool HasState (int layerIndex, int stateID) => false;
		/// <summary>
		/// Any name gives 0 here; Unity gives -1 for an unknown layer.
		/// </summary>
		public int GetLayerIndex (string layerName) => 0;

		// FNV-1a: the same hash for the same name in every run.
		public static int StringToHash (string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}
	}
}
