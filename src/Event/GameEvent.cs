/*
 * Base record for a scheduled game event: its day range, type, priority, done flag and the last
 * day it ran. Subclasses override virtual hooks to act on a day and to save and load extra
 * attributes.
 */
using System.Xml;

// 游戏事件基类：从BeginDay开始，到EndDay（-1表示每天都有）
public class GameEvent
{
    /// <summary>
    /// Leaves BeginDay, EndDay and LastDay at 0 and IsDone false; loading uses this and then
    /// assigns the saved values.
    /// </summary>
    public GameEvent()
    {
        Priority = EventPriority.low;
    }

    public GameEvent(int beginTime)
    {
        BeginDay = beginTime;
        EndDay = beginTime;
        Priority = EventPriority.low;
    }

    public int BeginDay { get; set; }

    /// <summary>
    /// 结束日，-1表示从开始日起每天都执行
    /// </summary>
    public int EndDay { get; set; }

    public GameEventType EventType { get; set; }

    public EventPriority Priority { get; set; }

    public bool IsDone { get; set; }

    /// <summary>
    /// 最后一次执行的日子，一天只执行一次
    /// </summary>
    public int LastDay { get; set; }

    /// <summary>
    /// 执行事件，子类先调用基类；返回值表示今天事件是否起了作用（管理器不依赖它）
    /// </summary>
    public virtual bool Update(int day)
    {
        // GameEventManager skips an event whose LastDay equals today, so this write is what keeps
        // it from being picked again on the same day.
        LastDay = day;
        return true;
    }

    // 今天是事件的第几天
    public int GetWhatDay(int day)
    {
        // BeginDay 5 and day 7 give 3.
        return day - BeginDay + 1;
    }

    // 事件持续的天数
    public int GetDuration()
    {
        // BeginDay 5 and EndDay 7 give 3 days.
        return EndDay - BeginDay + 1;
    }

    // 子类额外需要保存的属性
    public virtual string SaveOther()
    {
        // The returned text is placed inside the saved XML element just before "/>", so it must be
        // attribute text such as name="value".
        return string.Empty;
    }

    public virtual void OpenOther(XmlElement elm)
    {
    }
}
