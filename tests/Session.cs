// Test helper: runs the host's commands in this process, as a new start of the program would: a fresh
// PlayerPrefs file (unless one is handed on), every static back at its first value, the engine reset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session
{
	static readonly Dictionary<FieldInfo, object> firstValues = Snapshot();
	public readonly string prefsFile;
	readonly StringWriter output = new StringWriter();

	/// <summary>The static fields of the game and the stand-ins that hold plain values, as first set.</summary>
	static Dictionary<FieldInfo, object> Snapshot()
	{
		var values = new Dictionary<FieldInfo, object>();
		foreach (Assembly a in new[] { typeof(SimpleGUI).Assembly, typeof(Engine).Assembly })
			foreach (Type t in a.GetTypes().Where(t => !t.IsGenericTypeDefinition))
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsLiteral) continue;
					object value = f.GetValue(null);
					if (value == null || value is string || f.FieldType.IsValueType) values[f] = value;
				}
		return values;
	}

	/// <summary>Starts the program at its splash scene, with PlayerPrefs saved as "key=value" (a whole number
	/// is saved as an int).</summary>
	public Session(params string[] prefs) : this(null, prefs) { }

	/// <summary>A new start of the program on the PlayerPrefs file of an earlier run.</summary>
	public static Session Restart(Session earlier) => new Session(earlier.prefsFile, new string[0]);

	Session(string prefsFile, string[] prefs)
	{
		foreach (var kv in firstValues) kv.Key.SetValue(null, kv.Value);
		this.prefsFile = prefsFile ?? Path.GetTempFileName();
		if (prefsFile == null) File.Delete(this.prefsFile);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", this.prefsFile);
		Engine.Reset();
		foreach (string[] pref in prefs.Select(p => p.Split('=')))
		{
			if (int.TryParse(pref[1], out int number)) PlayerPrefs.SetInt(pref[0], number);
			else PlayerPrefs.SetString(pref[0], pref[1]);
		}
		PlayerPrefs.Save();
		Console.SetOut(output);
		Host.Start();
	}

	/// <summary>A new run at the main menu, through the splash scene.</summary>
	public static Session AtMenu(params string[] prefs)
	{
		var game = new Session(prefs);
		game.Do("wait 5.1");
		return game;
	}

	/// <summary>Runs the commands and hands back what was printed since the last call.</summary>
	public string Do(params string[] commands)
	{
		Console.SetOut(output);
		foreach (string command in commands) Host.Execute(command);
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	/// <summary>Ends the run as the program does: PlayerPrefs are saved.</summary>
	public void End() => PlayerPrefs.Save();

	public static T Find<T>() where T : Component => (T)Host.Find(typeof(T).Name);

	public static GameObject Object(string name) => Engine.sceneObjects.First(o => o.name == name);

	public static bool Shown(string name) => Object(name).activeInHierarchy;

	public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
