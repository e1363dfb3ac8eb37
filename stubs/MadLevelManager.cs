// Stand-in for the Mad Level Manager plug-in: the chosen level's arguments and name, and the profile
// that keeps the completed levels for the level select.
using System.Collections.Generic;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string arguments = "", currentLevelName = "";
	}

	public static class MadLevelProfile
	{
		static readonly HashSet<string> completed = new HashSet<string>();

		public static void SetCompleted(string levelName, bool isCompleted)
		{
			if (isCompleted) completed.Add(levelName); else completed.Remove(levelName);
		}

		public static bool IsCompleted(string levelName)
		{
			return completed.Contains(levelName);
		}
	}
}
