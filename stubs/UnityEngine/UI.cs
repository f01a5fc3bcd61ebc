// Stand-in for Unity's UI components, which are not rebuilt here: they keep what the scripts set.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
