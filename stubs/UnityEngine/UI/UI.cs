// Stand-in for the Unity engine's UI components that the scripts use: Text, Image, InputField.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text { get; set; }
	}

	public class Image : Component
	{
		public Sprite sprite { get; set; }
	}

	public class InputField : Component
	{
		public string text { get; set; } = string.Empty;
	}
}
