// 代替 Unity 引擎的 MonoBehaviour（没有引擎，按游戏代码的调用写成）。
namespace UnityEngine
{
    /// <summary>
    /// 游戏脚本的基类；Awake、Start、Update 由 PlayerLoop 调用
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }
}
