// Stand-in of Unity's PlayerPrefs, kept as key<TAB>type<TAB>value lines in PlayerPrefs.txt in the working folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, (string type, string value)> data;

		static Dictionary<string, (string type, string value)> Data {
			get {
				if (data != null) return data;
				data = new Dictionary<string, (string, string)> ();
				if (File.Exists (FileName)) {
					foreach (string line in File.ReadAllLines (FileName)) {
						string[] p = line.Split ('\t');
						if (p.Length == 3) data [Unescape (p [0])] = (p [1], Unescape (p [2]));
					}
				}
				return data;
			}
		}

		static void Set (string key, string type, string value)
		{
			Data [key] = (type, value);
			// Each set rewrites the whole file at once in this stub, unlike Unity, which keeps
			// changes in memory until Save is called or the application quits.
			Save ();
		}
		static string Get (string key, string type) => Data.TryGetValue (key, out (string type, string value) v) && v.type == type ? v.value : null;

		public static void SetInt (string key, int value) => Set (key, "int", value.ToString (CultureInfo.InvariantCulture));
		public static int GetInt (string key, int defaultValue = 0) { string v = Get (key, "int"); return v == null ? defaultValue : int.Parse (v, CultureInfo.InvariantCulture); }
		public static void DeleteAll ()
		{
			Data.Clear ();
			// Here the emptied store is also written to disk at once.
			Save ();
		}
		public static void Save ()
		{
			StringBuilder sb = new StringBuilder ();
			foreach (KeyValuePair<string, (string type, string value)> kv in Data) sb.Append (Escape (kv.Key)).Append ('\t').Append (kv.Value.type).Append ('\t').Append (Escape (kv.Value.value)).Append ('\n');
			File.WriteAllText (FileName, sb.ToString ());
		}

		static string Escape (string s) => s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r");
		static string Unescape (string s)
		{
			StringBuilder sb = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				char c = s [i];
				if (c == '\\' && i + 1 < s.Length) {
					c = s [++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append (c);
			}
			return sb.ToString ();
		}
	}
}
