// 代替 Unity 引擎的 Time（没有引擎，按游戏代码的调用写成）。
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// 这一帧的时长，由 PlayerLoop.Frame 设置
        /// </summary>
        public static float deltaTime;
    }
}
