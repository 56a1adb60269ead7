// 代替 Unity 引擎的界面控件 UnityEngine.UI（没有引擎，按游戏代码的调用写成）：Text、Button、Image、InputField、Toggle、ScrollRect、LayoutRebuilder。
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// 文字；没有排版，preferredHeight 按行数乘固定行高
    /// </summary>
    public class Text : Behaviour
    {
        private const float LineHeight = 30;

        private string str = "";
        private Color textColor = new Color(0.196f, 0.196f, 0.196f, 1);

        public string text
        {
            get { return str; }
            set { str = value; }
        }

        public Color color
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public float preferredHeight
        {
            get
            {
                if (string.IsNullOrEmpty(str))
                {
                    return 0;
                }
                // Unity measures with the font and wraps long lines. This stub counts
                // newline-separated lines at 30 units each, so two lines give 60.
                return str.Split('\n').Length * LineHeight;
            }
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent clickEvent = new ButtonClickedEvent();
        private bool canClick = true;

        public ButtonClickedEvent onClick
        {
            get { return clickEvent; }
            set { clickEvent = value; }
        }

        public bool interactable
        {
            get { return canClick; }
            set { canClick = value; }
        }
    }

    public class Image : Behaviour
    {
        private Sprite img;

        public Sprite sprite
        {
            get { return img; }
            set { img = value; }
        }
    }

    public class InputField : Behaviour
    {
        private string str = "";

        public string text
        {
            get { return str; }
            set { str = value; }
        }
    }

    /// <summary>
    /// 开关；isOn 改变时触发 onValueChanged
    /// </summary>
    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool on = true;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                {
                    return;
                }
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    /// <summary>
    /// 滚动区域；content 没设时是物体下名为 Content 的子节点
    /// </summary>
    public class ScrollRect : Behaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private RectTransform contentRect;
        private Vector2 position;
        private ScrollRectEvent valueChanged = new ScrollRectEvent();

        public RectTransform content
        {
            get
            {
                if (contentRect == null)
                {
                    // Unity leaves content null until it is set; this stub finds or creates a
                    // child named Content.
                    contentRect = (RectTransform)transform.Find("Content");
                }
                return contentRect;
            }
            set { contentRect = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return position; }
            set
            {
                position = value;
                // 内容顶端对齐：y为1时在最上面，为0时滚到最下面
                RectTransform view = (RectTransform)transform;
                float range = Mathf.Max(0f, content.rect.height - view.rect.height);
                content.anchoredPosition = new Vector2(content.anchoredPosition.x, (1f - value.y) * range);
                valueChanged.Invoke(value);
            }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }
    }

    /// <summary>
    /// 没有布局引擎：什么也不做
    /// </summary>
    public static class LayoutRebuilder
    {
        /// <summary>
        /// Unity recalculates sizes and positions of the layout at once here.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
