using UnityEngine;

public class PayoffEvent : GameEvent
{
    // 本月总和的支出
    private int totalMonthPay;
    public PayoffEvent(int beginTime) : 
        base(beginTime)
    {
        EventType = GameEventType.event_payoff;
    }

    public PayoffEvent() : 
        base()
    {
        EventType = GameEventType.event_payoff;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        int roomMoney = 0;
        int roomMoney2 = 0;
        Game.GameDataManager.GetRoomPayOff(ref roomMoney, ref roomMoney2);

        int deptMoney = 0;
        int deptMoney2 = 0;
        Game.GameDataManager.GetDepPayOff(ref deptMoney, ref deptMoney2);

        int wages=Game.GameDataManager.GetDepWages();
        totalMonthPay = roomMoney + deptMoney + wages ;

        string huanStr=LgManager.GetLgById(46);
        string wages2 = string.Format(huanStr, LgManager.GetLgById(87), LgManager.GetMoneyStr(roomMoney2));
        string mainIncome = string.Format(huanStr, LgManager.GetLgById(88), LgManager.GetMoneyStr(roomMoney));
        string myIncome = string.Format(huanStr, LgManager.GetLgById(89), LgManager.GetMoneyStr(deptMoney2));
        string otherIncome = string.Format(huanStr, LgManager.GetLgById(90), LgManager.GetMoneyStr(deptMoney));
        string wages1 = string.Format(huanStr, LgManager.GetLgById(93), LgManager.GetMoneyStr(wages));
        string totalPay = string.Format(LgManager.GetLgById(102), LgManager.GetMoneyStr(totalMonthPay));

        int profit=roomMoney2+deptMoney2-totalMonthPay;
        string profitStr = LgManager.GetMoneyStr(Mathf.Abs(profit));
        if (profit < 0)
        {
            profitStr = string.Format("-{0}",profitStr);
        }
        string profit2 = string.Format(LgManager.GetLgById(210), profitStr);
        string des = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}\n{7}", wages2, myIncome, mainIncome, otherIncome, wages1, totalPay, profit2 ,LgManager.GetLgById(218));

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.title = LgManager.GetLgById(86);
        info.des = des;
        info.btnTitle[0] = LgManager.GetLgById(92);
        info.btnTitle[1] = LgManager.GetLgById(91);
        info.btnTitle[2] = string.Empty;
        info.isShowMoney = true;
        info.onClickEvent = new PopBoxDelegate(BoxClick);
        Game.Instance.PopBox.Show(info);        
        return true;
    }

    // 子类可重写该函数
    protected virtual int BoxClick(int type)
    {
        if (type == 0)
        {
            Game.Instance.MonthSettleUI.Show();

            return 1;// 表示不要消失
        }

        // 扣费
        if (Game.GameDataManager.DeductMoney(totalMonthPay))
        {

        }
        else
        {
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
            Game.Instance.PopBox.ShowPoChan();
            return 1;
        }
        IsDone = true;
        return 0;
    }

}
