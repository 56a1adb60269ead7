/*
 * Advances the game one day in a single update: achievement daily settlement, then the line
 * report, then Game.Instance.NextDay. Only the beginTime constructor sets very_low priority.
 */
using UnityEngine;

public class NextDayEvent : GameEvent
{
    public NextDayEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_nextday;
        Priority = EventPriority.very_low;
    }

    public NextDayEvent()
        : base()
    {
        EventType = GameEventType.event_nextday;
    }

    public override bool Update(int day)
    {
        base.Update(day);

        // 事件前可做一些事情
        Game.GameDataManager.ChengJiuM.DailySettlement(day);

        // 生成历史记录 ，要在Game.Instance.NextDay();前面执行
        Game.GameDataManager.AddLineReport();

        Game.Instance.NextDay();

        IsDone = true;
        return true;
    }
}
