// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): defaults set by the code; a fetch
// reads keys and values from a JSON file standing in for the server (stubs/Firebase/remote-config.json,
// or the file the environment variable GAME_REMOTE_CONFIG names); activation makes them current; an
// absent key keeps its default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public struct ConfigValue
    {
        private readonly string value;
        internal ConfigValue(string value) { this.value = value ?? ""; }
        public string StringValue { get { return value; } }
        public bool BooleanValue { get { return value == "true" || value == "1"; } }
        public long LongValue { get { double d; return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (long)d : 0L; } }
        public double DoubleValue { get { double d; return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0; } }
    }

    public class FirebaseRemoteConfig
    {
        public static FirebaseRemoteConfig DefaultInstance { get; } = new FirebaseRemoteConfig();
        private readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        private Dictionary<string, string> fetched = new Dictionary<string, string>();
        private Dictionary<string, string> active = new Dictionary<string, string>();

        public static string ServerFile
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_REMOTE_CONFIG");
                if (!string.IsNullOrEmpty(path)) return path;
                for (string dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
                {
                    string candidate = Path.Combine(dir, "stubs", "Firebase", "remote-config.json");
                    if (File.Exists(candidate)) return candidate;
                }
                return null;
            }
        }

        public Task SetDefaultsAsync(IDictionary<string, object> values)
        {
            foreach (KeyValuePair<string, object> kv in values) defaults[kv.Key] = Text(kv.Value);
            return Task.CompletedTask;
        }

        public Task FetchAsync(TimeSpan cacheExpiration)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            string file = ServerFile;
            if (file != null && File.Exists(file))
                foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
                    values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
            fetched = values;
            return Task.CompletedTask;
        }

        public Task<bool> ActivateAsync()
        {
            bool changed = fetched.Count > 0;
            active = fetched;
            return Task.FromResult(changed);
        }

        public ConfigValue GetValue(string key)
        {
            string v;
            if (key != null && (active.TryGetValue(key, out v) || defaults.TryGetValue(key, out v))) return new ConfigValue(v);
            return new ConfigValue("");
        }

        private static string Text(object value)
        {
            if (value is bool b) return b ? "true" : "false";
            if (value is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
            return value?.ToString() ?? "";
        }
    }
}
