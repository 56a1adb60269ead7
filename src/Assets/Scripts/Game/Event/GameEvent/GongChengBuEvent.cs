/*
 * Checks the DepType_gongcheng department on each Update. It goes on only when the department has
 * people, GetIsCanCheckIn is true, at least five rooms are usable and tiredness is above 1.
 * Tiredness picks a chance on a fixed 23-day period and one of two levels. A successful roll on a
 * multiple of 23 shows a plain text pop-up at level 1. At level 2 it deducts money, applies
 * AddShengWang(-30) and reports the amount.
 */
using UnityEngine;

public class GongChengBuEvent : GameEvent
{
    //constructed
    public GongChengBuEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_gongchengbu;
    }
    public GongChengBuEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_gongchengbu;
    }

    public override bool Update(int day)
    {
        base.Update(day);

        DepInfo dep = Game.GameDataManager.GetDepartInfo(DepType.DepType_gongcheng);
        float tired = dep.GetTired();
        int pCount = dep.PeopleCount();
        bool isLocalGood = Game.GameDataManager.GetIsCanCheckIn();
        int roomCount = Game.GameDataManager.GetCurCanUseRoomNum();

        // Fewer than five usable rooms is treated the same as GetIsCanCheckIn returning false.
        if (roomCount < 5)
        {
            isLocalGood = false;
        }

        if (pCount == 0 || !isLocalGood)
        {
            return false;
        }

        int period = 5; float prob = 0;
        int level = 0;
        // Bands from the highest: above 3 gives 0.55 and above 2.5 gives 0.3, both level 2; above
        // 1.5, 1.1 and 1.0 give 0.2, 0.1 and 0.02 at level 1. Example: tiredness 2.0 falls in the
        // 1.5 band, so day 46 fires on a 20% roll.
        if (3 < tired)
        {
            period = 23;prob = 0.55f;
            level = 2;
        }
        else if (2.5f < tired)
        {
            period = 23; prob = 0.3f;
            level = 2;
        }
        else if(1.5f < tired)
        {
            period = 23; prob = 0.2f;
            level = 1;
        }
        else if (1.1f < tired)
        {
            period = 23; prob = 0.1f;
            level = 1;
        }
        else if (1.0f < tired)
        {
            period = 23; prob = 0.02f;
            level = 1;
        }
        else
        {
            return false;
        }
        
        string des = string.Empty;
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        if (day % period == 0 && Random.Range(0, 1f) < prob)
        {
            if (1 == level)
            {
                int[] desIds = new int[3] { 27,28,29 };
                // Integer Random.Range(0, Length) picks an index from 0 to Length-1, so every
                // entry can be chosen.
                int desIndex = Random.Range(0, desIds.Length);
                des = LgManager.GetEventDes(desIds[desIndex]);
                info.btnTitle[0] = LgManager.GetLgById(34);
            }
            else
            {
               
                int[] desIds = new int[2] { 30, 31 };
                int desIndex = Random.Range(0, desIds.Length);
                long hotelMoney = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                // Integer Random.Range(0,10) yields 0 to 9. Example: hotel level 3, roll 5 and
                // money 2,000,000 give 500000+300000+2000 = 802000, under the 2,000,000 cap.
                int expendMoney = 500000+20000*lvl* Random.Range(0, 10) + (int)(hotelMoney * 0.001f);
                expendMoney = Mathf.Min(2000000, expendMoney);

                // The message and money display use the amount DeductMoneyUpTo returns.
                int realMoney = Game.GameDataManager.DeductMoneyUpTo(expendMoney);
                Game.GameDataManager.AddShengWang(-30);
                des = string.Format(LgManager.GetEventDes(desIds[desIndex]),LgManager.GetMoneyStr(realMoney));
                info.isShowMoney = true;
                info.btnTitle[0] = LgManager.GetLgById(137);
            }
            
            info.title=string.Empty;
            info.des = des;
            info.onClickEvent = new PopBoxDelegate(this.BoxClick1);
            Game.Instance.PopBox.Show(info);

        }
        return true;
    }
    protected int BoxClick1(int type)
    {
        return 0;
    }
}
