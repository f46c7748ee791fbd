// The host's commands: wait, click, key, tilt, hit, enter, load and show (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Host
{
	public const float FrameSeconds = 1f / 60;

	/// <summary>Starts the game at build index 0, the splash scene, with a fresh engine.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.buildList = Scenes.BuildList;
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			Console.WriteLine("scene: " + scene.name);
			Scenes.Build(scene.name);
		};
		SceneManager.LoadScene(0);
		Engine.Frame(FrameSeconds);
	}

	/// <summary>Runs the commands until the input ends or the game quits; then, as a phone does when an app
	/// closes, saves PlayerPrefs.</summary>
	public static void Run(TextReader input)
	{
		Start();
		string line;
		while (!Engine.quitRequested && (line = input.ReadLine()) != null)
			Execute(line);
		if (Engine.quitRequested) Console.WriteLine("quit");
		PlayerPrefs.Save();
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "": break;
			case "wait":
				for (int i = (int)Math.Round(Number(argument) / FrameSeconds); i > 0 && !Engine.quitRequested; i--) Engine.Frame(FrameSeconds);
				break;
			case "click": Click(argument); break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument));
				Engine.Frame(FrameSeconds);
				break;
			case "tilt": Input.acceleration = new Vector3(Number(argument), 0, 0); break;
			case "hit": Touch(argument, false); break;
			case "enter": Touch(argument, true); break;
			case "load":
				SceneManager.LoadScene(argument);
				Engine.Frame(FrameSeconds);
				break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>A UI button: the press selects the object called name, if given, for a frame; in the next
	/// frame, Type.method is called on the scene's script of that type.</summary>
	static void Click(string argument)
	{
		string[] parts = argument.Split(new[] { ' ' }, 2);
		string[] target = parts[0].Split('.');
		if (parts.Length > 1)
		{
			// The press selects the button; the click comes when the finger lifts, a frame later.
			EventSystem.current.SetSelectedGameObject(GameObject.Find(parts[1]));
			Engine.Frame(FrameSeconds);
		}
		Component script = Find(target[0]);
		if (script == null)
		{
			Console.WriteLine("no " + target[0] + " in this scene");
			return;
		}
		Engine.Frame(FrameSeconds, () =>
		{
			try { script.GetType().GetMethod(target[1]).Invoke(script, null); }
			catch (TargetInvocationException e) { Console.WriteLine("Error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		});
	}

	/// <summary>The scene's script of that type name, on an active object if there is one.</summary>
	public static Component Find(string typeName)
	{
		var found = Engine.sceneObjects.SelectMany(o => o.GetComponents<Component>()).Where(c => c.GetType().Name == typeName);
		return found.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
	}

	/// <summary>In the next frame, the rider touches the scene's object of that name, or a new one named and
	/// tagged so.</summary>
	static void Touch(string name, bool trigger)
	{
		GameObject rider = GameObject.FindGameObjectWithTag("Player");
		if (rider == null)
		{
			Console.WriteLine("no rider in this scene");
			return;
		}
		GameObject other = trigger ? null : GameObject.Find(name);
		if (other == null)
		{
			other = new GameObject(name) { tag = name };
			other.transform.position = rider.transform.position;
			other.AddComponent<Collider>();
			if (!trigger) other.AddComponent<Rigidbody>();
		}
		Engine.Frame(FrameSeconds, () => Engine.Contact(rider, other, trigger));
	}

	static void Show()
	{
		Console.WriteLine("active scene: " + SceneManager.GetActiveScene().name);
		foreach (GameObject o in Engine.sceneObjects.Where(o => o.activeInHierarchy))
		{
			string path = o.name;
			for (Transform p = o.transform.parent; p != null; p = p.parent) path = p.name + "/" + path;
			Vector3 position = o.transform.position;
			if (position.sqrMagnitude > 1e-6f) path += " " + position;
			if (o.GetComponent<UnityEngine.UI.Text>() is UnityEngine.UI.Text text) path += " \"" + text.text + "\"";
			Console.WriteLine("  " + path);
		}
		Console.WriteLine("PlayerPrefs:");
		foreach (var kv in PlayerPrefs.All.OrderBy(kv => kv.Key, StringComparer.Ordinal))
			Console.WriteLine("  " + kv.Key + "=" + kv.Value);
	}
}
