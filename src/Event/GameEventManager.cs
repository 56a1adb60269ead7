/*
 * Owns the ordered list of pending game events and decides which one runs next on a given day. A
 * new game seeds the department events plus the first day's settlement and next-day events. Each
 * daily settlement then queues the next day's pair and adds calendar and random events dated
 * today. RunNextEvent runs at most one event per call and returns false once nothing eligible is
 * left for that day. Save writes the list as XML and Open rebuilds it through CreateEvent, storing
 * types and priorities as enum integers.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

// 事件管理：事件列表和日历
public class GameEventManager : IGameManager
{
    // 按加入的顺序保存
    private List<GameEvent> eventList = new List<GameEvent>();

    /// <summary>
    /// There is no null or duplicate check; a null entry would fail when RunNextEvent reads IsDone.
    /// </summary>
    public void AddGameEvent(GameEvent ev)
    {
        eventList.Add(ev);
    }

    public void RemoveAllEvent()
    {
        eventList.Clear();
    }

    // 新游戏：四个部门的事件每天都有，以及第一天的结算和下一天
    public void InitInfo()
    {
        // Clearing first means starting a new game over a loaded one keeps no old events.
        RemoveAllEvent();
        AddGameEvent(new CaiWuBuEvent(1));
        AddGameEvent(new GongChengBuEvent(1));
        AddGameEvent(new KeFangBuEvent(1));
        AddGameEvent(new XingZhengBuEvent(1));
        AddGameEvent(new DailySettlementEvent(1));
        AddGameEvent(new NextDayEvent(1));
    }

    /// <summary>
    /// 执行当天下一个该执行的事件，没有则返回false
    /// </summary>
    public bool RunNextEvent(int day)
    {
        // 玩家点击弹框后完成的事件，移出列表
        for (int i = eventList.Count - 1; i >= 0; i--)
        {
            // The loop runs backwards so RemoveAt does not shift entries that have not been
            // visited yet.
            if (eventList[i].IsDone)
            {
                eventList.RemoveAt(i);
            }
        }

        // 优先级高的先执行，同级按加入的顺序；过了结束日的事件没完成就继续执行（演唱会结束后一天出结果）
        GameEvent next = null;
        foreach (GameEvent ev in eventList)
        {
            // This skips events that have not started yet or have already run today; EndDay is not
            // consulted.
            if (day < ev.BeginDay || ev.LastDay == day)
            {
                continue;
            }
            // The strict comparison keeps the earliest-added event among equal priorities. For
            // example, with two low events and one medium event, the medium runs first, then the
            // two low ones in list order on the next calls.
            if (next == null || next.Priority < ev.Priority)
            {
                next = ev;
            }
        }
        if (next == null)
        {
            // False tells the caller the day has nothing left to run.
            return false;
        }

        // Update has to reach the base class so LastDay is set; otherwise the same event is chosen
        // again on the next call.
        next.Update(day);
        if (next.IsDone)
        {
            // Events that finish inside Update are dropped now; those finished later by a popup
            // are swept at the top of the next call.
            eventList.Remove(next);
        }
        return true;
    }

    // 每日结算时加入明天的结算、下一天，以及今天的日历事件
    public void DailySettlement(int day)
    {
        // Queuing tomorrow's settlement and next-day events here is what keeps the day chain
        // going; without them the queue would stop after today.
        AddGameEvent(new DailySettlementEvent(day + 1));
        AddGameEvent(new NextDayEvent(day + 1));

        // The calendar uses 30-day months, so t.day 30 is the last day of every month; for
        // example, day 91 is April 1 of year 1.
        TimeInfo t = GlobaleData.GetTimeInfo(day);
        bool isOther = true;
        // isOther records whether a fixed calendar event was added; only days without one may roll
        // a random event.
        if (t.day == 1)
        {
            AddGameEvent(new NoPeopleEvent(day));
            AddGameEvent(new OtherBirthdayEvent(day));
            isOther = false;
        }
        if (t.day == 10)
        {
            AddGameEvent(new LeaveJobEvent(day));
            isOther = false;
        }
        if (t.day == 30)
        {
            // 月底发工资，每季度末提示升星，然后暂停
            AddGameEvent(new PayoffEvent(day));
            // Months 3, 6, 9 and 12 qualify, so a star review closes each quarter.
            if (t.month % 3 == 0)
            {
                AddGameEvent(new UpdateStarEvent(day));
            }
            AddGameEvent(new PauseEvent(day));
            isOther = false;
        }
        // February 1 is also a day 1, so isOther is already false from the first block.
        if (t.month == 2 && t.day == 1)
        {
            AddGameEvent(new NianZhongJiangEvent(day));
        }
        if (t.month == 4 && t.day == 1)
        {
            // For day 91 (April 1, year 1) this passes 91 and 100.
            AddGameEvent(new YanChangHuiEvent(day, day + 9));
        }
        if (t.month == 8 && t.day == 8)
        {
            AddGameEvent(new SolbevanBirthdayEvent(day));
            isOther = false;
        }

        // 随机事件
        if (isOther && Random.Range(0, 20) == 0)
        {
            // This is reached with a 1 in 20 chance on a plain day. Range(0, 4) then yields 0 to 3
            // with equal odds, so each of the four events has about a 1 in 80 chance, and 3 goes
            // to the default branch.
            switch (Random.Range(0, 4))
            {
                case 0:
                    AddGameEvent(new BaohufeiEvent(day));
                    break;
                case 1:
                    AddGameEvent(new PlayAdsEvent(day));
                    break;
                case 2:
                    AddGameEvent(new DongEvent(day));
                    break;
                default:
                    AddGameEvent(new YuYueEvent(day));
                    break;
            }
        }
    }

    /// <summary>
    /// Elements are separated by newlines and wrapped in a gameeventlist root; an empty list yields
    /// the root with only a newline inside.
    /// </summary>
    public string Save()
    {
        string info = string.Empty;
        foreach (GameEvent ev in eventList)
        {
            // Type, priority and the done flag are written as integers, so reordering
            // GameEventType or EventPriority changes what existing saves load as.
            string tmp = string.Format("<gameevent type=\"{0}\" begin=\"{1}\" end=\"{2}\" priority=\"{3}\" done=\"{4}\" lastday=\"{5}\" {6}/>",
                (int)ev.EventType, ev.BeginDay, ev.EndDay, (int)ev.Priority, ev.IsDone ? 1 : 0, ev.LastDay, ev.SaveOther());
            info = string.Format("{0}\n{1}", info, tmp);
        }
        string eventListStr = string.Format("<gameeventlist>{0}\n</gameeventlist>", info);
        return eventListStr;
    }

    public void Open(XmlElement elm)
    {
        // This replaces the whole list. elm must be the gameeventlist element whose children are
        // the saved events.
        RemoveAllEvent();
        XmlNodeList nodeList = elm.ChildNodes;
        foreach (XmlElement eventElm in nodeList)
        {
            // GetAttribute returns an empty string for an absent attribute, and int.Parse then
            // throws FormatException, stopping the load with the list already cleared.
            GameEventType type = (GameEventType)(int.Parse(eventElm.GetAttribute("type")));
            // The parameterless constructor only sets defaults; each assignment below overwrites
            // them, and OpenOther then reads the subclass's extra attributes.
            GameEvent ev = CreateEvent(type);
            ev.BeginDay = int.Parse(eventElm.GetAttribute("begin"));
            ev.EndDay = int.Parse(eventElm.GetAttribute("end"));
            ev.Priority = (EventPriority)(int.Parse(eventElm.GetAttribute("priority")));
            // Done events are restored as well; the next RunNextEvent sweep removes them.
            ev.IsDone = int.Parse(eventElm.GetAttribute("done")) == 1;
            ev.LastDay = int.Parse(eventElm.GetAttribute("lastday"));
            ev.OpenOther(eventElm);
            AddGameEvent(ev);
        }
    }

    /// <summary>
    /// Maps a stored type back to a fresh instance. event_yuyue and any integer outside the listed
    /// cases fall to the default branch and become YuYueEvent.
    /// </summary>
    private GameEvent CreateEvent(GameEventType type)
    {
        switch (type)
        {
            case GameEventType.event_tips:
                return new TipsEvent();
            case GameEventType.event_dailySettlement:
                return new DailySettlementEvent();
            case GameEventType.event_nextday:
                return new NextDayEvent();
            case GameEventType.event_payoff:
                return new PayoffEvent();
            case GameEventType.event_pause:
                return new PauseEvent();
            case GameEventType.event_caiwubu:
                return new CaiWuBuEvent();
            case GameEventType.event_gongchengbu:
                return new GongChengBuEvent();
            case GameEventType.event_kefangbu:
                return new KeFangBuEvent();
            case GameEventType.event_xingzhengbu:
                return new XingZhengBuEvent();
            case GameEventType.event_nopeopleTips:
                return new NoPeopleEvent();
            case GameEventType.event_otherBirthday:
                return new OtherBirthdayEvent();
            case GameEventType.event_solbevanBirthday:
                return new SolbevanBirthdayEvent();
            case GameEventType.event_leaveJob:
                return new LeaveJobEvent();
            case GameEventType.event_nianzhongjiang:
                return new NianZhongJiangEvent();
            case GameEventType.event_yanchanghui:
                return new YanChangHuiEvent();
            case GameEventType.event_updateStar:
                return new UpdateStarEvent();
            case GameEventType.event_baohufei:
                return new BaohufeiEvent();
            case GameEventType.event_peichang:
                return new PeiChangEvent();
            case GameEventType.event_palyAds:
                return new PlayAdsEvent();
            case GameEventType.event_dong3:
                return new DongEvent();
            default:
                return new YuYueEvent();
        }
    }
}
