/*
 * Checks the DepType_kefang department on each Update with a 30-day period. It needs people,
 * GetIsCanCheckIn, at least five usable rooms and tiredness above 1. At level 1 a successful roll
 * shows one of five texts and applies AddShengWang(-2). At level 2 it shows nothing itself and
 * instead adds a PeiChangEvent with begin time day + 1 to the event manager.
 */
using UnityEngine;

public class KeFangBuEvent : GameEvent
{
    //constructed
    public KeFangBuEvent(int beginTime)
        : base(beginTime)
    {
        EndDay = -1;
        EventType = GameEventType.event_kefangbu;
    }
    public KeFangBuEvent()
    {
        EndDay = -1;
        EventType = GameEventType.event_kefangbu;
    }


    public override bool Update(int day)
    {
        base.Update(day);

        DepInfo dep = Game.GameDataManager.GetDepartInfo(DepType.DepType_kefang);
        float tired = dep.GetTired();
        int pCount = dep.PeopleCount();

        bool isLocalGood = Game.GameDataManager.GetIsCanCheckIn();
        int roomCount = Game.GameDataManager.GetCurCanUseRoomNum();

        // Fewer than five usable rooms counts the same as check-in being unavailable.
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
        // 1.5, 1.1 and 1.0 give 0.2, 0.1 and 0.02 at level 1. Example: tiredness 2.8 on day 60 has
        // a 30% chance of queuing the follow-up event.
        if (3 < tired)
        {
            period = 30; prob = 0.55f;
            level = 2;
        }
        else if (2.5f < tired)
        {
            period = 30; prob = 0.3f;
            level = 2;
        }
        else if (1.5f < tired)
        {
            period = 30; prob = 0.2f;
            level = 1;
        }
        else if (1.1f < tired)
        {
            period = 30; prob = 0.1f;
            level = 1;
        }
        else if (1.0f < tired)
        {
            period = 30; prob = 0.02f;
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
                int[] desIds = new int[5] { 32,33,34,35,36 };
                int desIndex = Random.Range(0, desIds.Length);
                des = LgManager.GetEventDes(desIds[desIndex]);
                info.btnTitle[0] = LgManager.GetLgById(34);
                info.title = string.Empty;
                info.des = des;
                info.onClickEvent = new PopBoxDelegate(this.BoxClick1);
                Game.Instance.PopBox.Show(info);
                // AddShengWang(-2) is applied when the pop-up is shown, not when it is clicked.
                Game.GameDataManager.AddShengWang(-2);
            }
            else
            {
                // The outcome is handed to a separate event whose begin time is the next day.
                PeiChangEvent ev = new PeiChangEvent(day + 1);
                Game.GameDataManager.GameEventM.AddGameEvent(ev);
                return true;
            }
        }
        return true;
    }
    protected int BoxClick1(int type)
    {
        return 0;
    }
}
