// Stand-in for the Unity engine's UI Image: only the fill that the scripts set.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;

		// Clamped to 0..1 as Unity does; main.cs relies on it to end its fill and drain.
		public float fillAmount {
			get => fill;
			set => fill = System.Math.Clamp (value, 0f, 1f);
		}
	}
}
