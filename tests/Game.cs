using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the scenes that example/ builds, and acts as the player would: keys, clicks and frames.
public abstract class Game : IDisposable
{
	protected readonly StringWriter printed = new StringWriter();

	protected Game()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.Release("space");
		Engine.errors.Clear();
		Console.SetOut(printed);
	}

	public void Dispose() => Assert.Empty(Engine.errors);

	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frames(1);
	}

	protected static GameObject Find(string name) => Engine.Find(name);
	protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();
	protected static GameManager Gm => GameManager._GameManager;
	protected static Vector3 At(string name) => Find(name).transform.position;

	protected static void Click(string command) => Assert.StartsWith("clicked", Program.Run("click " + command));

	// Frames until the condition holds; fails past the limit.
	protected static void RunUntil(Func<bool> done, int limit = 600)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < limit, "the condition did not come about");
			Engine.Frame();
		}
	}

	// Puts the player there, with the camera at its usual offset.
	protected static void Teleport(float x, float y)
	{
		Find("Player").transform.position = new Vector3(x, y);
		Find("Main Camera").transform.position = new Vector3(x + 3.56f, 0);
	}
}
