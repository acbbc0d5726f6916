using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace App
{
	// The small steps RandomText is written with: a random source, its character map, and the
	// joins of its text.
	internal static class InstanceHolder063
	{
		public static Random Create() => new Random();
	}

	internal static class InstanceHolder080
	{
		public static Dictionary<int, char> Create() => new Dictionary<int, char>();
	}

	internal static class Holder74
	{
		public static void Invoke(Dictionary<int, char> map, int key, char character) => map.Add(key, character);
	}

	internal static class Marker16
	{
		public static int Invoke(Random random, int min, int max) => random.Next(min, max);
	}

	internal static class InstanceHolder056
	{
		public static double Invoke(Random random) => random.NextDouble();
	}

	internal static class Holder81
	{
		public static int Invoke(Dictionary<int, char> map) => map.Count;
	}

	internal static class Holder37
	{
		public static char Invoke(Dictionary<int, char> map, int key) => map[key];
	}

	internal static class InstanceHolder095
	{
		public static string Create(string first, string second) => first + second;
	}

	internal static class Sentinel09
	{
		public static string Create(ref char character) => character.ToString();
	}

	internal static class Sentinel01
	{
		public static Color Create() => default;
	}
}
