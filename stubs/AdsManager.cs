// 代替广告网络的 SDK（不在这里，按游戏代码的调用写成）：每个激励视频都算看完。
/// <summary>
/// 广告播放的结果
/// </summary>
public enum AdsState
{
    AdsState_none,
    AdsState_playOk
}

public delegate void PalyAdsDelegate(PalyAdsInfo info);

/// <summary>
/// 一次广告播放：回调和结果
/// </summary>
public class PalyAdsInfo
{
    public PalyAdsDelegate palyAdsCallBack;
    public AdsState asdState;
}

public class AdsManager
{
    private static AdsManager instance;

    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsManager();
            }
            return instance;
        }
    }

    public void Ready()
    {
    }

    /// <summary>
    /// 广告算作看完：设为 AdsState_playOk 并回调
    /// </summary>
    public void PlayAds(PalyAdsInfo info)
    {
        info.asdState = AdsState.AdsState_playOk;
        info.palyAdsCallBack(info);
    }
}
