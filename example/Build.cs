// Helpers of the scene builders: objects, texts and buttons made as the scene's inspector would make them,
// click lists that name the methods a button's OnClick (or its pointer down / up triggers) would call,
// and the filling of every public field left empty with the object of the same name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
	public static readonly Dictionary<Button, UnityEvent> down = new Dictionary<Button, UnityEvent>();
	public static readonly Dictionary<Button, UnityEvent> up = new Dictionary<Button, UnityEvent>();
	public static readonly Dictionary<Graphic, Color> rest = new Dictionary<Graphic, Color>();
	private static readonly Assembly game = typeof(Manager).Assembly;

	/// <summary>A UI object under parent.</summary>
	public static GameObject UI(string name, GameObject parent, params Type[] components)
	{
		List<Type> all = new List<Type>(components);
		all.Insert(0, typeof(RectTransform));
		GameObject go = new GameObject(name, all.ToArray());
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A 3D object at a world position.</summary>
	public static GameObject Thing(string name, GameObject parent, Vector3 position, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	/// <summary>A panel whose content slides in and out.</summary>
	public static GameObject Anim(string name, GameObject parent)
	{
		return UI(name, parent, typeof(GEAnim));
	}

	public static Text Label(GameObject parent, string name, string text = "")
	{
		Text t = UI(name, parent, typeof(Text)).GetComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>A text that UIText fills or translates by its name.</summary>
	public static Text Say(GameObject parent, string name, string text = "")
	{
		Text t = Label(parent, name, text);
		t.gameObject.AddComponent<UIText>().positionText = t;
		return t;
	}

	/// <summary>A button with a label; calls are "Component.method" on the button, or
	/// "Object/Component.method" on another object, "down:" and "up:" for the pointer triggers.</summary>
	public static GameObject Button(GameObject parent, string name, string labelName, string label, params string[] calls)
	{
		GameObject go = UI(name, parent, typeof(Image), typeof(Button));
		Label(go, labelName ?? name + "Label", label ?? "");
		foreach (string call in calls)
			Listen(go, call);
		return go;
	}

	/// <summary>A button whose text darkens while pressed.</summary>
	public static GameObject TextButton(GameObject parent, string name, string labelName, string label, params string[] calls)
	{
		List<string> all = new List<string> { "down:UIGestion.TextClicked1", "up:UIGestion.TextClicked2" };
		all.AddRange(calls);
		return Button(parent, name, labelName, label, all.ToArray());
	}

	/// <summary>A black icon that turns orange and tilts when tapped.</summary>
	public static GameObject Icon(GameObject parent, string name, params string[] calls)
	{
		List<string> all = new List<string> { "UIGestion.IconClicked" };
		all.AddRange(calls);
		GameObject go = Button(parent, name, null, null, all.ToArray());
		go.GetComponent<Image>().color = Color.black;
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return (T)Need(go, typeof(T).Name);
	}

	private static Component Need(GameObject go, string typeName)
	{
		foreach (Component c in go.GetComponents<Component>())
			if (c.GetType().Name == typeName)
				return c;
		Component added = go.AddComponent(game.GetType(typeName));
		if (added is UIGestion g)
		{
			g.positionButton = go.GetComponent<Button>();
			g.modeButton = go.GetComponentInChildren<Text>();
		}
		if (added is GestionFenetres f)
		{
			f.choiceButton = go.GetComponent<Button>();
			Need(go, "UIGestion");
		}
		return added;
	}

	private static void Listen(GameObject go, string call)
	{
		Button button = go.GetComponent<Button>();
		UnityEvent list = button.onClick;
		if (call.StartsWith("down:") || call.StartsWith("up:"))
		{
			Dictionary<Button, UnityEvent> lists = call.StartsWith("down:") ? down : up;
			if (!lists.ContainsKey(button))
				lists[button] = new UnityEvent();
			list = lists[button];
			call = call.Substring(call.IndexOf(':') + 1);
		}
		string target = null;
		if (call.Contains("/"))
		{
			target = call.Substring(0, call.IndexOf('/'));
			call = call.Substring(call.IndexOf('/') + 1);
		}
		string[] parts = call.Split('.');
		if (target == null)
			Need(go, parts[0]);
		list.AddListener(() =>
		{
			Component c = Need(target == null ? go : Find(target), parts[0]);
			try
			{
				c.GetType().GetMethod(parts[1], Type.EmptyTypes).Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Host.LogError(e.InnerException);
			}
		});
	}

	/// <summary>The first live object of that name, in the order objects were made.</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Host.Objects())
			if (go.name == name)
				return go;
		return null;
	}

	/// <summary>Fills each empty public field of the game's components: preferences get the field's
	/// name as key, sounds a blank clip, objects the object of the field's name (made when missing).
	/// Then notes each graphic's colour at rest.</summary>
	public static void Wire()
	{
		foreach (Dictionary<Button, UnityEvent> lists in new[] { down, up })
			foreach (Button gone in new List<Button>(lists.Keys))
				if (gone == null)
					lists.Remove(gone);
		foreach (Graphic gone in new List<Graphic>(rest.Keys))
			if (gone == null)
				rest.Remove(gone);
		foreach (GameObject go in Host.Objects())
			foreach (Component c in go.GetComponents<Component>())
				if (c.GetType().Assembly == game)
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						if (f.GetValue(c) == null || f.GetValue(c) is UnityEngine.Object o && o == null)
							f.SetValue(c, Value(f, go));
		foreach (GameObject go in Host.Objects())
			foreach (Graphic g in go.GetComponents<Graphic>())
				rest[g] = g.color;
	}

	private static object Value(FieldInfo f, GameObject owner)
	{
		bool on = f.Name == "Music" || f.Name == "Son" || f.Name == "isTutorial";
		if (f.FieldType == typeof(PlayerPreference))
			return new PlayerPreference { key = f.Name };
		if (f.FieldType == typeof(PlayerPreferenceBool))
			return new PlayerPreferenceBool { key = f.Name, defaultValue = on };
		if (f.FieldType == typeof(Manager.PlayerPreferenceSkin))
			return new Manager.PlayerPreferenceSkin { key = f.Name };
		if (f.FieldType == typeof(RefAudioClip))
			return new RefAudioClip { clip = AudioClip.Create(f.Name, 22050, 1, 44100, false) };
		if (f.FieldType == typeof(string))
			return "";
		GameObject found = Find(f.Name);
		if (found == null && f.FieldType == typeof(Text))
			return Label(owner, f.Name).GetComponent<Text>();
		if (found == null)
			found = UI(f.Name, owner, f.FieldType == typeof(Image) ? new[] { typeof(Image) } : new Type[0]);
		return f.FieldType == typeof(GameObject) ? found : (object)found.GetComponent(f.FieldType);
	}

	private static Component GetComponent(this GameObject go, Type type)
	{
		foreach (Component c in go.GetComponents<Component>())
			if (type.IsInstanceOfType(c))
				return c;
		return null;
	}
}
