using System;
using System.IO;
using MadLevelManager;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Clears the scene, PlayerPrefs and the level profile before each test and records the log.</summary>
public abstract class GameTest {
	readonly StringWriter log = new StringWriter();
	protected GameManager gm;
	protected GameUIManager ui;

	protected GameTest() {
		Host.Reset();
		MadLevelProfile.Reset();
		Advertisement.hostResult = ShowResult.Finished;
		Console.SetOut(log);
	}

	protected bool Logged(string text) { return log.ToString().Contains(text); }
	protected static string Scene() { return SceneManager.GetActiveScene().name; }
	protected static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	protected static MenuController Menu() { return Scenes.Make<MenuController>(); }
	protected void Fall(GameObject piece) { Scenes.Fall(piece, gm); }

	/// <summary>Loads the level through MadLevel and builds it; steps the first frame unless told not to.</summary>
	protected void Level(int grinches = 3, int santas = 2, int rudolphs = 1, string level = "World2013_Level01", bool step = true) {
		MadLevel.LoadLevelByName(level);
		if (!MenuController.instance) Menu();
		gm = Scenes.Level("World2013", grinches, santas, rudolphs);
		ui = GameObject.FindGameObjectWithTag("GUIManager").GetComponent<GameUIManager>();
		if (step) Host.Step();
	}
}
