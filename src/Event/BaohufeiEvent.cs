/*
 * Runs a pay-or-refuse money event through PopBox dialogs. Update draws a price from the hotel's
 * current money and shows a two-button box. BoxClick either charges that price or, on refusal,
 * draws a new amount and may charge it. Each branch that goes on opens a result box wired to
 * BoxClick2, and only that callback marks the event done. Money is shared between Update and
 * BoxClick, so the refusal branch overwrites the first price.
 */
using System;
using UnityEngine;

public class BaohufeiEvent : GameEvent
{
    public BaohufeiEvent(int beginTime) :
        base(beginTime)
    {
        EventType = GameEventType.event_baohufei;
    }

    public BaohufeiEvent()
        :base()
    {
        EventType = GameEventType.event_baohufei;
    }

    public int Money { get; set; }

    // 本事件逻辑：玩家在本事件内有选择：1让酒店掏出安保费，2不掏
    // 如果不掏出钱，有较大几率会被扣除一笔钱
    public override bool Update(int day)
    {
        base.Update(day);
        PopBoxInfo info = new PopBoxInfo(String.Empty);
        info.title = String.Empty;

        #region 随机计算需要的钱与策划沟通
        long myMoney=Game.GameDataManager.HotelMoney;        
        // The price is 5% to 8% of HotelMoney, clamped to 1000..1000000; e.g. 200000 × 0.06 gives
        // 12000, while 10000 × 0.06 gives 600, which is raised to 1000.
        Money = (int)(UnityEngine.Random.Range(0.05f, 0.08f) * myMoney);
        Money = Mathf.Max(1000, Money);
        Money = Mathf.Min(Money, 1000000);        
        #endregion

        info.des = string.Format( LgManager.GetEventDes(0), LgManager.GetMoneyStr(Money));
        info.btnTitle[0] = LgManager.GetLgById(115);
        info.btnTitle[1] = LgManager.GetLgById(116);
        info.isShowMoney = true;
        info.onClickEvent = new PopBoxDelegate(BoxClick);
        Game.Instance.PopBox.Show(info);
        return true;
    }

    protected int BoxClick(int type)
    {
        // Button 0 pays; any other index takes the refusal path.
        if (type == 0)
        {
            if (Game.GameDataManager.DeductMoney(Money))
            {
                // 拿到钱了，触发选择的分支
                PopBoxInfo info = new PopBoxInfo(String.Empty);
                info.title = LgManager.GetLgById(117);
                info.des = LgManager.GetEventDes( 1);
                info.btnTitle[0] = LgManager.GetLgById(34);
                info.isShowMoney = true;
                info.onClickEvent = new PopBoxDelegate(BoxClick2);
                Game.Instance.PopBox.Show(info);
                Game.GameDataManager.ChengJiuM.AddDaJieCount();
                // IsDone stays false here; the event ends only when the result box calls
                // BoxClick2.
                return 1;
            }
            else
            {
                // When DeductMoney returns false, the event is left unfinished and ShowPoChan is
                // shown instead of a result box.
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
                Game.Instance.PopBox.ShowPoChan();
                return 1;
            }
        }
        else
        {
            // 不想支付保护费，触发结果分支
            #region 随机计算需要的钱，与策划沟通          
            long myMoney = Game.GameDataManager.HotelMoney;
            // The refusal amount is 3% to 5% of HotelMoney, clamped to 10000..500000; e.g. 1000000
            // × 0.04 gives 40000.
            Money = (int)(UnityEngine.Random.Range(0.03f, 0.05f) * myMoney);
            Money = Mathf.Max(10000, Money);
            Money = Mathf.Min(Money,500000);
            #endregion

            PopBoxInfo info = new PopBoxInfo(String.Empty);
            info.title = LgManager.GetLgById(117);            
            info.isShowMoney = true;
            // Random.Range(0, 10) returns 0..9, so values 0..3 (four in ten) skip the charge and
            // the other six in ten deduct Money.
            if (UnityEngine.Random.Range(0, 10) <= 3)
                info.des = LgManager.GetEventDes( 2);
            else
            {
                info.des = string.Format( LgManager.GetEventDes(3), LgManager.GetMoneyStr(Money));
                if (!Game.GameDataManager.DeductMoney(Money))
                {
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
                    Game.Instance.PopBox.ShowPoChan();
                    return 1;
                }
            }
            info.btnTitle[0] = LgManager.GetLgById(34);
            info.onClickEvent = new PopBoxDelegate(BoxClick2);
            Game.Instance.PopBox.Show(info);
        }
        return 1;
    }

    int BoxClick2(int type)
    {
        IsDone = true;
        return 0;
    }
}
