// 代替 Unity 引擎的 SerializeField 和 RequireComponent 特性（没有引擎，按游戏代码的调用写成）。
using System;

namespace UnityEngine
{
    /// <summary>
    /// 私有字段也由场景赋值
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>
    /// AddComponent 时先补上所需的组件
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
