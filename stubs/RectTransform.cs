// 代替 Unity 引擎的 RectTransform（没有引擎，按游戏代码的调用写成）。
namespace UnityEngine
{
    /// <summary>
    /// 界面物体的位置和大小（没有布局计算，只存取数值）
    /// </summary>
    public class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        private Vector2 position;
        private Vector2 size;

        public Vector2 anchoredPosition
        {
            get { return position; }
            set { position = value; }
        }

        public Vector2 sizeDelta
        {
            get { return size; }
            set { size = value; }
        }

        public Rect rect
        {
            // The origin is always zero and the size is sizeDelta; Unity derives rect from anchors
            // and pivot.
            get { return new Rect(0, 0, size.x, size.y); }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float s)
        {
            if (axis == Axis.Horizontal)
            {
                size = new Vector2(s, size.y);
            }
            else
            {
                size = new Vector2(size.x, s);
            }
        }
    }
}
