// 代替穿山甲广告 SDK（ByteDance.Union，不在这里，按游戏代码的调用写成）：只够 Export/ByteDance.Union.cs 编译。
namespace ByteDance.Union
{
    /// <summary>
    /// 不喜欢广告对话框的监听
    /// </summary>
    public interface IDislikeInteractionListener
    {
    }

    /// <summary>
    /// 把监听交给 Java 端的回调对象
    /// </summary>
    public sealed class DislikeInteractionCallback
    {
        private IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            this.listener = listener;
        }
    }
}
