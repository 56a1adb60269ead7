// 代替 Unity 引擎的 Transform（没有引擎，按游戏代码的调用写成）。
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// 物体的层级：父节点和按兄弟顺序排列的子节点
    /// </summary>
    public class Transform : Component
    {
        private Transform parentNode;
        private List<Transform> children = new List<Transform>();
        private Vector3 scale = new Vector3(1, 1, 1);

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Transform parent
        {
            get { return parentNode; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetAsLastSibling()
        {
            if (parentNode != null)
            {
                parentNode.children.Remove(this);
                parentNode.children.Add(this);
            }
        }

        public void SetParent(Transform p)
        {
            if (p == parentNode)
            {
                return;
            }
            if (parentNode != null)
            {
                parentNode.children.Remove(this);
            }
            parentNode = p;
            if (p != null)
            {
                p.children.Add(this);
            }
        }

        /// <summary>
        /// 按名字找子节点，路径可用 '/' 分级；场景里本该有的节点缺了就建一个
        /// </summary>
        public Transform Find(string n)
        {
            Transform cur = this;
            string[] names = n.Split('/');
            for (int i = 0; i < names.Length; i++)
            {
                Transform found = null;
                for (int j = 0; j < cur.children.Count; j++)
                {
                    if (cur.children[j].name == names[i])
                    {
                        found = cur.children[j];
                        break;
                    }
                }
                if (found == null)
                {
                    // Unity's Find returns null when a name is missing; this stub creates the
                    // node.
                    found = new GameObject(names[i]).transform;
                    found.SetParent(cur);
                }
                cur = found;
            }
            return cur;
        }
    }
}
