/*
 * Plain property bag with a string, a float, a GUID and a Unity vector.
 */
using UnityEngine;

public class SampleObject {

	public string StringProperty
	{
		get;
		set;
	}

	public float FloatProperty
	{
		get;
		set;
	}

	public System.Guid GuidProperty
	{
		get;
		set;
	}

	public Vector3 VectorProperty
	{
		get;
		set;
	}
}
