/*
 * Offers 100000 through a pop-up. The player can watch an ad to double it or take it as is. The ad
 * path passes a callback to AdsManager and pays through ResultEvent(0) only when the callback
 * reports AdsState_playOk. The second button pays the base amount through ResultEvent(1) at once.
 * ResultEvent adds the money, logs and reports it, hides the pop-up and finishes the event.
 */
using UnityEngine;

public class YuYueEvent : GameEvent
{
    int tempmoeny;

    //constructed
    public YuYueEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_yuyue;
    }
    public YuYueEvent()
    {
        EventType = GameEventType.event_yuyue;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        
        tempmoeny = 100000;
        string des = string.Format(LgManager.GetEventDes(58),10000,LgManager.GetMoneyStr(tempmoeny));

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.title = LgManager.GetLgById(207);
        info.des = des;
        info.btnTitle[0] = LgManager.GetLgById(184) ;
        info.btnTitle[1] = LgManager.GetLgById(185);
        info.isShowMoney = true;
        info.onClickEvent = new PopBoxDelegate(this.BoxClick);
        Game.Instance.PopBox.Show(info);
        
        return true;
    }
    protected int BoxClick(int type)
    {
        if (type == 0)
        {
            PalyAdsInfo info = new PalyAdsInfo();
            info.palyAdsCallBack = this.PlayAdsCallBack;

            AdsManager.Instance.PlayAds(info);
            // Returns before IsDone is set; ResultEvent finishes the event once the ad reports
            // success.
            return 1;
        }
        else
        {
            ResultEvent(1);
        }

        IsDone = true;
        return 0;
    }

    private void ResultEvent(int type)
    {
        // Type 0 (ad played) doubles 100000 to 200000 and counts the ad in ChengJiuM. Any other
        // type pays 100000.
        int extraMoney = tempmoeny;
        int ratio = 1;
        if (type == 0)
        {
            ratio = 2;
            extraMoney *= ratio;

            Game.GameDataManager.ChengJiuM.AddPalyAdsCount();
        }
        string moneyStr = LgManager.GetMoneyStr(tempmoeny,ratio);
        string str = string.Format(LgManager.GetLgById(208), moneyStr);
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);

        Game.GameDataManager.AddMoney(extraMoney);
        
        Game.Instance.PopBox.Hide();
        Game.GameDataManager.AddReport(str);
        IsDone = true;
    }
    /// <summary>
    /// Any other ad state pays nothing and leaves IsDone unset.
    /// </summary>
    private void PlayAdsCallBack(PalyAdsInfo info)
    {
        if (info.asdState == AdsState.AdsState_playOk)
        {
            ResultEvent(0);
        }
    }
}
