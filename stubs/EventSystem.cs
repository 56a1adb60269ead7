// 代替 Unity 引擎的 EventSystem（没有引擎，按游戏代码的调用写成）。点击按钮的一方先设好选中的物体。
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private static EventSystem instance;
        private GameObject selected;

        /// <summary>
        /// 第一次用到时建一个
        /// </summary>
        public static EventSystem current
        {
            get
            {
                // Unity returns null here when the scene has no EventSystem; this stub creates
                // one.
                if (instance == null)
                {
                    instance = new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return instance;
            }
        }

        public GameObject currentSelectedGameObject
        {
            get { return selected; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            this.selected = selected;
        }

        internal static void Reset()
        {
            instance = null;
        }
    }
}
