/*
 * Runs a high-priority timed event that acts on three days of its span, counted through the base
 * class's GetWhatDay and GetDuration. On its first day it stores a value from
 * LgManager.RandomMingXin in mingxin and announces the EndDay date. On the last day it checks
 * GetIsCanCheckIn and the usable room count, then shows a pop-up for one of three outcomes. On the
 * day after that, a closing pop-up adds 30 to AddShengWang and a rate bonus, then finishes the
 * event. mingxin is saved and loaded so the later days can reuse it after a reload.
 */
using System.Xml;
using UnityEngine;

public class YanChangHuiEvent : GameEvent
{
    string mingxin;//明信述

    //constructed
    public YanChangHuiEvent(int beginTime, int endTime)
        : base(beginTime)
    {
        // EndDay supplies the month and day shown in the first-day announcement.
        EndDay = endTime;
        Priority = EventPriority.high;
        EventType = GameEventType.event_yanchanghui;
    }
    public YanChangHuiEvent()
    {
        EndDay = 0;
        Priority = EventPriority.high;
        EventType = GameEventType.event_yanchanghui;
    }
    
    public override string SaveOther()
    {
        // Only mingxin is stored as an extra attribute; the name must match the one OpenOther
        // reads.
        string str = string.Format("mingxin=\"{0}\"", mingxin);
        return str;
    }

    public override void OpenOther(XmlElement elm)
    {
        mingxin = elm.GetAttribute("mingxin");
    }

    public override bool Update( int day)
    {
        base.Update(day);

        int duration = GetDuration();
        int d = GetWhatDay(day);
        // First day: mingxin must be set here before the last-day text formats it.
        if (d == 1)
        {
            mingxin = LgManager.RandomMingXin();
            TimeInfo info = GlobaleData.GetTimeInfo(EndDay);
            PopBoxInfo pinfo = new PopBoxInfo(string.Empty);

            pinfo.title = string.Empty;
            pinfo.des = string.Format(LgManager.GetEventDes(13), info.month, info.day,mingxin);
            pinfo.btnTitle[0] = LgManager.GetLgById(34);
            pinfo.onClickEvent = new PopBoxDelegate(BoxClick1);
            Game.Instance.PopBox.Show(pinfo);
            return true;
        }
        else if (d == duration)
        {
            bool isLocalGood = Game.GameDataManager.GetIsCanCheckIn();
            int roomCount = Game.GameDataManager.GetCurCanUseRoomNum();
            // Three outcomes. Check-in possible with at least one room uses text 14, and its click
            // adds rate 2. GetIsCanCheckIn false uses text 44. Check-in possible but zero usable
            // rooms uses text 59. Both failing cases apply AddShengWang(-10) and finish the event
            // on click.
            if (isLocalGood && 0 < roomCount)
            {

                PopBoxInfo pinfo = new PopBoxInfo(string.Empty);

                pinfo.title = string.Empty;
                pinfo.des = string.Format(LgManager.GetEventDes(14),mingxin);
                pinfo.btnTitle[0] = LgManager.GetLgById(34);
                pinfo.onClickEvent = new PopBoxDelegate(BoxClick2);
                Game.Instance.PopBox.Show(pinfo);
            }
            else if(!isLocalGood)
            {
                PopBoxInfo pinfo = new PopBoxInfo(string.Empty);

                pinfo.title = string.Empty;
                pinfo.des = string.Format(LgManager.GetEventDes(44));
                pinfo.btnTitle[0] = LgManager.GetLgById(34);
                pinfo.onClickEvent = new PopBoxDelegate(BoxClick3);
                Game.Instance.PopBox.Show(pinfo);
                Game.GameDataManager.AddShengWang(-10);

            }
            else
            {

                PopBoxInfo pinfo = new PopBoxInfo(string.Empty);

                pinfo.title = string.Empty;
                pinfo.des = string.Format(LgManager.GetEventDes(59));
                pinfo.btnTitle[0] = LgManager.GetLgById(34);
                pinfo.onClickEvent = new PopBoxDelegate(BoxClick3);
                Game.Instance.PopBox.Show(pinfo);
                Game.GameDataManager.AddShengWang(-10);
            }
            // Returns true on the first and last day; every other day, including the day after the
            // last, returns false.
            return true;
        }
        else if (d == 1 + duration)
        {
            PopBoxInfo pinfo = new PopBoxInfo(string.Empty);

            pinfo.title = LgManager.GetLgById(132);
            pinfo.des = string.Format(LgManager.GetEventDes(45), Game.GameDataManager.GetHotleFullName());
            pinfo.btnTitle[0] = LgManager.GetLgById(133);
            pinfo.onClickEvent = new PopBoxDelegate(BoxClick4);
            Game.Instance.PopBox.Show(pinfo);
        }
        return false;
    }
    protected int BoxClick1(int type)
    {
        return 0;
    }
    /// <summary>
    /// Final reward: 30 to AddShengWang and 3 to AddKeLiuLiangRate, then the event finishes.
    /// </summary>
    protected int BoxClick4(int type)
    {
        int amount = 30;
        string str = string.Format(LgManager.GetLgById(134), amount);
        Game.Instance.LogTextUI.Show(str, LogType.LogType_good);

        Game.GameDataManager.AddShengWang(amount);

        Game.GameDataManager.AddKeLiuLiangRate(3);

        IsDone = true;
        return 0;
    }
    /// <summary>
    /// Unlike BoxClick3, this handler does not set IsDone.
    /// </summary>
    protected int BoxClick2(int type)
    {
        Game.GameDataManager.AddKeLiuLiangRate(2);

        return 0;
    }
    protected int BoxClick3(int type)
    {
        IsDone = true;
        return 0;
    }

}
