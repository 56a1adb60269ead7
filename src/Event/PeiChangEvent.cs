/*
 * Runs a compensation demand. Update ends at once when GetIsCanCheckIn is false; otherwise it
 * prices a claim from the hotel level and offers to pay or ignore. Paying deducts at once.
 * Ignoring either raises the amount and deducts it through BoxClick2, or shows a box wired to
 * BoxClick3 with no charge. Money carries the amount between these calls.
 */
using System;
using UnityEngine;

public class PeiChangEvent : GameEvent
{
    public PeiChangEvent(int beginTime) :
        base(beginTime)
    {
        EventType = GameEventType.event_peichang;
    }

    public PeiChangEvent()
        : base()
    {
        EventType = GameEventType.event_peichang;
    }

    public int Money { get; set; }

    public override bool Update(int day)
    {
        base.Update(day);

        if (!Game.GameDataManager.GetIsCanCheckIn())
        {
            IsDone = true;
            return true;
        }
        PopBoxInfo info = new PopBoxInfo(String.Empty);
        info.title = string.Empty;
        int hotelLvl = Game.GameDataManager.HotelLvl;
        // Level 3 example: 1200 plus a draw in 300..2999, say 1250, gives 2450, which the integer
        // division below rounds down to 2400.
        Money = hotelLvl * 400 + UnityEngine.Random.Range(100 * hotelLvl,1000*hotelLvl);
        Money = Money / 100 * 100;
        // 对话框的描述用到的
        int[] desIds = { 37,38,39,40 };
        // Picks one of the four description ids; the int upper bound of Random.Range is exclusive.
        int index = UnityEngine.Random.Range(0, desIds.Length);


        info.des = string.Format( LgManager.GetEventDes(desIds[index]), LgManager.GetMoneyStr(Money));
        info.btnTitle[0] = LgManager.GetLgById(130);//同意赔偿
        info.btnTitle[1] = LgManager.GetLgById(116);//不予理睬
        info.isShowMoney = true;
        info.onClickEvent = new PopBoxDelegate(BoxClick);
        Game.Instance.PopBox.Show(info);

        return true;
    }

    protected int BoxClick(int type)
    {
        if (type == 0)
        {
            // 赔偿处理,扣钱
            if (Game.GameDataManager.DeductMoney(Money))
            {
                IsDone = true;
                return 0;
            }
            // 钱不够，提示破产
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
            Game.Instance.PopBox.ShowPoChan();
            return 1;
        }
        else if (UnityEngine.Random.Range(0f, 1f) <= 0.7f)
        {

            // About 70% of refusals reach this branch, since Random.Range(0f, 1f) includes both
            // ends and is compared with <= 0.7f.
            PopBoxInfo info = new PopBoxInfo(String.Empty);
            info.title = LgManager.GetLgById(117);
            info.isShowMoney = true;

            // 家底不足，输出金额有所变动
            long myMoney = Game.GameDataManager.HotelMoney;
            // The multiplier is 2..5, and the result is capped at HotelMoney; e.g. 2400 × 3 = 7200
            // with 5000 in hand gives 5000.
            Money *= UnityEngine.Random.Range(2, 6);
            Money = (int)Mathf.Min(myMoney,Money);
            info.des = string.Format(LgManager.GetEventDes(41), LgManager.GetMoneyStr(Money));


            info.btnTitle[0] = LgManager.GetLgById(34);
            info.onClickEvent = new PopBoxDelegate(BoxClick2);
            Game.Instance.PopBox.Show(info);
            // 触发对应赔偿事件
        }            
        else // 触发相应最恶劣事件
        {
            PopBoxInfo info = new PopBoxInfo(String.Empty);
            info.title = LgManager.GetLgById(117);
            info.des = LgManager.GetEventDes(47);
            info.btnTitle[0] = LgManager.GetLgById(138);

            info.onClickEvent = new PopBoxDelegate(BoxClick3);
            Game.Instance.PopBox.Show(info);
        }
        return 1;
    }

    int BoxClick2(int type)
    {
        // 扣除赔偿的钱
        Game.GameDataManager.DeductMoney(Money);
        // Ends the event whatever DeductMoney returned.
        IsDone = true;
        return 0;
    }

    int BoxClick3(int type)
    {
        IsDone = true;
        return 0;
    }
}
