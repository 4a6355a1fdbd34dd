// Stand-in of the RAIN AI package: an AIRig whose AI has an on/off switch, a working memory and named sensors.
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.Core
{
	public class AIRig : MonoBehaviour
	{
		AI ai;
		public AI AI => ai ?? (ai = new AI ());
	}

	public class AI
	{
		public bool IsActive = true;
		public readonly AIMemory WorkingMemory = new AIMemory ();
		public readonly AISenses Senses = new AISenses ();
	}

	public class AIMemory
	{
		readonly Dictionary<string, object> items = new Dictionary<string, object> ();
		public void SetItem<T> (string name, T value) => items [name] = value;
		public T GetItem<T> (string name) => items.TryGetValue (name, out object v) && v is T t ? t : default (T);
	}

	public class AISenses
	{
		readonly Dictionary<string, AISensor> sensors = new Dictionary<string, AISensor> ();
		public AISensor GetSensor (string name) => sensors.TryGetValue (name, out AISensor s) ? s : sensors [name] = new AISensor ();
	}

	public class AISensor
	{
		public bool IsActive = true;
	}
}
