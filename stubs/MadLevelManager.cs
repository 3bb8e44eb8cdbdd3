// Replacement for the MadLevelManager plugin, which no registry serves: the level configuration read
// from levels.txt beside the game, loading levels by name or in group order, extension scenes, and
// the profile's completed levels, kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace MadLevelManager {

	public class MadLevelConfiguration {

		public class Group {
			public int id;
			public string name;
		}

		public class Level {
			public string name, sceneName, arguments;
			public MadLevel.Type type;
			public int groupId, order;
			public string[] extensions;
		}

		public List<Level> levels = new List<Level>();
		public List<Group> groups = new List<Group>();

		// One level a line, in order: name, type, scene, arguments, group, then extension scenes joined by ','.
		public static MadLevelConfiguration Load (string path) {
			MadLevelConfiguration config = new MadLevelConfiguration();
			foreach (string line in File.ReadAllLines(path).Where(l => l.Trim() != "" && !l.StartsWith("#"))) {
				string[] fields = line.Split('\t');
				Group group = config.FindGroupByName(fields[4]);
				if (group == null) {
					group = new Group { id = config.groups.Count, name = fields[4] };
					config.groups.Add(group);
				}
				config.levels.Add(new Level { name = fields[0], type = Enum.Parse<MadLevel.Type>(fields[1]), sceneName = fields[2], arguments = fields[3],
					groupId = group.id, order = config.levels.Count, extensions = fields.Length > 5 ? fields[5].Split(',') : new string[0] });
			}
			return config;
		}

		public Level FindLevelByName (string levelName) { return levels.FirstOrDefault(level => level.name == levelName); }
		public Group FindGroupByName (string groupName) { return groups.FirstOrDefault(group => group.name == groupName); }
	}

	public static class MadLevel {

		public enum Type { Other, Level, Extra }

		public static MadLevelConfiguration activeConfiguration = MadLevelConfiguration.Load(Path.Combine(AppContext.BaseDirectory, "levels.txt"));
		public static string arguments, currentLevelName, currentGroupName;
		static int extensionStep;

		static MadLevelConfiguration.Level current { get { return activeConfiguration.FindLevelByName(currentLevelName); } }

		public static bool hasExtension { get { return current != null && current.extensions.Length > 0; } }
		public static bool CanContinue () { return hasExtension && extensionStep < current.extensions.Length; }
		public static void Continue () { Application.LoadLevel(current.extensions[extensionStep++]); }

		public static void LoadLevelByName (string levelName) {
			MadLevelConfiguration.Level level = activeConfiguration.FindLevelByName(levelName);
			if (level == null) {
				Debug.LogError("Level not found: " + levelName);
				return;
			}
			currentLevelName = level.name;
			currentGroupName = activeConfiguration.groups[level.groupId].name;
			arguments = level.arguments;
			extensionStep = 0;
			Application.LoadLevel(level.sceneName);
		}

		static MadLevelConfiguration.Level NextInGroup (Type type) {
			return activeConfiguration.levels.FirstOrDefault(level => level.groupId == current.groupId && level.order > current.order && level.type == type);
		}

		public static bool HasNextInGroup (Type type) { return NextInGroup(type) != null; }
		public static void LoadNextInGroup (Type type) { LoadLevelByName(NextInGroup(type).name); }
	}

	public static class MadLevelProfile {
		public static void SetCompleted (string levelName, bool completed) { PlayerPrefs.SetInt(levelName + "_completed", completed ? 1 : 0); }
	}
}
