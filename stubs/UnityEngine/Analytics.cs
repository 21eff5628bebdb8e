// A plain stand-in for Unity's analytics and remote-config services: events print a line, and the
// remote settings are read from RemoteSettings.txt (key=value lines) in the working directory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) => Console.WriteLine("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
	}
}

namespace UnityEngine {
	public static class RemoteSettings {
		const string file = "RemoteSettings.txt";
		static Dictionary<string, string> values;
		static Dictionary<string, string> Values => values ??= KeyValueFile.Read(file);

		public static event Action<bool, bool, int> Completed;

		public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static string[] GetKeys() => Values.Keys.ToArray();

		/// <summary>
		/// Fetches the settings again and raises Completed.
		/// </summary>
		public static void ForceUpdate()
		{
			Dictionary<string, string> old = Values;
			values = KeyValueFile.Read(file);
			Completed?.Invoke(true, !old.OrderBy(p => p.Key).SequenceEqual(values.OrderBy(p => p.Key)), 200);
		}
	}
}
