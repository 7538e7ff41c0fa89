// Stand-in for Unity's Time, Input, Mathf and Random (the Unity engine is not to be had here): only what is called.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
	}

	// Unity's key codes for the keys that are read.
	public enum KeyCode
	{
		None = 0,
		A = 97,
		D = 100,
		S = 115,
		W = 119
	}

	public static class Input
	{
		// The key held during the coming fixed steps; the host (the example) sets it, as a keyboard would.
		public static KeyCode heldKey;

		public static bool GetKey(KeyCode key)
		{
			return key != KeyCode.None && key == heldKey;
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// A whole number from min up to max, max excluded.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
}
