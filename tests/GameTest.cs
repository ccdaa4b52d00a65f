using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and loads its scene through the example's commands.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Scenes.Register();
	}

	/// <summary>
	/// Plays the commands and gives all that the run printed; no script may throw on the way.
	/// </summary>
	protected string Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Run(command);
		}
		string printed = output.ToString();
		Assert.DoesNotContain("Exception", printed);
		return printed;
	}

	/// <summary>
	/// Loads GamePlay as the pickers leave it: mode, vehicle and level stored.
	/// </summary>
	protected void Level(int mode, int level, int vehicle = 0)
	{
		PlayerPrefs.SetInt("mode", mode);
		PlayerPrefs.SetInt("SelectedCArs", vehicle);
		PlayerPrefs.SetInt("Level", level);
		Run("load GamePlay");
	}

	protected static GameObject Find(string name) => Host.Named(name);

	protected static T Get<T>(string name) => Host.Named(name).GetComponent<T>();

	protected static bool Shown(string name) => Host.Named(name).activeInHierarchy;

	protected static string TextOf(string name) => Get<Text>(name).text;

	protected static string Scene => SceneManager.GetActiveScene().name;
}
