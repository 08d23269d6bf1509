// Stand-in for the Unity engine's components that the scripts look up: physics bodies and boxes,
// renderers and their material, the canvas renderer, audio sources and sprites.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	/// <summary>
	/// Takes part in the physics as the box position ± localScale/2.
	/// </summary>
	public class BoxCollider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Material
	{
		public Color color = Color.white;

		public void SetColor(string name, Color value)
		{
			color = value;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override void CopiarDe(Component original, Dictionary<object, object> mapa)
		{
			material = new Material { color = ((Renderer)original).material.color };
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class CanvasRenderer : Component
	{
		public Color color = Color.white;

		public void SetColor(Color value)
		{
			color = value;
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}
}
