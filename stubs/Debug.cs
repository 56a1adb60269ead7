// 代替 Unity 引擎的 Debug（没有引擎，按游戏代码的调用写成）。日志写到标准错误，屏幕输出保持干净。
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
