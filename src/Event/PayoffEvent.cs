/*
 * Builds the monthly settlement. Update gathers room and department income and costs, plus wages,
 * from GameDataManager, and stores the combined cost in totalMonthPay. It then shows a summary
 * box. BoxClick later charges that stored total, so the field carries the value between the two
 * calls.
 */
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
        int roomPay = 0;
        int roomIncome = 0;
        Game.GameDataManager.GetRoomPayOff(ref roomPay, ref roomIncome);

        int deptPay = 0;
        int deptIncome = 0;
        Game.GameDataManager.GetDepPayOff(ref deptPay, ref deptIncome);

        int wages=Game.GameDataManager.GetDepWages();
        // Only costs are summed here; incomes enter only the profit line below.
        totalMonthPay = roomPay + deptPay + wages ;

        string labStr=LgManager.GetLgById(46);
        string roomIncomeStr = string.Format(labStr, LgManager.GetLgById(87), LgManager.GetMoneyStr(roomIncome));
        string roomPayStr = string.Format(labStr, LgManager.GetLgById(88), LgManager.GetMoneyStr(roomPay));
        string deptIncomeStr = string.Format(labStr, LgManager.GetLgById(89), LgManager.GetMoneyStr(deptIncome));
        string deptPayStr = string.Format(labStr, LgManager.GetLgById(90), LgManager.GetMoneyStr(deptPay));
        string wagesStr = string.Format(labStr, LgManager.GetLgById(93), LgManager.GetMoneyStr(wages));
        string totalPayStr = string.Format(LgManager.GetLgById(102), LgManager.GetMoneyStr(totalMonthPay));

        // Profit is total income minus totalMonthPay; e.g. income 5000 against cost 6500 gives
        // -1500.
        int profit=roomIncome+deptIncome-totalMonthPay;
        // The absolute value is formatted and a minus sign is added by hand, so -1500 becomes "-"
        // followed by GetMoneyStr(1500).
        string profitStr = LgManager.GetMoneyStr(Mathf.Abs(profit));
        if (profit < 0)
        {
            profitStr = string.Format("-{0}",profitStr);
        }
        string profitLine = string.Format(LgManager.GetLgById(210), profitStr);
        // Eight newline-separated lines: room income, department income, room cost, department
        // cost, wages, total cost, profit, then a closing text.
        string des = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}\n{7}", roomIncomeStr, deptIncomeStr, roomPayStr, deptPayStr, wagesStr, totalPayStr, profitLine ,LgManager.GetLgById(218));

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
        // Button 0 opens MonthSettleUI and keeps the event open; any other index goes on to pay.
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
            // On a failed deduction, IsDone stays false and ShowPoChan is shown.
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
            Game.Instance.PopBox.ShowPoChan();
            return 1;
        }
        IsDone = true;
        return 0;
    }

}
