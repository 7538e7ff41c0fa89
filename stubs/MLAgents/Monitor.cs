// Replacement for ML-Agents' Monitor (its C# package is not to be had here): writes each logged value to standard
// output as "key: value", in place of the overlay that Unity would draw.
using System;

namespace MLAgents
{
	public static class Monitor
	{
		private static bool s_IsActive;

		public static void SetActive(bool active)
		{
			s_IsActive = active;
		}

		public static void Log(string key, string value)
		{
			if (s_IsActive)
			{
				Console.WriteLine(key + ": " + value);
			}
		}
	}
}
