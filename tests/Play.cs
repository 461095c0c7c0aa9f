/*
 * Gives every test a fresh run of the game: the constructor resets the engine, lets the test seed
 * storage, captures console output and loads a scene, and Dispose restores the console. Static
 * helpers find objects by name and read their label text, sprite name and components. Because the
 * engine, PlayerPrefs and the game's singletons are static, the assembly attribute turns off
 * parallel tests so that runs cannot share state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh device with the example's scene loaded; what the run logs is kept in Log.
public class Play : IDisposable
{
	StringWriter log = new StringWriter();
	TextWriter console = Console.Out;

	public Play(string scene, Action before = null)
	{
		// Reset runs before the callback, so whatever the callback stores is in place when the
		// scene loads.
		Engine.Reset();
		if (before != null) before();
		// Output is captured only after the reset, so Log holds what the scene load and later
		// commands print, including each stub's Debug.Log line.
		Console.SetOut(log);
		Host.Command("load " + scene);
	}

	/// <summary>
	/// Puts the original console back. Without this, later tests would write into a finished test's
	/// log.
	/// </summary>
	public void Dispose() { Console.SetOut(console); }

	public string Log { get { return log.ToString(); } }

	public void Do(params string[] lines)
	{
		foreach (string line in lines) Host.Command(line);
	}

	public static GameObject Ob(string name) { return Engine.Find(name); }
	public static T Get<T>(string name) where T : Component { return Engine.Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Get<UILabel>(name).text; }
	public static string SpriteName(string name) { return Get<UISprite>(name).spriteName; }
	/// <summary>
	/// Reads through the DataManager singleton, the live saved state the scripts change.
	/// </summary>
	public static GameData Data { get { return Prime31.Singleton<DataManager>.Instance.gameData; } }
	public static Game_Script Game { get { return Game_Script.instance; } }
}
