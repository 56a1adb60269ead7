// 代替 Unity 引擎的 UnityEvent 和 UnityAction（没有引擎，按游戏代码的调用写成）。
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// 监听列表；Instantiate 克隆时拷一份（目标在被克隆物体里的改指克隆）
    /// </summary>
    public abstract class UnityEventBase
    {
        internal abstract void CopyListenersFrom(UnityEventBase other, Dictionary<Object, Object> map);
    }

    public class UnityEvent : UnityEventBase
    {
        private List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            calls.RemoveAll(delegate (UnityAction c) { return c == call; });
        }

        public void RemoveAllListeners()
        {
            calls.Clear();
        }

        public void Invoke()
        {
            UnityAction[] snapshot = calls.ToArray();
            for (int i = 0; i < snapshot.Length; i++)
            {
                snapshot[i]();
            }
        }

        /// <summary>
        /// This stub copies runtime listeners added with AddListener into the clone, passing each
        /// through Object.MapDelegate; Unity's Instantiate copies only persistent, serialized
        /// listeners and leaves runtime ones behind.
        /// </summary>
        internal override void CopyListenersFrom(UnityEventBase other, Dictionary<Object, Object> map)
        {
            List<UnityAction> src = ((UnityEvent)other).calls;
            for (int i = 0; i < src.Count; i++)
            {
                calls.Add((UnityAction)Object.MapDelegate(src[i], map));
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            UnityAction<T0>[] snapshot = calls.ToArray();
            for (int i = 0; i < snapshot.Length; i++)
            {
                snapshot[i](arg0);
            }
        }

        internal override void CopyListenersFrom(UnityEventBase other, Dictionary<Object, Object> map)
        {
            List<UnityAction<T0>> src = ((UnityEvent<T0>)other).calls;
            for (int i = 0; i < src.Count; i++)
            {
                calls.Add((UnityAction<T0>)Object.MapDelegate(src[i], map));
            }
        }
    }
}
