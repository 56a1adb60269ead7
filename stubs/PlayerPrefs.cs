// 代替 Unity 引擎的 PlayerPrefs（没有引擎，按游戏代码的调用写成）。数值存在存档目录的 playerprefs.txt，每行 key=value。
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue)
        {
            Dictionary<string, int> values = Read();
            int value;
            if (values.TryGetValue(key, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Every call reads the file, and SetInt rewrites it at once, whereas Unity keeps
            // values in memory and writes them on Save or quit.
            Dictionary<string, int> values = Read();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(string.Format("{0}={1}", pair.Key, pair.Value));
            }
            File.WriteAllLines(FilePath(), lines.ToArray());
        }

        private static string FilePath()
        {
            return Path.Combine(Application.persistentDataPath, "playerprefs.txt");
        }

        private static Dictionary<string, int> Read()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            string path = FilePath();
            if (!File.Exists(path))
            {
                return values;
            }
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                int pos = lines[i].LastIndexOf('=');
                int value;
                if (pos > 0 && int.TryParse(lines[i].Substring(pos + 1), out value))
                {
                    values[lines[i].Substring(0, pos)] = value;
                }
            }
            return values;
        }
    }
}
