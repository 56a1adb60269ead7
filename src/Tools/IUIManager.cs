// 界面接口
public interface IUIManager
{
    /// <summary>
    /// SetUI and TipsUI cache their child components here and end hidden.
    /// </summary>
    void Init();
    void Show();
    void Hide();
}
