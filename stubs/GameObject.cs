// 代替 Unity 引擎的 GameObject（没有引擎，按游戏代码的调用写成）。
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// 场景里的物体：一个 RectTransform 加若干组件
    /// </summary>
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        private RectTransform rectTransform;

        internal bool isActive;

        public GameObject(string name)
        {
            this.name = name;
            isActive = true;
            // Every object starts with a RectTransform here, whereas a new GameObject in Unity
            // starts with a plain Transform.
            rectTransform = (RectTransform)AddComponentRaw(typeof(RectTransform));
        }

        public Transform transform
        {
            get { return rectTransform; }
        }

        public bool activeSelf
        {
            get { return isActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!isActive)
                {
                    return false;
                }
                Transform parent = rectTransform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // This only sets the flag. Unity runs OnEnable or OnDisable at once, while here Awake
            // and Start wait for the next PlayerLoop.Frame.
            isActive = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// 先补上 [RequireComponent] 要求的组件，再加这个组件
        /// </summary>
        public Component AddComponent(Type type)
        {
            object[] attrs = type.GetCustomAttributes(typeof(RequireComponent), true);
            for (int i = 0; i < attrs.Length; i++)
            {
                // Only the first required type is read, whereas Unity also honours the second and
                // third types of RequireComponent.
                Type need = ((RequireComponent)attrs[i]).m_Type0;
                if (need != null && GetComponent(need) == null)
                {
                    AddComponent(need);
                }
            }
            return AddComponentRaw(type);
        }

        internal Component AddComponentRaw(Type type)
        {
            Component comp = (Component)Activator.CreateInstance(type, true);
            comp.gameObject = this;
            components.Add(comp);
            MonoBehaviour mb = comp as MonoBehaviour;
            if (mb != null)
            {
                PlayerLoop.Register(mb);
            }
            return comp;
        }

        /// <summary>
        /// 引擎自带的控件缺了就补上（场景里本该有），游戏自己的类缺了返回 null
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            Component comp = GetComponent(typeof(T));
            if (comp == null && IsWidget(typeof(T)))
            {
                comp = AddComponent(typeof(T));
            }
            return (T)comp;
        }

        public Component GetComponent(Type type)
        {
            for (int i = 0; i < components.Count; i++)
            {
                if (type.IsInstanceOfType(components[i]))
                {
                    return components[i];
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is T)
                {
                    list.Add((T)components[i]);
                }
            }
            return list.ToArray();
        }

        private static bool IsWidget(Type type)
        {
            return type == typeof(UnityEngine.UI.Text) || type == typeof(UnityEngine.UI.Button)
                || type == typeof(UnityEngine.UI.Image) || type == typeof(UnityEngine.UI.InputField)
                || type == typeof(UnityEngine.UI.Toggle) || type == typeof(UnityEngine.UI.ScrollRect)
                || type == typeof(RectTransform);
        }
    }
}
