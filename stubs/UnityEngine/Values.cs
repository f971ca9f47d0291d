//Stand-in for the Unity engine's values and services: only the members that ColorTiles, its start and these stand-ins use
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		/// <summary>
		/// Lerp here does not clamp t, unlike Unity, which clamps it to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}
	}

	//Kept in a small file, so that the values survive a restart of the program as they do on a phone
	public static class PlayerPrefs
	{
		private const string m_path = "PlayerPrefs.txt";
		public static int GetInt(string key)
		{
			int value;
			Load().TryGetValue(key, out value);
			return value;
		}
		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(m_path, prefs.Select(pref => pref.Key + "=" + pref.Value));
		}
		static Dictionary<string, int> Load()
		{
			if(!File.Exists(m_path))
				return new Dictionary<string, int>();
			return File.ReadAllLines(m_path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}
	}

	public static class Random
	{
		private static System.Random m_random = new System.Random();
		public static int Range(int min, int max)
		{
			return m_random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum SystemLanguage
	{
		English,
		Japanese
	}

	public static class Application
	{
		//Japanese where the LANG setting begins with ja
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG");
				return lang != null && lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}
		//No browser here: the URL is printed
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
