// Stand-in for the Unity engine's PlayerPrefs, Resources and audio: prefs are kept in a file beside
// the program, resources are files under Assets/Resources in its folder, and the sound device writes
// what it plays to the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly string _path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        private static Dictionary<string, int> _values;

        private static Dictionary<string, int> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, int>();
                    if (File.Exists(_path))
                    {
                        foreach (string line in File.ReadAllLines(_path))
                        {
                            string[] parts = line.Split('=');
                            _values[parts[0]] = int.Parse(parts[1]);
                        }
                    }
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(_path, lines);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(_path);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The asset at Assets/Resources/path, whatever its extension, or null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
            string assetName = Path.GetFileName(path);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, assetName + ".*").Length == 0)
            {
                return null;
            }
            var asset = new T();
            asset.name = assetName;
            return asset;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("Sound: " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShotClip)
        {
            Console.WriteLine("Sound: " + oneShotClip.name + " (over what plays)");
        }

        /// <summary>
        /// Stop does nothing here, whereas Unity's stops the clip the source is playing.
        /// </summary>
        public void Stop()
        {
        }
    }
}
