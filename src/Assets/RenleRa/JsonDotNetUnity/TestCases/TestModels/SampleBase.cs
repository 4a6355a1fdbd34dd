/*
 * Plain property bag holding a text, an integer and a Unity vector.
 */
using UnityEngine;

namespace Assets.RenleRa.JsonDotNetUnity.TestCases.TestModels
{
	public class SampleBase
	{
		public string TextValue { get; set; }

		public int NumberValue { get; set; }

		public Vector3 VectorValue { get; set; }
	}
}
