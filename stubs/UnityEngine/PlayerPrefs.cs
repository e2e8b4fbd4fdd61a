// Stand-in for the Unity engine, not Unity itself: PlayerPrefs kept as "key=value" lines in a file
// in the user's local data folder, outside the repository, so the next run reads what the last
// one wrote.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "UnityEngineStandIn", "PlayerPrefs.txt");
        static Dictionary<string, int> listValue;

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Load().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Load()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in listValue)
                lines.Add(pair.Key + "=" + pair.Value);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }

        static Dictionary<string, int> Load()
        {
            if (listValue != null)
                return listValue;
            listValue = new Dictionary<string, int>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('=');
                    int value;
                    if (parts.Length == 2 && int.TryParse(parts[1], out value))
                        listValue[parts[0]] = value;
                }
            }
            return listValue;
        }
    }
}
