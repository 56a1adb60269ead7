/*
 * Checks the DepType_caiwu department on each Update. It returns false when the department has no
 * people or its tiredness is 1 or below. Otherwise tiredness sets a period, a chance and a level.
 * On days divisible by the period, a successful roll deducts money, applies a negative
 * AddShengWang and shows a one-button pop-up. Level 4 also needs a name from the department's
 * EscapeEvent.
 */
using UnityEngine;

public class CaiWuBuEvent : GameEvent
{
    //constructed
    public CaiWuBuEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_caiwubu;
    }
    public CaiWuBuEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_caiwubu;
    }

    public override bool Update(int day)
    {
        base.Update(day);

        DepInfo dep = Game.GameDataManager.GetDepartInfo(DepType.DepType_caiwu);
        float tired = dep.GetTired();
        int pCount = dep.PeopleCount();

        if (pCount == 0)
        {
            return false;
        }

        int period = 5;int level = 0;
        float prob = 0;
        // Bands are checked from the highest. Above 4 gives period 55 and chance 0.6; above 3, 2
        // and 1 give period 20 with chances 0.5, 0.2 and 0.1. Example: tiredness 3.5 gives level
        // 3, so the event can fire only on days divisible by 20, with a 50% roll.
        if (4 < tired)
        {
            period = 55;
            prob = 0.6f;
            level = 4;
        }
        else if (3 < tired)
        {
            period = 20;
            prob = 0.5f;
            level = 3;
        }
        else if (2 < tired)
        {
            period = 20;
            prob = 0.2f;
            level = 2;
        }
        else if (1 < tired)
        {
            period = 20;
            prob = 0.1f;
            level = 1;
        }
        else
        {
            return false;
        }
        
     
        string des = string.Empty;
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        // Both conditions must hold; a day that does not fire still returns true.
        if (day % period == 0 && Random.Range(0, 1f) < prob)
        {
            if (4 <= level)
            {
                int[] desIds = new int[1] { 25 };
                int desIndex = Random.Range(0, desIds.Length);
                string pname = dep.EscapeEvent();
                // An empty name from EscapeEvent ends this day's check with no money taken and no
                // pop-up.
                if(pname == string.Empty)
                {
                    return false;
                }
                long hotelMoney = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                // Integer Random.Range(0,5) yields 0 to 4. Example: hotel level 2, roll 3 and
                // hotel money 5,000,000 give 100000+600000+5000 = 705000, which is under the
                // 2,000,000 cap.
                int stolen = 100000+100000*lvl*Random.Range(0,5)+ (int)(hotelMoney * 0.001f);
                stolen = Mathf.Min(2000000, stolen);

                // The message shows the amount DeductMoneyUpTo returns, not the rolled sum.
                int realMoney = Game.GameDataManager.DeductMoneyUpTo(stolen);

                Game.GameDataManager.AddShengWang(-10);
                des = string.Format(LgManager.GetEventDes(desIds[desIndex]),pname, LgManager.GetMoneyStr(realMoney));
                info.btnTitle[0] = LgManager.GetLgById(136);
            }
            else
            {
               
                int[] desIds = new int[1] { 46 };
                int desIndex = Random.Range(0, desIds.Length);
                long hotelMoney = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                // Levels 1 to 3: 10000 plus 5000 times hotel level times 0 to 8, plus 0.01% of
                // hotel money, capped at 100000. Example: level 1, roll 8 and money 1,000,000 give
                // 10000+40000+100 = 50100.
                int stolen = 10000 + 5000 * lvl * Random.Range(0, 9) + (int)(hotelMoney * 0.0001f);
                stolen = Mathf.Min(100000, stolen);

                int realMoney = Game.GameDataManager.DeductMoneyUpTo(stolen);

                Game.GameDataManager.AddShengWang(-3);
                des = string.Format(LgManager.GetEventDes(desIds[desIndex]), LgManager.GetMoneyStr(realMoney));
                info.btnTitle[0] = LgManager.GetLgById(137);
            }
            

            info.title = string.Empty;
            info.des = des;
            info.onClickEvent = new PopBoxDelegate(this.BoxClick1);
            Game.Instance.PopBox.Show(info);

        }
        return true;
    }
    /// <summary>
    /// The handler does nothing; IsDone is never set in this class.
    /// </summary>
    protected int BoxClick1(int type)
    {
        return 0;
    }
}
