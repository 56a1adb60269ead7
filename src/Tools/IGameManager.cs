// 数据管理接口
public interface IGameManager
{
    /// <summary>
    /// Resets to new-game state; GameEventManager clears and reseeds its events here.
    /// </summary>
    void InitInfo();
}
