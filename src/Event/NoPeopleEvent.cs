/*
 * Warns when a department has no staff. Update checks four departments in a fixed order and names
 * the first one whose PeopleCount is zero. The box has one button, and pressing it finishes the
 * event.
 */
using System;
using UnityEngine;

// 部门里没有人提醒
public class NoPeopleEvent : GameEvent
{
    public NoPeopleEvent(int beginTime) : 
        base(beginTime)
    {
        Priority = EventPriority.high;
        EventType = GameEventType.event_nopeopleTips;
    }

    public NoPeopleEvent() : 
        base()
    {
        Priority = EventPriority.high;
        EventType = GameEventType.event_nopeopleTips;
    }

    public override bool Update(int day)
    {
        base.Update(day);

        DepInfo info=Game.GameDataManager.GetDepartInfo(DepType.DepType_xingzheng);
        DepInfo info2=Game.GameDataManager.GetDepartInfo(DepType.DepType_caiwu);
        DepInfo info3=Game.GameDataManager.GetDepartInfo(DepType.DepType_gongcheng);
        DepInfo info4=Game.GameDataManager.GetDepartInfo(DepType.DepType_kefang);

        string name=string.Empty;

        // The order matters: if xingzheng and caiwu are both empty, only xingzheng's name is
        // shown, because each later check runs only when every earlier department has people.
        if (info.PeopleCount() == 0)
        {
            name = info.GetName();
        }
        else if (info2.PeopleCount() == 0)
        {
            name = info2.GetName();
        }
        else if (info3.PeopleCount() == 0)
        {
            name = info3.GetName();
        }
        else if (info4.PeopleCount() == 0)
        {
            name = info4.GetName();
        }
        else
        {
            // When all four departments are staffed, the event ends at once with no box, and
            // Update returns false.
            IsDone = true;
            return false;
        }

        PopBoxInfo boxInfo = new PopBoxInfo(String.Empty);
        boxInfo.title = string.Empty;
        boxInfo.des = string.Format(LgManager.GetEventDes(15), name);
        boxInfo.btnTitle[0] = LgManager.GetLgById(34);
        boxInfo.onClickEvent = new PopBoxDelegate(BoxClick);
        Game.Instance.PopBox.Show(boxInfo);
        return true;
    }

    protected int BoxClick(int type)
    {
        IsDone = true;
        return 0;
    }
}
