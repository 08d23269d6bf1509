// Stand-in for the Unity engine's Application and PlayerPrefs; the preferences are kept in a file,
// so that a second start finds what the first saved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// Set by Quit: the frame loop ends.
		/// </summary>
		public static bool Acabat;

		public static void Quit()
		{
			Acabat = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		static string fitxer = "playerprefs.json";
		static Dictionary<string, string> valors;

		/// <summary>
		/// The file that keeps the preferences.
		/// </summary>
		public static string Fitxer
		{
			get { return fitxer; }
			set
			{
				fitxer = value;
				valors = null;
			}
		}

		static Dictionary<string, string> Valors
		{
			get
			{
				if (valors == null)
				{
					valors = File.Exists(fitxer) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(fitxer)) : new Dictionary<string, string>();
				}
				return valors;
			}
		}

		static void Desar(string key, string value)
		{
			if (value == null)
			{
				Valors.Remove(key);
			}
			else
			{
				Valors[key] = value;
			}
			File.WriteAllText(fitxer, JsonSerializer.Serialize(Valors));
		}

		public static bool HasKey(string key)
		{
			return Valors.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return Valors.TryGetValue(key, out string valor) && int.TryParse(valor, out int n) ? n : 0;
		}

		public static string GetString(string key)
		{
			return Valors.TryGetValue(key, out string valor) ? valor : string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			Desar(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Desar(key, value ?? string.Empty);
		}

		public static void DeleteKey(string key)
		{
			Desar(key, null);
		}
	}
}
