// Stand-in for the Mad Level Manager plug-in: not its code, a small working replacement with the
// members the game calls. The level configuration is levels.txt beside the build, one scene a line
// in play order: name;type;group. The profile is kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace MadLevelManager {
	public static class MadLevel {
		public enum Type { Other, Level, Extra }

		struct Entry { public string name, group; public Type type; }

		static readonly Entry[] levels = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "levels.txt"))
			.Where(l => l.Trim() != "").Select(l => l.Split(';'))
			.Select(p => new Entry { name = p[0], type = Enum.Parse<Type>(p[1]), group = p[2] }).ToArray();

		public static string currentLevelName { get; private set; }

		public static string[] GetAllLevelNames(Type type, string group) {
			return levels.Where(e => e.type == type && e.group == group).Select(e => e.name).ToArray();
		}

		// The next level of that type after the current one, within the current level's group.
		static string Next(Type type) {
			int i = Array.FindIndex(levels, e => e.name == currentLevelName);
			return i < 0 ? null : levels.Skip(i + 1).Where(e => e.type == type && e.group == levels[i].group).Select(e => e.name).FirstOrDefault();
		}

		public static bool HasNext(Type type) { return Next(type) != null; }
		public static void LoadNext(Type type) { LoadLevelByName(Next(type)); }
		public static void ReloadCurrent() { LoadLevelByName(currentLevelName); }

		public static void LoadLevelByName(string levelName) {
			currentLevelName = levelName;
			SceneManager.LoadScene(levelName);
		}
	}

	public static class MadLevelProfile {
		static readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

		public static void SetLevelBoolean(string level, string property, bool value) { values[level + "/" + property] = value; }
		public static bool GetLevelBoolean(string level, string property) { return values.TryGetValue(level + "/" + property, out bool v) && v; }
		public static void SetCompleted(string level, bool completed) { SetLevelBoolean(level, "completed", completed); }
		public static bool IsCompleted(string level, bool defaultValue) {
			return values.TryGetValue(level + "/completed", out bool v) ? v : defaultValue;
		}
		/// <summary>Clears the whole profile.</summary>
		public static void Reset() { values.Clear(); }
	}
}
