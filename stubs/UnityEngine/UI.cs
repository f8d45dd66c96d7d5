// Stand-in for Unity's UI components (UnityEngine.UI): they hold what the game's scripts set and
// read; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
		public float maxValue = 1f;
	}
}
