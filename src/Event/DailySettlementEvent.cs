/*
 * Runs Game.Instance.DailySettlement and finishes in the same update; both constructors give it
 * medium priority, above the very_low that NextDayEvent's beginTime constructor sets.
 */
using UnityEngine;

public class DailySettlementEvent : GameEvent
{
    public DailySettlementEvent(int beginTime):
        base(beginTime)
    {
        // 这里优先级比NextDayEvent高
        Priority = EventPriority.medium;
        EventType = GameEventType.event_dailySettlement;
    }

    public DailySettlementEvent()
        : base()
    {
        Priority = EventPriority.medium;
        EventType = GameEventType.event_dailySettlement;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        Game.Instance.DailySettlement();

        IsDone = true;
        return true;
    }
}
