// Stand-in for the Unity engine's built-in components that the game's scripts use: they only hold
// the state the scripts set (shown, playing, enabled), since nothing is drawn or heard here.
namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public Color color { get; set; } = new Color (1, 1, 1, 1);
		public bool flipX { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
	}

	// The stand-in's camera maps a screen point to the same world point.
	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return position;
		}
	}
}
