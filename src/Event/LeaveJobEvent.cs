/*
 * Reports staff who leave their jobs. Update passes the leaveList field to
 * GameDataManager.LeaveJobEvent and reads it afterwards. An empty list ends the event with no box;
 * otherwise a box shows the count with a list button and a confirm button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeaveJobEvent : GameEvent
{
    private List<PeopleInfo> leaveList=new List<PeopleInfo>();
    public LeaveJobEvent(int beginTime) :
        base(beginTime)
    {
        EventType = GameEventType.event_leaveJob;
    }

    public LeaveJobEvent()
        : base()
    {
        EventType = GameEventType.event_leaveJob;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        Game.GameDataManager.LeaveJobEvent(leaveList);
        if (leaveList.Count == 0)
        {
            IsDone = true;
            return true;
        }
        PopBoxInfo info = new PopBoxInfo(String.Empty);

        info.title = string.Empty;
        info.des = string.Format( LgManager.GetEventDes(4), leaveList.Count);
        info.btnTitle[0] = LgManager.GetLgById(92);//列表
        info.btnTitle[1] = LgManager.GetLgById(34);//确定
        info.onClickEvent = new PopBoxDelegate(BoxClick);
        Game.Instance.PopBox.Show(info);

        return true;
    }

    protected int BoxClick(int type)
    {
        // Button 0 opens PeopleListUI on leaveList and returns 1 without setting IsDone, so only
        // the other button finishes the event.
        if (type == 0)
        {
            Game.Instance.PeopleListUI.Show(leaveList, LgManager.GetLgById(122));
            return 1;
        }
        IsDone = true;
        return 0;
    }
}
