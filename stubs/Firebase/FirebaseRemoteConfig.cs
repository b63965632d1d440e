// Stand-in for the Firebase Remote Config server and its client. The server's values are read
// from the JSON file that the setting FIREBASE_REMOTE_CONFIG_FILE (an environment variable) names;
// with no such file the fetch faults, as an unreachable server's would. Values are read from the
// activated fetch, else from the defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public class ConfigSettings
    {
        public bool IsDeveloperMode { get; set; }
    }

    public class ConfigInfo
    {
        public string LastFetchFailureReason { get; internal set; } = string.Empty;
    }

    public class ConfigValue
    {
        internal ConfigValue(string value)
        {
            StringValue = value;
        }

        public string StringValue { get; }

        public double DoubleValue => double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : 0;

        public long LongValue => long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : (long)DoubleValue;

        public bool BooleanValue => StringValue == "1" || StringValue.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    public static class FirebaseRemoteConfig
    {
        public const string ServerFileSetting = "FIREBASE_REMOTE_CONFIG_FILE";

        private static Dictionary<string, string> defaults = new Dictionary<string, string>();
        private static Dictionary<string, string> activated = new Dictionary<string, string>();
        private static Dictionary<string, string> fetched;

        public static ConfigSettings Settings { get; } = new ConfigSettings();

        public static ConfigInfo Info { get; } = new ConfigInfo();

        public static void SetDefaults(IDictionary<string, object> values)
        {
            defaults = values.ToDictionary(pair => pair.Key, pair => Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The cacheExpiration argument is ignored, so every call reads the file again; the real
        /// client serves its cached values while they are younger than that.
        /// </summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            return Task.Run(() =>
            {
                string path = Environment.GetEnvironmentVariable(ServerFileSetting);
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    Info.LastFetchFailureReason = "the server could not be reached";
                    throw new IOException(Info.LastFetchFailureReason);
                }
                using JsonDocument document = JsonDocument.Parse(File.ReadAllText(path));
                fetched = document.RootElement.EnumerateObject().ToDictionary(p => p.Name,
                    p => p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText());
            });
        }

        public static bool ActivateFetched()
        {
            if (fetched == null)
                return false;
            activated = fetched;
            fetched = null;
            return true;
        }

        /// <summary>
        /// configNamespace is ignored here, unlike the real client, which looks the key up within
        /// that namespace.
        /// </summary>
        public static ConfigValue GetValue(string key, string configNamespace)
        {
            return new ConfigValue(activated.TryGetValue(key, out string value) || defaults.TryGetValue(key, out value) ? value : string.Empty);
        }
    }
}
