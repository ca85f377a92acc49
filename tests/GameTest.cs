using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one process-wide player, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through example/'s host, from a first start (no saved progress), and fails a
/// test whose scripts threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected Host host;

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		Assert.DoesNotContain(Engine.Log, line => line.StartsWith("Exception"));
	}

	protected void Start(params string[] args)
	{
		host = new Host(args);
	}

	/// <summary>The mobile build, past the preloader to the main menu.</summary>
	protected void Menu()
	{
		Start();
		Host.Wait(0.3f);
	}

	/// <summary>A round of the level, the difficulty picked on the first tap.</summary>
	protected void Round(int level = 1, string difficulty = "Medium")
	{
		if (level > 1) PlayerPrefs.SetInt("CurrentLevelGui", level);
		Menu();
		Do("click P_MainMenu StartGame");
		Do("level " + level);
		Do("click P_Difficulty " + difficulty);
	}

	protected string Do(string command)
	{
		return host.Do(command);
	}

	protected static List<string> Shown
	{
		get { return Host.Shown().Where(p => p != "Speaker").ToList(); }
	}

	protected static T At<T>(string path)
	{
		return GameObject.Find("MainMenu/Camera/" + path).GetComponent<T>();
	}

	protected static string Label(string path)
	{
		return At<UILabel>(path).text;
	}

	protected static int Count(string logLine)
	{
		return Engine.Log.Count(l => l == logLine);
	}
}
