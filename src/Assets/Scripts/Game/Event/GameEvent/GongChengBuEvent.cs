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

        int duration = GetDuration();
        int d = GetWhatDay(day);
        DepInfo dep = Game.GameDataManager.GetDepartInfo(DepType.DepType_gongcheng);
        float tired = dep.GetTired();
        int pCount = dep.PeopleCount();
        bool isLocalGood = Game.GameDataManager.GetIsCanCheckIn();
        int roomCount = Game.GameDataManager.GetCurCanUseRoomNum();

        if (roomCount < 5)
        {
            isLocalGood = false;
        }

        if (pCount == 0 || !isLocalGood)
        {
            return false;
        }

        int min = 5; float prob = 0;
        int level = 0;
        if (3 < tired)
        {
            min = 23;prob = 0.55f;
            level = 2;
        }
        else if (2.5f < tired)
        {
            min = 23; prob = 0.3f;
            level = 2;
        }
        else if(1.5f < tired)
        {
            min = 23; prob = 0.2f;
            level = 1;
        }
        else if (1.1f < tired)
        {
            min = 23; prob = 0.1f;
            level = 1;
        }
        else if (1.0f < tired)
        {
            min = 23; prob = 0.02f;
            level = 1;
        }
        else
        {
            return false;
        }
        
        string des = string.Empty;
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        if (day % min == 0 && Random.Range(0, 1f) < prob)
        {
            if (1 == level)
            {
                int[] subint = new int[3] { 27,28,29 };
                int sub = Random.Range(0, subint.Length);
                des = LgManager.GetEventDes(subint[sub]);
                info.btnTitle[0] = LgManager.GetLgById(34);
            }
            else
            {
               
                int[] subint = new int[2] { 30, 31 };
                int sub = Random.Range(0, subint.Length);
                long sample = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                int expendm = 500000+20000*lvl* Random.Range(0, 10) + (int)(sample * 0.001f);
                expendm = Mathf.Min(2000000, expendm);

                int realm = Game.GameDataManager.DeductMoney2(expendm);
                Game.GameDataManager.AddShengWang(-30);
                string born = string.Format(LgManager.GetEventDes(subint[sub]),LgManager.GetMoneyStr(realm));
                des = born;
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
