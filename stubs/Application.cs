// 代替 Unity 引擎的 Application（没有引擎，按游戏代码的调用写成）。
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// 存档目录：环境变量 PERSISTENT_DATA_PATH，没有则为当前目录下的 data；每次都重新读取，缺了就建
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                // Unity uses a fixed per-platform folder; this stub reads an environment variable
                // and creates the folder.
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Directory.GetCurrentDirectory(), "data");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// 没有浏览器：打印地址
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            PlayerLoop.IsQuit = true;
        }
    }
}
