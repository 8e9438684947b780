// Stand-in for the engine's built-in components and assets (GUIElement, GUIText, GUITexture,
// AudioSource, Rigidbody, Collider, Renderer, Material, Texture, AudioClip): the members the
// scripts use, keeping what is set so the host can read it back.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A screen element placed by its transform: position is its centre and localScale its size,
	/// both as fractions of the screen.
	/// </summary>
	public class GUIElement : Behaviour
	{
		/// <summary>Its rect in screen pixels, bottom-left origin.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height);
		}

		internal virtual void Draw() { }

		internal void Draw(string kind, string text)
		{
			Rect r = GetScreenRect();
			GUI.drawn.Add(new EngineHost.Drawing { kind = kind, text = text, rect = new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height), color = GUI.color });
		}
	}

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Material material { get; set; } = new Material();
		internal override void Draw() { Draw("GUIText", text); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		internal override void Draw() { Draw("GUITexture", texture == null ? "" : texture.name); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		public float drag { get; set; }
		public float angularDrag { get; set; }
		public RigidbodyConstraints constraints { get; set; }
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		public Material[] materials { get; set; } = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();

		public Color color { get; set; } = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_Scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 v;
			return m_Offsets.TryGetValue(propertyName, out v) ? v : new Vector2(0, 0);
		}
		public Vector2 GetTextureScale(string propertyName)
		{
			Vector2 v;
			return m_Scales.TryGetValue(propertyName, out v) ? v : new Vector2(1, 1);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
}
