// 代替 Unity 引擎的 Component（没有引擎，按游戏代码的调用写成）。
namespace UnityEngine
{
    /// <summary>
    /// 挂在物体上的组件
    /// </summary>
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }
    }
}
