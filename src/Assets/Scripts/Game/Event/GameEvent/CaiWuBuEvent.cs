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

        int duration = GetDuration();
        int d = GetWhatDay(day);
        DepInfo dep = Game.GameDataManager.GetDepartInfo(DepType.DepType_caiwu);
        float tired = dep.GetTired();
        int pCount = dep.PeopleCount();

        if (pCount == 0)
        {
            return false;
        }

        int min = 5;int level = 0;
        float prob = 0;
        if (4 < tired)
        {
            min = 55;
            prob = 0.6f;
            level = 4;
        }
        else if (3 < tired)
        {
            min = 20;
            prob = 0.5f;
            level = 3;
        }
        else if (2 < tired)
        {
            min = 20;
            prob = 0.2f;
            level = 2;
        }
        else if (1 < tired)
        {
            min = 20;
            prob = 0.1f;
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
            if (4 <= level)
            {
                int[] subint = new int[1] { 25 };
                int sub = Random.Range(0, subint.Length);
                string pname = dep.EscapeEvent();
                if(pname == string.Empty)
                {
                    return false;
                }
                long sample = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                int stolen = 100000+100000*lvl*Random.Range(0,5)+ (int)(sample * 0.001f);
                stolen = Mathf.Min(2000000, stolen);

                int realm = Game.GameDataManager.DeductMoney2(stolen);

                Game.GameDataManager.AddShengWang(-10);
                string born = string.Format(LgManager.GetEventDes(subint[sub]),pname, LgManager.GetMoneyStr(realm));
                des = born;
                info.btnTitle[0] = LgManager.GetLgById(136);
            }
            else
            {
               
                int[] subint = new int[1] { 46 };
                int sub = Random.Range(0, subint.Length);
                long sample = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                int stolen = 10000 + 5000 * lvl * Random.Range(0, 9) + (int)(sample * 0.0001f);
                stolen = Mathf.Min(100000, stolen);

                int realm = Game.GameDataManager.DeductMoney2(stolen);

                Game.GameDataManager.AddShengWang(-3);
                string born = string.Format(LgManager.GetEventDes(subint[sub]), LgManager.GetMoneyStr(realm));
                des = born;
                info.btnTitle[0] = LgManager.GetLgById(137);
            }
            

            info.title = string.Empty;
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
