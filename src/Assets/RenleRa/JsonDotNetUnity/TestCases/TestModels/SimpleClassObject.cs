using UnityEngine;

namespace Assets.RenleRa.JsonDotNetUnity.TestCases.TestModels
{
	/// <summary>
	/// Simple class object for testing
	/// </summary>
	public class SimpleClassObject
	{
		/// <summary>
		/// Gets or sets the text value.
		/// </summary>
		/// <value>
		/// The text value.
		/// </value>
		public string TextValue { get; set; }
		       
		/// <summary>
		/// Gets or sets the value of the number.
		/// </summary>
		/// <value>
		/// The value of the number.
		/// </value>
		public int NumberValue { get; set; }

		/// <summary>
		/// Gets or sets the vector value.
		/// </summary>
		/// <value>The vector value.</value>
		public Vector3 VectorValue { get; set; }
	}
}
