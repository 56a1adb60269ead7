/*
 * Offers a fixed sum of 2000 through a pop-up with two live buttons and a blank third. The first
 * button adds 2000 at once; the second adds half of three times that, which is 3000. Either choice
 * adds the money, shows a follow-up pop-up and a log line, and sets IsDone. The follow-up's
 * handler sets IsDone again.
 */
using UnityEngine;

public class DongEvent : GameEvent
{
    int tempMoney;
    int totalMonthPay;

    //constructed
    public DongEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_dong3;
    }
    public DongEvent()
    {
        EventType = GameEventType.event_dong3;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        
        // Reset on each Update so that BoxClick, which reads it and may overwrite it, starts from
        // 2000.
        tempMoney = 2000;

        int pay3 = tempMoney * 3;
        // 2000*3*0.5 = 3000. pay3 (6000) appears only in the description text, and no branch adds
        // it.
        int pay2 =(int) (tempMoney*3 * 0.5f);

        string des = string.Format(LgManager.GetEventDes(55),
            LgManager.GetMoneyStr(tempMoney),LgManager.GetMoneyStr(pay3),LgManager.GetMoneyStr(pay2));

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.title = string.Empty;
        info.des = des;
        info.btnTitle[0] = LgManager.GetLgById(205);
        info.btnTitle[1] = LgManager.GetLgById(206);
        info.btnTitle[2] = string.Empty;
        info.isShowMoney = true;
        info.onClickEvent = new PopBoxDelegate(this.BoxClick);
        Game.Instance.PopBox.Show(info);
        
        return true;
    }
    protected virtual int BoxClick(int type)
    {
        if (type == 0)
        {
            PopBoxInfo info = new PopBoxInfo(string.Empty);
            info.title = string.Empty;
            info.des = string.Format(LgManager.GetEventDes(57),tempMoney);
            info.btnTitle[0] = LgManager.GetLgById(133);
            info.isShowMoney = true;
            info.onClickEvent = new PopBoxDelegate(this.BoxClick2);

            string str = string.Format(LgManager.GetLgById(125), LgManager.GetMoneyStr(tempMoney));
            Game.GameDataManager.AddMoney(tempMoney);

            Game.Instance.PopBox.Show(info);
            Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        }
        else
        {
            PopBoxInfo info = new PopBoxInfo(string.Empty);
            info.title = string.Empty;
            info.des = LgManager.GetEventDes(56);
            info.btnTitle[0] = LgManager.GetLgById(34);
            info.isShowMoney = true;
            info.onClickEvent = new PopBoxDelegate(this.BoxClick2);
            // Overwrites tempMoney with 3000, so the log line and AddMoney both use the second
            // choice's amount.
            tempMoney = (int)(tempMoney*3 * 0.5f);
            string str = string.Format(LgManager.GetLgById(125), LgManager.GetMoneyStr(tempMoney));
            Game.GameDataManager.AddMoney(tempMoney);

            Game.Instance.PopBox.Show(info);

            Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        }
        // Both branches finish the event here, before the follow-up pop-up is clicked.
        IsDone = true;
        return 1;
    }
    protected virtual int BoxClick2(int type)
    {
        IsDone = true;
        return 0;
    }
}
