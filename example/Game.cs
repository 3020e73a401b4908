// The host's input and output: typed commands become taps, swipes, the back key and waits, frames run at
// 60 a second, and the screen is printed as text (pixels count from the bottom left, as in Unity).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game
{
	public const float frameTime = 1f / 60f;
	public const string usage = "commands: click NAME, swipe X1 Y1 X2 Y2, key escape, wait SECONDS, background, quit";

	// Taps on buttons land in this corner, clear of the ball and of the skin chooser.
	private static readonly Vector3 corner = new Vector3(0f, 1920f, 0f);
	private Vector3 pointer = corner;
	private Button pressed;

	public Game()
	{
		Scenes.Register();
		Host.LoadScene("Home");
		Frame(corner, false, false, false, false);
	}

	public string Do(string command)
	{
		string[] w = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string said = null, scene = Application.loadedLevelName;
		try
		{
			switch (w[0])
			{
				case "click":
					said = Click(w[1]);
					break;
				case "swipe":
					Swipe(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]));
					break;
				case "key" when w[1] == "escape":
					Frame(pointer, false, false, false, true);
					break;
				case "wait":
					Wait(Number(w[1]));
					break;
				case "background":
					Host.Broadcast("OnApplicationPause", true);
					Frame(pointer, false, false, false, false);
					Host.Broadcast("OnApplicationPause", false);
					Frame(pointer, false, false, false, false);
					break;
				case "quit":
					Host.quitRequested = true;
					return "bye";
				default:
					said = usage;
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			said = usage;
		}
		// A new scene gets its first frames, so that what it shows at start is on the screen.
		for (int i = 0; i < 3 && Application.loadedLevelName != scene; i++)
		{
			scene = Application.loadedLevelName;
			Frame(pointer, false, false, false, false);
		}
		return (said == null ? "" : said + "\n") + Screen();
	}

	public string Click(string name)
	{
		string said = Press(name);
		if (said == null)
			Release();
		return said;
	}

	/// <summary>Puts a finger on the visible button of that name, for one frame.</summary>
	public string Press(string name)
	{
		pressed = null;
		foreach (GameObject go in Host.Objects())
			if (pressed == null && go.name == name && Tappable(go))
				pressed = go.GetComponent<Button>();
		if (pressed == null)
			return "no visible button " + name;
		Input.Set(corner, true, true, false, false);
		if (pressed.enabled && Build.down.TryGetValue(pressed, out UnityEvent down))
			down.Invoke();
		Host.Frame(frameTime);
		return null;
	}

	/// <summary>Lifts the finger: the pointer-up list, then the click list if the button still takes it.</summary>
	public void Release()
	{
		Input.Set(corner, false, false, true, false);
		if (pressed != null && pressed.enabled)
		{
			if (Build.up.TryGetValue(pressed, out UnityEvent up))
				up.Invoke();
			if (Shown(pressed.gameObject))
				pressed.onClick.Invoke();
		}
		pressed = null;
		pointer = corner;
		Host.Frame(frameTime);
	}

	public void Swipe(float x1, float y1, float x2, float y2)
	{
		Frame(new Vector3(x1, y1, 0f), true, true, false, false);
		for (int i = 1; i <= 8; i++)
			Frame(new Vector3(x1 + (x2 - x1) * i / 8f, y1 + (y2 - y1) * i / 8f, 0f), false, true, false, false);
		Frame(new Vector3(x2, y2, 0f), false, false, true, false);
	}

	public void Wait(float seconds)
	{
		for (int i = Math.Max(1, (int)Math.Round(seconds * 60f)); i > 0 && !Host.quitRequested; i--)
			Frame(pointer, false, false, false, false);
	}

	private void Frame(Vector3 at, bool down, bool held, bool up, bool escape)
	{
		pointer = at;
		Input.Set(at, down, held, up, escape);
		Host.Frame(frameTime);
	}

	private static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>Active, not scaled to nothing, and not on a sliding panel that is out.</summary>
	public static bool Shown(GameObject go)
	{
		if (!go.activeInHierarchy)
			return false;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			GEAnim slide = t.GetComponent<GEAnim>();
			if (t.localScale.x == 0f || t.localScale.y == 0f || slide != null && !slide.isIn)
				return false;
		}
		return true;
	}

	/// <summary>A shown button whose image is drawn.</summary>
	private static bool Tappable(GameObject go)
	{
		Image image = go.GetComponent<Image>();
		return go.GetComponent<Button>() != null && image != null && image.enabled && Shown(go);
	}

	/// <summary>The scene's name, each visible button as [NAME] with its label, each visible text as
	/// name: text; in Ingame also the ball, the basket, the lights, stopped time and the tutorial hint.</summary>
	public string Screen()
	{
		StringBuilder s = new StringBuilder("-- " + Application.loadedLevelName + " --\n");
		foreach (GameObject go in Host.Objects())
			if (go.transform.parent == null)
				Print(go, s);
		if (Application.loadedLevelName == "Ingame")
		{
			GameObject ball = Build.Find("GestionScore");
			if (ball != null && ball.activeInHierarchy)
			{
				string skin = "";
				for (int i = 0; i < ball.transform.childCount; i++)
					if (ball.transform.GetChild(i).gameObject.activeSelf)
						skin = " " + ball.transform.GetChild(i).name;
				s.Append("ball" + skin + " at " + Pixel(ball) + "\n");
			}
			s.Append("basket at " + Pixel(Build.Find("Panier")) + "\n");
			int lit = 0;
			foreach (MeshRenderer light in Build.Find("lumiereAllumee").GetComponentsInChildren<MeshRenderer>())
				lit += light.enabled ? 1 : 0;
			s.Append("lights on: " + lit + "/19\n");
			if (Time.timeScale != 1f)
				s.Append("time scale " + Time.timeScale + "\n");
			GameObject hint = Build.Find("mainTutoriel");
			if (hint != null && hint.activeInHierarchy)
				s.Append("tutorial hint at " + hint.GetComponent<RectTransform>().offsetMax.y + "\n");
		}
		return s.ToString().TrimEnd();
	}

	private static string Pixel(GameObject go)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return "(" + Math.Round(p.x) + ", " + Math.Round(p.y) + ")";
	}

	private static void Print(GameObject go, StringBuilder s)
	{
		if (!Shown(go))
			return;
		Button button = go.GetComponent<Button>();
		Text text = go.GetComponent<Text>();
		if (Tappable(go))
		{
			s.Append("[" + go.name + "]");
			foreach (Text label in go.GetComponentsInChildren<Text>())
				if (label.enabled && label.text != "" && Shown(label.gameObject))
					s.Append(" " + Clean(label.text) + Changed(label));
			s.Append(Changed(go.GetComponent<Image>()) + (button.enabled ? "" : " (off)") + (go.transform.rotation.z != 0f ? " (tilted)" : "") + "\n");
			return;
		}
		if (text != null && text.enabled && text.text != "")
			s.Append(go.name + ": " + Clean(text.text) + Changed(text) + "\n");
		for (int i = 0; i < go.transform.childCount; i++)
			Print(go.transform.GetChild(i).gameObject, s);
	}

	private static string Changed(Graphic g)
	{
		return Build.rest.TryGetValue(g, out Color c) && !c.Equals(g.color) ? " " + g.color : "";
	}

	private static string Clean(string text)
	{
		return text.Replace("\n/", "/").Replace("\n", " ").Trim();
	}
}
