// A stand-in for the Unity engine's UI and TextMesh Pro components, holding what they show.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.Behaviour
	{
		public string text = "";

		public void SetText(string text) => this.text = text;
	}
}
