/*
 * Static helpers: formatting a fraction of a day as a clock time, and logging warnings only when
 * DEBUG is set.
 */
using UnityEngine;

namespace GalvaNix.EnchantedForest
{
	public class Utils
	{
		public static bool DEBUG = false;

		public static string TimeInHours(float time)
		{
			var dt = new System.DateTime();
			int secondsPerDay = 24*60*60;
			// For example, 0.5 becomes 43200 seconds, which is noon.
			dt = dt.AddSeconds((int)(secondsPerDay*time));
			return dt.ToShortTimeString();
		}

		public static void LogWarning(string message)
		{
			if(DEBUG)
			{
				Debug.LogWarning(message);
			}
		}
	}
}
