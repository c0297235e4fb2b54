// Stand-in for the Unity engine's services (UnityEngine.Time, Screen, Application, PlayerPrefs, Debug,
// Resources, WWW, WaitForSeconds): only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's length in seconds before timeScale.</summary>
        public static float deltaTime = 1f / 60;
        public static float time;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(Path.GetTempPath(), "basketball-data");

        public static string loadedLevelName = "MainMenuScene";
        public static int targetFrameRate;
        /// <summary>Every URL the game asked to open, in order; nothing is opened.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        /// <summary>
        /// Where PlayerPrefs and saved files live; the host may point it at another folder.
        /// </summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; PlayerPrefs.Reload(); }
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach (GameObject g in Host.scene.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList())
                Host.DestroyNow(g);
        }

        public static void LoadLevelAsync(string name) { LoadLevel(name); }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    /// <summary>
    /// Kept in memory and written to PlayerPrefs.json under persistentDataPath by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                return values;
            }
        }

        internal static void Reload() { values = null; }

        private static string Get(string key, char type)
        {
            return Values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            string v = Get(key, 'f');
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = "i" + value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Values[key] = "s" + value; }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    /// <summary>
    /// Writes to standard error, as the player's log file would hold it.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// A file under the Resources folder loads as a Texture2D; any other path is a prefab, which
        /// is an engine asset and loads as a blank GameObject named after the path's last part.
        /// </summary>
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string name = Path.GetFileName(path);
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (Directory.Exists(folder) && Directory.GetFiles(folder, name + ".*").Length > 0)
            {
                asset = new Texture2D { name = name };
            }
            else
            {
                GameObject prefab = new GameObject(name);
                Host.scene.Remove(prefab);
                asset = prefab;
            }
            loaded[path] = asset;
            return asset;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Fetches http, https and file URLs for real, in the background.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task<(string text, string error)> request;

        public WWW(string url)
        {
            request = Task.Run(() => Fetch(url));
        }

        private static async Task<(string, string)> Fetch(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile) return (File.ReadAllText(uri.LocalPath), null);
                using (HttpResponseMessage response = await client.GetAsync(uri))
                {
                    string body = await response.Content.ReadAsStringAsync();
                    return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                return ("", e.Message);
            }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return isDone ? request.Result.text : ""; } }
        public string error { get { return isDone ? request.Result.error : null; } }
    }
}
