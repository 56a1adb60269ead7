// 代替 Unity 引擎的 AndroidJavaObject（没有引擎，按游戏代码的调用写成）。这里没有 Java 虚拟机，调用什么也不做。
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
        }
    }
}
