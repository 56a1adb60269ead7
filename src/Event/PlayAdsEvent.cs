/*
 * Offers money for watching an ad. Update draws a reward from the hotel level and shows an offer
 * box. Accepting starts AdsManager playback with PlayAdsCallBack. The reward, report entry and
 * achievement count are applied only when that callback reports a full play.
 */
using System;
using UnityEngine;

public class PlayAdsEvent : GameEvent
{
    private int money = 0;
    public PlayAdsEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_palyAds;
    }

    public PlayAdsEvent()
        : base()
    {
        EventType = GameEventType.event_palyAds;
    }

    public override bool Update(int day)
    {
        base.Update(day);

        int lvl=Game.GameDataManager.HotelLvl;
        int minMoney = 100000 * lvl;
        int maxMoney = 400000 * lvl;
        // The reward is drawn from minMoney up to, but not including, 80% of maxMoney; at level 2
        // that is 200000..639999.
        money = UnityEngine.Random.Range(minMoney, (int)(maxMoney*0.8f));


        // 对话框的描述用到的
        int[] desIds = { 5, 6, 7, 8, 9, 10, 11, 12 };
        int index = UnityEngine.Random.Range(0, desIds.Length);
        PopBoxInfo info = new PopBoxInfo(String.Empty);
        info.title = string.Empty;
        string desStr = string.Format("{0}\n( {1} ~ {2} )", LgManager.GetEventDes(desIds[index]), LgManager.GetMoneyStr(minMoney), LgManager.GetMoneyStr(maxMoney));
        info.des = desStr;
        info.btnTitle[0] = LgManager.GetLgById(124);
        info.btnTitle[1] = LgManager.GetLgById(116);
        info.isShowMoney = true;
        info.onClickEvent = new PopBoxDelegate(BoxClick);
        Game.Instance.PopBox.Show(info);
        return true;
    }

    protected int BoxClick(int type)
    {
        // 这里是播放看广告执行的路径
        if (type == 0)
        {
            // 播放成功后触发
            PalyAdsInfo info= new PalyAdsInfo();
            info.palyAdsCallBack=new PalyAdsDelegate(PlayAdsCallBack);

            AdsManager.Instance.PlayAds(info);

            // IsDone stays false until the ad callback reports success.
            return 1;
        }
        // 这里执行的是，不看视频后的处理
        IsDone = true;
        return 0;
    }

    // 回调结果返回，确实播放完整个视频了
    void PlayAdsCallBack(PalyAdsInfo info)
    {
        // Any other ad state does nothing, so the event stays unfinished.
        if (info.asdState == AdsState.AdsState_playOk)
        {
            // 这里执行的是选择了看视频并看完视频了，才执行
            string str = string.Format(LgManager.GetLgById(125), LgManager.GetMoneyStr(money));
            Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
            Game.GameDataManager.AddMoney( money);
           // 增加历史记录
            Game.GameDataManager.AddReport(str);
            // The offer box is hidden and the event finished only after a full play.
            Game.Instance.PopBox.Hide();
            IsDone = true;

            Game.GameDataManager.ChengJiuM.AddPalyAdsCount();

        }
    }
}
