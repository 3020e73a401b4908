// Stand-in for the engine's UI (UnityEngine.UI Text, Image, Button, ColorBlock), the click list of a
// Button (UnityEngine.Events) and UnityEngine.SceneManagement, of which nothing is called.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			calls.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in calls.ToArray())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public Text()
		{
			color = Color.black;
		}

		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
	}

	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent
		{
		}

		public ColorBlock colors { get; set; }
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
