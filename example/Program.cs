using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The start: loads NewGame, then reads typed commands from standard input, one a line.
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("NewGame");
		Console.WriteLine("scene " + Application.loadedLevelName);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			Console.WriteLine(Run(line));
		}
		// The engine saves the preferences when the program quits.
		PlayerPrefs.Save();
	}

	public static string Run(string line)
	{
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word[0])
		{
			case "frames":
				Engine.Frames(int.Parse(word[1]));
				return "ran " + word[1] + " frames; scene " + Application.loadedLevelName;
			case "press":
				Input.Press(word[1]);
				return "holding " + word[1];
			case "release":
				Input.Release(word[1]);
				return "let go of " + word[1];
			case "click":
				return Click(word[1], word[2], word.Length > 3 ? word[3] : null);
			case "show":
				return Show();
		}
		return "commands: frames N, press KEY, release KEY, click OBJECT METHOD [ARG], show";
	}

	// What a UI button's click does: calls a public method on the named object, active or not.
	static string Click(string name, string method, string arg)
	{
		var target = Engine.Find(name);
		if (target == null) return "no object named " + name;
		var calls = target.GetComponents<Component>().Select(c => (c: (object)c, m: c.GetType().GetMethod(method)))
			.Prepend((target, typeof(GameObject).GetMethod(method)));
		var (obj, m) = calls.FirstOrDefault(x => x.m != null && x.m.GetParameters().Length == (arg == null ? 0 : 1));
		if (m == null) return name + " has no method " + method + (arg == null ? "" : " taking a value");
		try
		{
			m.Invoke(obj, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
		}
		catch (TargetInvocationException e)
		{
			return "error: " + e.InnerException.Message;
		}
		return "clicked " + name + " " + method + (arg == null ? "" : " " + arg) + "; scene " + Application.loadedLevelName;
	}

	// The screen as text: objects with a collider, with their positions and sprites, and the UI.
	public static string Show()
	{
		var lines = new System.Collections.Generic.List<string> { "scene " + Application.loadedLevelName + ", time scale " + Time.timeScale };
		foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			if (g.GetComponent<Collider2D>() is Collider2D c && c.enabled) lines.Add("  " + g.name + " at " + g.transform.position + Sprites(g));
			if (g.GetComponent<Text>() is Text t && t.enabled) lines.Add("  " + g.name + ": \"" + t.text + "\"");
			if (g.GetComponent<Image>() is Image i && i.enabled) lines.Add("  " + g.name + ": image " + i.color + " fill " + i.fillAmount.ToString("F3"));
			if (g.GetComponent<Button>() is Button b) lines.Add("  " + g.name + ": button " + (b.interactable ? "interactable" : "not interactable"));
		}
		return string.Join(Environment.NewLine, lines);
	}

	// Its sprite, and those of its active parts that have no collider of their own, such as a gun.
	static string Sprites(GameObject g)
	{
		var r = g.GetComponent<SpriteRenderer>();
		var parts = Engine.Objects.Where(p => p.transform.parent == g.transform && p.activeSelf && p.GetComponent<Collider2D>() == null)
			.Select(p => p.GetComponent<SpriteRenderer>()?.sprite?.name).Where(n => n != null).ToList();
		return (r == null ? "" : ", sprite " + r.sprite?.name + (r.enabled ? "" : " (hidden)")) + (parts.Count == 0 ? "" : "; parts " + string.Join(", ", parts));
	}
}
