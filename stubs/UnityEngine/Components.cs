// Stand-in for the Unity engine's built-in components, which is not rebuilt here: nothing is drawn
// or heard; each keeps the state the game's scripts set and read.
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// An orthographic camera; Camera.main is the active one on the object tagged "MainCamera".
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3(centre.x + (position.x * 2 - 1) * halfWidth, centre.y + (position.y * 2 - 1) * orthographicSize, centre.z + position.z);
		}
	}

	public abstract class Collider2D : Component
	{
		internal abstract Vector2 centre { get; }
		internal abstract Vector2 halfSize { get; }
	}

	/// <summary>
	/// World-aligned: the object's scale and rotation are ignored.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 centre { get { return transform.position; } }
		internal override Vector2 halfSize { get { return new Vector2(size.x / 2, size.y / 2); } }
	}

	/// <summary>
	/// A blank placeholder image with a name.
	/// </summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Nothing is drawn here, so the particles have nowhere to go.
		/// </summary>
		public void Emit(int count)
		{
		}
	}

	/// <summary>
	/// A blank placeholder sound with a name and a length in seconds.
	/// </summary>
	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>
	/// Plays for the clip's length; time stands still while AudioListener.pause, unless
	/// ignoreListenerPause.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool ignoreListenerPause;
		public float time;
		private bool playing;

		public bool isPlaying { get { return playing && clip != null && time < clip.length; } }

		public void Play()
		{
			playing = true;
			time = 0;
		}

		internal override void Tick()
		{
			if (isPlaying && (ignoreListenerPause || !AudioListener.pause))
			{
				time += Time.deltaTime;
			}
		}
	}
}
