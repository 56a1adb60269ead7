// 代替 Unity 引擎的主循环（没有引擎，按游戏代码的调用写成）：示例和测试一帧一帧地推动它。
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        private static bool quit;

        /// <summary>
        /// Application.Quit() 之后为 true
        /// </summary>
        public static bool IsQuit
        {
            get { return quit; }
            internal set { quit = value; }
        }

        internal static void Register(MonoBehaviour mb)
        {
            behaviours.Add(mb);
        }

        /// <summary>
        /// 一帧：Awake、Start、Update 三轮（按创建顺序，只管激活的物体），然后推进 DOTween 序列
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;

            // 本轮里新建的也在本轮处理
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour mb = behaviours[i];
                if (!mb.awoken && mb.gameObject.activeInHierarchy)
                {
                    mb.awoken = true;
                    // Awake waits for the next Frame here, whereas Unity calls it as soon as the
                    // component is added to an active object.
                    SendMessage(mb, "Awake");
                }
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour mb = behaviours[i];
                if (mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    SendMessage(mb, "Start");
                }
            }
            MonoBehaviour[] snapshot = behaviours.ToArray();
            for (int i = 0; i < snapshot.Length; i++)
            {
                MonoBehaviour mb = snapshot[i];
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    SendMessage(mb, "Update");
                }
            }

            DG.Tweening.DOTween.Step(deltaTime);
        }

        /// <summary>
        /// 忘掉所有物体、脚本、运行中的序列和退出标记（测试每次重建场景）
        /// </summary>
        public static void Clear()
        {
            behaviours.Clear();
            quit = false;
            Time.deltaTime = 0;
            DG.Tweening.DOTween.Clear();
            UnityEngine.EventSystems.EventSystem.Reset();
        }

        private static void SendMessage(MonoBehaviour mb, string methodName)
        {
            MethodInfo method = FindMessage(mb.GetType(), methodName);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a message and keeps going. Here the exception
                // leaves Frame with its own stack trace and skips the rest of that frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static MethodInfo FindMessage(Type type, string methodName)
        {
            string key = type.FullName + ":" + methodName;
            MethodInfo method;
            if (messages.TryGetValue(key, out method))
            {
                return method;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    break;
                }
            }
            messages[key] = method;
            return method;
        }
    }
}
