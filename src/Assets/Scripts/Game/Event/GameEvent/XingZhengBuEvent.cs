using System.Xml;
using UnityEngine;

public class XingZhengBuEvent : GameEvent
{
    int curTridLvl;

    int coolDay = 0;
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
        curTridLvl = int.Parse(elm.GetAttribute("curlvl"));
        coolDay = int.Parse(elm.GetAttribute("coolday"));
        isFirstJG = int.Parse(elm.GetAttribute("isfirstjg")) == 1;
    }

    public override bool Update(int day)
    {
        base.Update(day);

        int duration = GetDuration();
        int d = GetWhatDay(day);
        DepInfo dep = Game.GameDataManager.GetDepartInfo(DepType.DepType_xingzheng);
        float tired = dep.GetTired();
        int pCount = dep.PeopleCount();

        bool isLocalGood = Game.GameDataManager.GetIsCanCheckIn();
        int roomCount = Game.GameDataManager.GetCurCanUseRoomNum();

        if (roomCount < 5)
        {
            isLocalGood = false;
        }

        if (coolDay == 0)
        {
            if (pCount == 0 || !isLocalGood)
            {
                return false;
            }
        }

        int min = 5;
        float prob = 0;

        int oldlvl = curTridLvl;
        if (2.5f < tired)
        {
            min = 12;
            prob = 0.5f;
            curTridLvl = 4;
        }
        else if (1.9f < tired)
        {
            min = 20;
            prob = 0.5f;
            curTridLvl = 3;
        }
        else if(1.3f < tired)
        {
            min = 30;
            prob = 0.2f;
            curTridLvl = 2;
        }
        else if (1.0f < tired)
        {
            min = 35;
            prob = 0.10f;
            curTridLvl = 1;
        }
        else
        {
            min = 45;
            prob = 0.01f;
            curTridLvl = 0;
        }
        if (0 < coolDay)
        {
            coolDay--;
            if (coolDay == 0)
            {
                if (3 <= curTridLvl)
                {
                    curTridLvl = 5;
                    min = 1;prob = 1f;
                }
            }
            else
            {
                return false;
            }
        }
        string des = string.Empty;
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        if (day % min == 0 && Random.Range(0, 1f) < prob)
        {
            if (curTridLvl == 0)
            {
                int[] subint = new int[1] { 42 };
                int sub = Random.Range(0, subint.Length);
                des = LgManager.GetEventDes(subint[sub]);
                Game.GameDataManager.AddShengWang(2);
                this.isFirstJG = true;
            }
            else if (curTridLvl == 1)
            {
                int[] subint = new int[3] { 16, 17, 18 };
                int sub = Random.Range(0, subint.Length);
                des = LgManager.GetEventDes(subint[sub]);
                Game.GameDataManager.AddShengWang(-2);
                this.isFirstJG = true;

            }
            else if (curTridLvl == 2)
            {
                int[] subint = new int[2] { 19, 20 };
                int sub = Random.Range(0, subint.Length);
                des = LgManager.GetEventDes(subint[sub]);
                Game.GameDataManager.AddShengWang(-4);
                this.isFirstJG = true;

            }
            else if (curTridLvl == 3)
            {
                int[] subint = new int[2] { 23, 24 };
                int sub = Random.Range(0, subint.Length);
                long sample = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                int expendm = 5000+10000*lvl*Random.Range(0, 5)+ (int)(sample*0.001f);
                expendm = Mathf.Min(300000, expendm);

                int realm= Game.GameDataManager.DeductMoney2(expendm);
                Game.GameDataManager.AddShengWang(-10);

                string born = string.Format(LgManager.GetEventDes(subint[sub]), LgManager.GetMoneyStr(realm));
                des = born;
                info.isShowMoney = true;

                this.isFirstJG = true;
            }
            else if (curTridLvl == 4 && isFirstJG)
            {
                this.isFirstJG = false;
                int[] subint = new int[1] { 21 };
                int sub = Random.Range(0, subint.Length);
                long sample = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                int expendm = 20000+10000*lvl* Random.Range(1, 5)+ (int)(sample*0.01f);
                expendm = Mathf.Min(8888888, expendm);

                int realm = Game.GameDataManager.DeductMoney2(expendm);
                Game.GameDataManager.AddShengWang(-20);
                string born = string.Format(LgManager.GetEventDes(subint[sub]), LgManager.GetMoneyStr(realm));
                info.isShowMoney = true;
                des = born;
            }
            else if (curTridLvl == 4 && !isFirstJG)
            {
                int[] subint = new int[1] { 22 };
                int sub = Random.Range(0, subint.Length);
                long sample = Game.GameDataManager.HotelMoney;
                int lvl = Game.GameDataManager.HotelLvl;

                int expendm =100000+50000*lvl* Random.Range(1, 5) + (int)(sample * 0.01f);
                expendm = Mathf.Min(1000000, expendm);

                int realm = Game.GameDataManager.DeductMoney2(expendm);

                Game.GameDataManager.AddShengWang(-30);
                coolDay = 30;
                string born = string.Format(LgManager.GetEventDes(subint[sub]), LgManager.GetMoneyStr(realm),coolDay);
                info.isShowMoney = true;
                des = born;
            }
            else if (5 <= curTridLvl)
            {
                int[] subint = new int[1] { 43 };
                int sub = Random.Range(0, subint.Length);

                string born = string.Format(LgManager.GetEventDes(subint[sub]));
                des = born;
            }
            
            info.title=string.Empty;
            info.des = des;
            info.btnTitle[0] = LgManager.GetLgById(34);
            info.onClickEvent = new PopBoxDelegate(this.BoxClick1);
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
        Game.Instance.BackToMainUI();

        IsDone = true;
        return 0;
    }
}
