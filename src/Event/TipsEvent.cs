/*
 * Shows a two-button box with event description 0 and the literal titles "ok" and "cancel".
 * BoxClick ignores which button was pressed and finishes the event either way.
 */
using System;
using UnityEngine;

public class TipsEvent :GameEvent
{
    public TipsEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_tips;
    }

    public TipsEvent()
        : base()
    {
        EventType = GameEventType.event_tips;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        PopBoxInfo info = new PopBoxInfo(String.Empty);
        info.title = string.Empty;
        info.des = LgManager.GetEventDes(0);
        info.btnTitle[0] = "ok";
        info.btnTitle[1] = "cancel";
        info.onClickEvent = new PopBoxDelegate(BoxClick);
        Game.Instance.PopBox.Show(info);
        return true;
    }

    protected int BoxClick(int type)
    {
        IsDone = true;
        return 0;
    }
}
