// Stand-in of Unity's Transform (hierarchy, local and world position/rotation/scale) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[SerializeField] Vector3 m_LocalPosition;
		[SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] Vector3 m_LocalScale = Vector3.one;
		internal Transform par;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = Quaternion.Norm (value); } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		/// <summary>
		/// This is read-only in this stub, as is eulerAngles below, unlike Unity, where both can
		/// also be assigned.
		/// </summary>
		public Vector3 localEulerAngles => m_LocalRotation.eulerAngles;
		public Vector3 position {
			get { return par is null ? m_LocalPosition : par.TransformPoint (m_LocalPosition); }
			set { m_LocalPosition = par is null ? value : par.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return par is null ? m_LocalRotation : par.rotation * m_LocalRotation; }
			set { localRotation = par is null ? value : Quaternion.Inverse (par.rotation) * value; }
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 lossyScale => par is null ? m_LocalScale : Vector3.Scale (par.lossyScale, m_LocalScale);
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 v = m_LocalPosition + m_LocalRotation * Vector3.Scale (m_LocalScale, p);
			return par is null ? v : par.TransformPoint (v);
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			if (!(par is null)) p = par.InverseTransformPoint (p);
			return Vector3.Scale (Quaternion.Inverse (m_LocalRotation) * (p - m_LocalPosition), Inv (m_LocalScale));
		}
		static Vector3 Inv (Vector3 s) => new Vector3 (s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

		public Transform parent { get { return par; } set { SetParent (value, true); } }
		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			if (ReferenceEquals (p, par)) return;
			for (Transform t = p; !(t is null); t = t.par) if (ReferenceEquals (t, this)) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			par?.children.Remove (this);
			par = p;
			p?.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				m_LocalScale = p is null ? scale : Vector3.Scale (scale, Inv (p.lossyScale));
			}
			StandIn.Refresh (go);
		}
		public Transform root => par is null ? this : par.root;
		public Transform GetChild (int index) => children [index];
		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				t = t.children.Find (c => c.go.name == part);
				if (t is null) return null;
			}
			return t;
		}
		public Transform FindChild (string name) => Find (name);
		public IEnumerator GetEnumerator () => children.ToArray ().GetEnumerator ();

		public void Rotate (Vector3 eulers) => localRotation = m_LocalRotation * Quaternion.Euler (eulers);
		public void Rotate (float xAngle, float yAngle, float zAngle) => Rotate (new Vector3 (xAngle, yAngle, zAngle));
		public void Translate (Vector3 translation) => position += TransformDirection (translation);
		public void Translate (float x, float y, float z) => Translate (new Vector3 (x, y, z));
		public void LookAt (Transform target) => LookAt (target.position);
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation (d);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// This is a plain field with no layout behind it, unlike Unity's RectTransform, where
		/// anchoredPosition is a property computed from anchors and pivot.
		/// </summary>
		public Vector2 anchoredPosition;
	}
}
