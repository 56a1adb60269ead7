/*
 * Grants a birthday reward. Update sets money to a share of HotelMoney and offers two buttons.
 * With button 0 an ad plays, and on a full play ResultEvent(0) grants double the amount; any other
 * button calls ResultEvent(1) for the single amount. ResultEvent logs the reward, adds the money,
 * hides the box, records a report and finishes the event.
 */
using System;
using UnityEngine;

public class SolbevanBirthdayEvent : GameEvent
{
    private int money;
    public SolbevanBirthdayEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_solbevanBirthday;
    }

    public SolbevanBirthdayEvent()
        : base()
    {
        EventType = GameEventType.event_solbevanBirthday;
    }
    public override bool Update(int day)
    {
        base.Update(day);
        long myMoney = Game.GameDataManager.HotelMoney;
        // The reward is 10% of HotelMoney, clamped to 200000..5000000; 8000000 gives 800000, while
        // 1000000 gives 100000, which is raised to 200000.
        money = (int)(myMoney * 0.1f);
        money = Mathf.Max(200000, money);
        money = Mathf.Min(5000000, money);
        string reward = string.Format(LgManager.GetLgById(188), LgManager.GetMoneyStr(money));
        string str = string.Format("{0}\n{1}", LgManager.GetSolbevanBirthday(), reward);
        PopBoxInfo info = new PopBoxInfo(String.Empty);
        info.title = LgManager.GetLgById(187);
        info.des = str;
        info.btnTitle[0] = LgManager.GetLgById(184);
        info.btnTitle[1] = LgManager.GetLgById(185);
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
            PalyAdsInfo info = new PalyAdsInfo();
            info.palyAdsCallBack = new PalyAdsDelegate(PlayAdsCallBack);
            AdsManager.Instance.PlayAds(info);
            return 1;
        }
        ResultEvent(1);
        IsDone = true;
        return 0;
    }

    // 最后的结果结算
    private void ResultEvent(int type)
    {
        int totalMoney = money;
        int multy = 1;
        // Only type 0 doubles the payout and counts an ad view; GetMoneyStr gets the base amount
        // and the multiplier separately.
        if (type == 0)
        {
            multy = 2;
            totalMoney *= multy;
            Game.GameDataManager.ChengJiuM.AddPalyAdsCount();
        }
        string moneyStr = LgManager.GetMoneyStr(money, multy);
        string str = string.Format(LgManager.GetLgById(189),moneyStr);
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        Game.GameDataManager.AddMoney(totalMoney);
        Game.Instance.PopBox.Hide();
        // 增加历史记录
        Game.GameDataManager.AddReport(str);
        IsDone = true;
    }

    // 回调结果返回，确实播放完整个视频了
    void PlayAdsCallBack(PalyAdsInfo info)
    {
        // If the ad does not finish, nothing is granted and the event stays open.
        if (info.asdState == AdsState.AdsState_playOk)
        {
            // 这里执行的是选择了看视频并看完视频了，才执行           
            ResultEvent(0);
        }
    }

}
