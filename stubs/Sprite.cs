// 代替 Unity 引擎的 Sprite（没有引擎，按游戏代码的调用写成）。美术资源不在，只是空白占位。
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
