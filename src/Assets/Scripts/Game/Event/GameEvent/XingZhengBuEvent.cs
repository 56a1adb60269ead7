/*
 * Checks the DepType_xingzheng department on each Update. It keeps three values that are saved and
 * loaded: the level curTridLvl, a cooldown counter coolDay and the flag isFirstJG. Tiredness picks
 * a period, a chance and a level from 0 to 4. A successful roll on a multiple of the period shows
 * a pop-up and applies AddShengWang, and levels 3 and 4 also deduct money. At level 4 the first
 * hit clears isFirstJG; a later hit with it cleared costs more and starts a 30-day cooldown. When
 * the cooldown ends at level 3 or more, level 5 is rolled with period 1 and chance 1. Its pop-up
 * pauses turns, and its click returns to the main UI.
 */
using System.Xml;
using UnityEngine;

public class XingZhengBuEvent : GameEvent
{
    /// <summary>
    /// Recomputed from tiredness on each Update that passes the gate; set to 5 when the cooldown
    /// ends at level 3 or more.
    /// </summary>
    int curTridLvl;

    /// <summary>
    /// While above zero, each Update only counts it down and returns false until it reaches zero.
    /// </summary>
    int coolDay = 0;
    /// <summary>
    /// Cleared by a level-4 hit and set again by any hit at levels 0 to 3. So the costlier level-4
    /// branch needs two level-4 hits with no lower hit between them.
    /// </summary>
    bool isFirstJG = true;

    //constructed
    public XingZhengBuEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_xingzhengbu;
    }
    public XingZhengBuEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_xingzhengbu;
    }
    
    public override string SaveOther()
    {
        string str = string.Format("curlvl=\"{0}\" coolday=\"{1}\" isfirstjg=\"{2}\"", curTridLvl, coolDay, isFirstJG?1:0);
        return str;
    }

    public override void OpenOther(XmlElement elm)
    {
        // int.Parse throws if an attribute is missing or not a number, so a save must contain all
        // three attributes SaveOther writes.
        curTridLvl = int.Parse(elm.GetAttribute("curlvl"));
        coolDay = int.Parse(elm.GetAttribute("coolday"));
        isFirstJG = int.Parse(elm.GetAttribute("isfirstjg")) == 1;
    }

    public override bool Update(int day)
    {
        base.Update(day);

        DepInfo dep = Game.GameDataManager.GetDepartInfo(DepType.DepType_xingzheng);
        float tired = dep.GetTired();
        int pCount = dep.PeopleCount();

        bool isLocalGood = Game.GameDataManager.GetIsCanCheckIn();
        int roomCount = Game.GameDataManager.GetCurCanUseRoomNum();

        if (roomCount < 5)
        {
            isLocalGood = false;
        }

        // The people and check-in gates apply only outside a cooldown; during one the counter
        // keeps running even with an empty department.
        if (coolDay == 0)
        {
            if (pCount == 0 || !isLocalGood)
            {
                return false;
            }
        }

        int period = 5;
        float prob = 0;

        // Bands: above 2.5 gives period 12, chance 0.5, level 4; above 1.9 gives 20, 0.5, level 3;
        // above 1.3 gives 30, 0.2, level 2; above 1.0 gives 35, 0.1, level 1; otherwise 45, 0.01,
        // level 0. Low tiredness still has a small chance.
        if (2.5f < tired)
        {
            period = 12;
            prob = 0.5f;
            curTridLvl = 4;
        }
        else if (1.9f < tired)
        {
            period = 20;
            prob = 0.5f;
            curTridLvl = 3;
        }
        else if(1.3f < tired)
        {
            period = 30;
            prob = 0.2f;
            curTridLvl = 2;
        }
        else if (1.0f < tired)
        {
            period = 35;
            prob = 0.10f;
            curTridLvl = 1;
        }
        else
        {
            period = 45;
            prob = 0.01f;
            curTridLvl = 0;
        }
        if (0 < coolDay)
        {
            coolDay--;
            // Example: coolDay 1 becomes 0 here. If tiredness now gives level 3 or 4, the level
            // becomes 5 and the roll uses period 1 and chance 1; below level 3 the current band's
            // normal roll is used.
            if (coolDay == 0)
            {
                if (3 <= curTridLvl)
                {
                    curTridLvl = 5;
                    period = 1;prob = 1f;
                }
            }
            else
            {
                return false;
            }
        }
        string des = string.Empty;
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        if (day % period == 0 && Random.Range(0, 1f) < prob)
        {
            if (curTridLvl == 0)
            {
                int[] desIds = new int[1] { 42 };
                int desIndex = Random.Range(0, desIds.Length);
                des = LgManager.GetEventDes(desIds[desIndex]);
                Game.GameDataManager.AddShengWang(2);
                this.isFirstJG = true;
            }
            else if (curTridLvl == 1)
            {
                int[] desIds = new int[3] { 16, 17, 18 };
                int desIndex = Random.Range(0, desIds.Length);
                des = LgManager.GetEventDes(desIds[desIndex]);
                Game.GameDataManager.AddShengWang(-2);
                this.isFirstJG = true;

            }
            else if (curTridLvl == 2)
            {
                int[] desIds = new int[2] { 19, 20 };
                int desIndex = Random.Range(0, desIds.Length);
                des = LgManager.GetEventDes(desIds[desIndex]);
                Game.GameDataManager.AddShengWang(-4);
                this.isFirstJG = true;

            }
            else if (curTridLvl == 3)
            {
                int[] desIds = new int[2] { 23, 24 };
                int desIndex = Random.Range(0, desIds.Length);
                long hotelMoney = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                // Integer Random.Range(0,5) yields 0 to 4. Example: hotel level 2, roll 4 and
                // money 10,000,000 give 5000+80000+10000 = 95000, under the 300000 cap.
                int expendMoney = 5000+10000*lvl*Random.Range(0, 5)+ (int)(hotelMoney*0.001f);
                expendMoney = Mathf.Min(300000, expendMoney);

                int realMoney= Game.GameDataManager.DeductMoneyUpTo(expendMoney);
                Game.GameDataManager.AddShengWang(-10);

                des = string.Format(LgManager.GetEventDes(desIds[desIndex]), LgManager.GetMoneyStr(realMoney));
                info.isShowMoney = true;

                this.isFirstJG = true;
            }
            else if (curTridLvl == 4 && isFirstJG)
            {
                this.isFirstJG = false;
                int[] desIds = new int[1] { 21 };
                int desIndex = Random.Range(0, desIds.Length);
                long hotelMoney = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                // Integer Random.Range(1,5) yields 1 to 4. Example: hotel level 1, roll 2 and
                // money 1,000,000 give 20000+20000+10000 = 50000.
                int expendMoney = 20000+10000*lvl* Random.Range(1, 5)+ (int)(hotelMoney*0.01f);
                expendMoney = Mathf.Min(8888888, expendMoney);

                int realMoney = Game.GameDataManager.DeductMoneyUpTo(expendMoney);
                Game.GameDataManager.AddShengWang(-20);
                des = string.Format(LgManager.GetEventDes(desIds[desIndex]), LgManager.GetMoneyStr(realMoney));
                info.isShowMoney = true;
            }
            else if (curTridLvl == 4 && !isFirstJG)
            {
                int[] desIds = new int[1] { 22 };
                int desIndex = Random.Range(0, desIds.Length);
                long hotelMoney = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                // Example: hotel level 2, roll 4 and money 5,000,000 give 100000+400000+50000 =
                // 550000, under the 1,000,000 cap.
                int expendMoney =100000+50000*lvl* Random.Range(1, 5) + (int)(hotelMoney * 0.01f);
                expendMoney = Mathf.Min(1000000, expendMoney);

                int realMoney = Game.GameDataManager.DeductMoneyUpTo(expendMoney);

                Game.GameDataManager.AddShengWang(-30);
                // Starts the cooldown that leads to the level-5 check; the same 30 is passed into
                // the message text.
                coolDay = 30;
                des = string.Format(LgManager.GetEventDes(desIds[desIndex]), LgManager.GetMoneyStr(realMoney),coolDay);
                info.isShowMoney = true;
            }
            else if (5 <= curTridLvl)
            {
                int[] desIds = new int[1] { 43 };
                int desIndex = Random.Range(0, desIds.Length);

                des = string.Format(LgManager.GetEventDes(desIds[desIndex]));
            }
            
            info.title=string.Empty;
            info.des = des;
            info.btnTitle[0] = LgManager.GetLgById(34);
            info.onClickEvent = new PopBoxDelegate(this.BoxClick1);
            // Level 5 swaps in BoxClick2 and its button text, and pauses turn-based play before
            // the pop-up is shown.
            if (5 <= curTridLvl)
            {
                info.onClickEvent = new PopBoxDelegate(this.BoxClick2);
                info.btnTitle[0] = LgManager.GetLgById(131);
                Game.TurnBased.IsPause = true;
            }
            Game.Instance.PopBox.Show(info);

        }
        return true;
    }
    protected int BoxClick1(int type)
    {
        return 0;
    }
    protected int BoxClick2(int type)
    {
        // Level-5 handler: returns to the main UI and finishes the event.
        Game.Instance.BackToMainUI();

        IsDone = true;
        return 0;
    }
}
