// 代替 Unity 引擎的 Resources（没有引擎，按游戏代码的调用写成）。
using System;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// 美术资源不在：返回一张空白 Sprite
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Sprite sprite = new Sprite();
            sprite.name = path;
            return sprite;
        }
    }
}
