using UnityEngine;

///<summary>
	/// Singleton base for scene-bound MonoBehaviours; the first instance is kept and later ones are left alive.
	///</summary>
	public class SingletonForScripts<T> : MonoBehaviour where T : Component
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					// Lazy lookup, with the same fallback to a hidden, unsaved GameObject as
					// SingeltonBase.
					_instance = FindObjectOfType(typeof(T)) as T;
					if (_instance == null)
					{
						_instance = new GameObject() { hideFlags = HideFlags.HideAndDontSave }
						.AddComponent(typeof(T)) as T;
					}
				}
			return _instance;
			}
		}

		/// <summary>
		/// Unlike SingeltonBase, this neither persists across scenes nor destroys duplicates.
		/// Instance keeps returning the first one registered.
		/// </summary>
		public virtual void Awake()
		{
					if (_instance == null)
			 {
					_instance = this as T;
			}
		}
	}
