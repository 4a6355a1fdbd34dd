// Stand-in of Unity's rendering side: Camera (main, ScreenPointToRay), Renderer, TrailRenderer, Material, Texture2D, Sprite and ParticleSystem.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				foreach (GameObject g in StandIn.Scene ()) {
					Camera c = g.tag == "MainCamera" ? g.GetComponent<Camera> () : null;
					if (!(c is null) && c.enabled) return c;
				}
				return null;
			}
		}

		// A pinhole camera at the transform, looking along forward, with a vertical field of view.
		public Ray ScreenPointToRay (Vector3 position)
		{
			float tan = (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			Vector3 d = new Vector3 ((position.x / Screen.width * 2 - 1) * tan * aspect, (position.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray (transform.position, transform.rotation * d);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material m_Material;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public Material material { get { return m_Material ? m_Material : (m_Material = new Material ()); } set { m_Material = value; } }
	}

	public class TrailRenderer : Renderer { }

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Only the size changes here; Unity also reallocates the pixel data, leaving its contents
		/// undefined.
		/// </summary>
		public bool Resize (int width, int height)
		{
			this.width = width;
			this.height = height;
			return true;
		}
		/// <summary>
		/// Does nothing here; Unity's Apply uploads the texture's pixel changes to the GPU.
		/// </summary>
		public void Apply () { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (rect.x < 0 || rect.y < 0 || rect.xMax > texture.width || rect.yMax > texture.height) {
				throw new ArgumentException ("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ") from a " + texture.width + "x" + texture.height + " texture.");
			}
			return new Sprite { texture = texture, rect = rect };
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f, startSpeed = 5f, startLifetime = 5f;
		public bool loop, enableEmission = true, playOnAwake = true;
		bool playing;
		double started;
		// A non-looping system plays for duration scaled seconds.
		public bool isPlaying => playing && (loop || Time.now + 1e-5 < started + duration);
		public bool IsAlive () => isPlaying;
		public void Play ()
		{
			playing = true;
			started = Time.now;
		}
		public void Stop () => playing = false;
		internal override void OnAwake ()
		{
			if (playOnAwake) Play ();
		}
	}
}
