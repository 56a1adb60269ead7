/*
 * Sets TurnBased.IsPause and marks itself done in its first update, without showing any dialog.
 */
using UnityEngine;

// 触发一次后，把游戏切换到暂停状态
public class PauseEvent :GameEvent
{
    public PauseEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_pause;
    }

    public PauseEvent()
        : base()
    {
        EventType = GameEventType.event_pause;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        Game.TurnBased.IsPause = true;
        IsDone = true;
        return true;
    }
}
