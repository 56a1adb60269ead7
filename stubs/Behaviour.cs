// 代替 Unity 引擎的 Behaviour（没有引擎，按游戏代码的调用写成）。
namespace UnityEngine
{
    /// <summary>
    /// 可开关的组件
    /// </summary>
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }
}
