using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes Unity would load, built in code with the game's own components. Make fills each empty
/// inspector reference with an object of its own, as the scene file would: a GameObject or
/// Transform field gets a board with a TweenPosition (GameObjects start hidden), any other
/// component field an object holding that component. Tweens start stopped, as scenes keep them.
/// </summary>
public static class Scenes {
	public static T Make<T>(string name = null, string tag = "Untagged") where T : Component, new() {
		GameObject go = new GameObject(name ?? typeof(T).Name) { tag = tag };
		T component = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (f.GetValue(component) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
			if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform)) {
				GameObject board = new GameObject(f.Name);
				board.AddComponent<TweenPosition>().enabled = false;
				board.SetActive(f.FieldType == typeof(Transform));
				f.SetValue(component, f.FieldType == typeof(Transform) ? board.transform : board);
			} else if (typeof(Component).IsAssignableFrom(f.FieldType)) {
				MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType);
				object made = add.Invoke(new GameObject(f.Name), null);
				if (made is UITweener tween) tween.enabled = false;
				f.SetValue(component, made);
			}
		}
		return component;
	}

	/// <summary>The start scene: the object kept across scenes with the services, and the loading screen.</summary>
	public static MenuController Start() {
		GameObject kept = new GameObject("MenuController");
		kept.AddComponent<GoogleAnalytics>();
		kept.AddComponent<SoundManager>();
		kept.AddComponent<ServiceManager>();
		kept.AddComponent<LoadMusicSaveData>();
		kept.AddComponent<SIS.IAPManager>();
		kept.AddComponent<SIS.IAPListener>();
		Make<Loading>();
		return kept.AddComponent<MenuController>();
	}

	/// <summary>A level: the bottom trigger with GameManager, the UI, grinches ("bad"), santas ("blue") and Rudolphs ("good").</summary>
	public static GameManager Level(string world, int grinches, int santas, int rudolphs) {
		Make<GameUIManager>("GUIManager", "GUIManager");
		GameManager gameManager = Make<GameManager>("BottomTrigger", "GameManager");
		gameManager.worldName = world;
		gameManager.gameObject.AddComponent<Collider2D>();
		for (int i = 0; i < grinches; i++) Piece("Grinch", "bad");
		for (int i = 0; i < santas; i++) Piece("Santa", "blue").GetComponent<Click>().santaClick = true;
		for (int i = 0; i < rudolphs; i++) Piece("Rudolph", "good");
		return gameManager;
	}

	public static GameObject Piece(string name, string tag) {
		GameObject piece = new GameObject(name) { tag = tag };
		piece.AddComponent<Click>();
		piece.AddComponent<Collider2D>();
		piece.AddComponent<SpriteRenderer>();
		return piece;
	}

	/// <summary>The physics engine's part: the piece falls into the trigger.</summary>
	public static void Fall(GameObject piece, Component trigger) {
		trigger.SendMessage("OnTriggerEnter2D", piece.GetComponent<Collider2D>());
	}
}
