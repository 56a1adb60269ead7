/*
 * Tests the rules under the gameplay through Play's helpers: the math and calendar functions in
 * GlobaleData, room upgrade and expansion costs and durations, save and load round trips, the
 * event calendar, the turn loop, recruitment and resume expiry, and achievement counters. Most
 * tests start with NewGame and then call GameDataManager objects directly. They move days on with
 * NextDay or DailySettlement rather than in real time, and go through commands only where the UI
 * flow itself is under test.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// 玩法背后的规则：曲线和日历、房间的花费和工期、存档、事件日历、回合、招聘期限、成就计数
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void GlobaleData_CurvesAndCalendar()
    {
        // LinearFunc maps 0..10 onto 0..100, so 5 gives 50. The input 20 gives 200, which shows
        // the line is extended past the range, not clamped.
        Assert.Equal(50f, GlobaleData.LinearFunc(0, 10, 0, 100, 5));
        Assert.Equal(200f, GlobaleData.LinearFunc(0, 10, 0, 100, 20));
        // Three points fix the parabola: 0.58 at x = 1 and x = 5, and 0.88 at the middle x = 3. So
        // y = 0.88 - 0.075(x - 3)², which gives 0.805 at x = 2.
        Assert.Equal(0.58f, GlobaleData.ParabolaFunc(1, 5, 0.58f, 0.88f, 1), 5);
        Assert.Equal(0.58f, GlobaleData.ParabolaFunc(1, 5, 0.58f, 0.88f, 5), 5);
        Assert.Equal(0.88f, GlobaleData.ParabolaFunc(1, 5, 0.58f, 0.88f, 3), 5);
        Assert.Equal(0.805f, GlobaleData.ParabolaFunc(1, 5, 0.58f, 0.88f, 2), 5);
        // Fun_Line falls from 1 at x = 1 to 0.8 at x = 100. The last argument of Assert.Equal is
        // the number of decimal places compared.
        Assert.Equal(1f, GlobaleData.Fun_Line(1, 100, 0.8f, 1), 5);
        Assert.Equal(0.8f, GlobaleData.Fun_Line(1, 100, 0.8f, 100), 5);

        // 正态分布：两万个样本的均值和标准差
        double sum = 0;
        // The variance is E[v²] - mean². The ±0.1 tolerance relies on a truly random source; under
        // FixRandom every sample would be equal and the deviation 0.
        double sum2 = 0;
        for (int i = 0; i < 20000; i++)
        {
            float v = GlobaleData.NormalRand(5, 2);
            sum += v;
            sum2 += v * v;
        }
        double mean = sum / 20000;
        Assert.InRange(mean, 4.9, 5.1);
        Assert.InRange(System.Math.Sqrt(sum2 / 20000 - mean * mean), 1.9, 2.1);

        // 每月30天、每年12个月，第1天是星期一
        TimeInfo t = GlobaleData.GetTimeInfo(30);
        // Day 30 is the last day of month 1, day 31 is the first of month 2, and day 361 = 12 × 30
        // + 1 opens year 2.
        Assert.Equal(new int[] { 1, 1, 30, 1 }, new int[] { t.year, t.month, t.day, t.weekDay });
        t = GlobaleData.GetTimeInfo(31);
        Assert.Equal(new int[] { 1, 2, 1, 2 }, new int[] { t.year, t.month, t.day, t.weekDay });
        t = GlobaleData.GetTimeInfo(361);
        Assert.Equal(new int[] { 2, 1, 1, 3 }, new int[] { t.year, t.month, t.day, t.weekDay });
        Assert.False(GlobaleData.IsWeekend(GlobaleData.GetTimeInfo(5)));
        Assert.True(GlobaleData.IsWeekend(GlobaleData.GetTimeInfo(6)));
        Assert.True(GlobaleData.IsWeekend(GlobaleData.GetTimeInfo(7)));
        Assert.False(GlobaleData.IsWeekend(GlobaleData.GetTimeInfo(8)));
    }

    [Fact]
    public void RoomInfo_CostsTimesAndCompletion()
    {
        NewGame("如家");
        RoomInfo room = Data.GetRoomInfo(RoomType.RoomType_danrenjian);
        int cost = 0;
        int time = 0;
        // Both values are written through ref. The GetExpandFinalCost call for 5 rooms overwrites
        // the same two variables.
        room.GetUpgradeFinalCost(ref cost, ref time);
        Assert.Equal(new int[] { 23760, 15 }, new int[] { cost, time });
        room.GetExpandFinalCost(ref cost, ref time, 5);
        Assert.Equal(new int[] { 126853, 53 }, new int[] { cost, time });
        Assert.Equal(11670, Data.GetRoomInfo(RoomType.RoomType_shangwu).GetUnLockCost());
        Assert.Equal(1012160, Data.GetRoomInfo(RoomType.RoomType_zongtongfang).GetUnLockCost());

        // 工期一天天过完才升级、扩建
        room.BeginUpgrade();
        // The upgrade time read above is 15 days. After 14 settlements the level is still 1, and
        // the 15th settlement raises it.
        for (int i = 0; i < 14; i++)
        {
            room.DailySettlement();
        }
        Assert.Equal(1, room.Level);
        room.DailySettlement();
        Assert.Equal(2, room.Level);
        Assert.Equal(100, room.Price);
        // Starting from 10 rooms, the count is still 10 after one settlement and 13 after the
        // second.
        room.BeginExpand(3, 2);
        room.DailySettlement();
        Assert.Equal(10, room.RoomCount);
        room.DailySettlement();
        Assert.Equal(13, room.RoomCount);
        Assert.Contains("单人间扩建完成，现有13间", Data.GetReportStr());
    }

    // 存档文本，去掉保存时间
    private string SaveText(int index)
    {
        // Writes hotel_{index}.xml into the test's own directory.
        Data.SaveFile(index);
        string text = File.ReadAllText(Path.Combine(Dir, string.Format("hotel_{0}.xml", index)));
        // Strips the time and time2 attributes so that two saves of the same state compare as
        // equal text.
        return Regex.Replace(text, " time=\"[^\"]*\" time2=\"[^\"]*\"", string.Empty);
    }

    [Fact]
    public void SaveFile_WrittenAndReadBack()
    {
        // 逗号作小数点的系统上（入住率存成逗号分隔的小数）
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        NewGame("存档");
        HireCore();
        Hire(DepType.DepType_kefang);
        // Sets up unfinished work of several kinds for the save to carry: a room upgrade, a
        // department upgrade, a room expansion, a school recruitment campaign and an added event.
        Data.GetRoomInfo(RoomType.RoomType_dachuangfang).BeginUpgrade();
        Data.GetDepartInfo(DepType.DepType_kefang).BeginUpgrade();
        Data.GetRoomInfo(RoomType.RoomType_qinglvfang).BeginExpand(2, 9);
        Data.BeginZhaoPin(ZhaoPingType.ZhaoPingType_xuexiao);
        Data.GameEventM.AddGameEvent(new BaohufeiEvent(20));
        RunUntil(6);
        // The remaining upgrade days and the school applicant count are recorded before saving,
        // and must match after loading.
        int[] before = new int[] { Data.GetRoomInfo(RoomType.RoomType_dachuangfang).UpgradeTime,
            Data.GetDepartInfo(DepType.DepType_kefang).UpgradeTime, Data.GetZhaoPinInfo(ZhaoPingType.ZhaoPingType_xuexiao).GetCurPeopleCount() };
        float[] rates = new float[5];
        for (int i = 0; i < rates.Length; i++)
        {
            rates[i] = Data.GetRoomInfo(RoomType.RoomType_danrenjian).GetUseRoomRateByDay(i + 1);
        }
        string saved = SaveText(0);

        Restart();
        // Loads slot 0 from the main menu by clicking the first save cell.
        Run("call MainUI Load", "click SaveFileUI/Scroll View/Content/cell(Clone)#0");
        Assert.Equal(6, Data.Day);
        Assert.Equal("存档", Data.HotleName);
        Assert.Equal(2, Data.GetDepartInfo(DepType.DepType_kefang).PeopleCount());
        Assert.Equal(before, new int[] { Data.GetRoomInfo(RoomType.RoomType_dachuangfang).UpgradeTime,
            Data.GetDepartInfo(DepType.DepType_kefang).UpgradeTime, Data.GetZhaoPinInfo(ZhaoPingType.ZhaoPingType_xuexiao).GetCurPeopleCount() });
        Assert.Equal(25, Data.GetZhaoPinInfo(ZhaoPingType.ZhaoPingType_xuexiao).Time);
        for (int i = 0; i < rates.Length; i++)
        {
            Assert.Equal(rates[i], Data.GetRoomInfo(RoomType.RoomType_danrenjian).GetUseRoomRateByDay(i + 1));
        }
        // The event added with 20 appears in the save with begin="20". Saving the loaded game
        // again to slot 1 must then give exactly the same text.
        Assert.Contains("type=\"16\" begin=\"20\"", saved);
        // 读回来再存，内容一字不差：房间、部门、员工、招聘、事件
        Assert.Equal(saved, SaveText(1));

        // 入职满一年的涨薪、培训时的成长因子：读档后照旧
        PeopleInfo clerk = Hire(DepType.DepType_gongcheng);
        // Advances to a day where (Day - EntryTime + 1) is a multiple of 360. With EntryTime 6
        // that is day 365, since 365 - 6 + 1 = 360. The settlement on that day produces the growth
        // wage.
        while ((Data.Day - clerk.EntryTime + 1) % 360 != 0)
        {
            Data.NextDay();
        }
        clerk.DailySettlement();
        Assert.True(0 < clerk.GrowthWages);
        Data.SaveFile(1);
        Restart();
        Run("call MainUI Load", "click SaveFileUI/Scroll View/Content/cell(Clone)#1");
        DepInfo dep = Data.GetDepartInfo(DepType.DepType_gongcheng);
        List<CellDataInfo> staff;
        dep.GetPeopleList(out staff);
        // Matches the loaded employee to the original by JobNumber, since they are different
        // objects.
        PeopleInfo loaded = (PeopleInfo)staff.Find(delegate (CellDataInfo p) { return ((PeopleInfo)p).JobNumber == clerk.JobNumber; });
        Assert.Equal(clerk.GetWages(), loaded.GetWages());
        // With the random source fixed, training the original and the loaded employee must give
        // the same ability gain, to 3 decimal places, using the loaded department for both.
        FixRandom();
        float ability = clerk.Ability;
        clerk.PeiXun(dep);
        float loadedAbility = loaded.Ability;
        loaded.PeiXun(dep);
        Assert.True(0 < clerk.Ability - ability);
        Assert.Equal(clerk.Ability - ability, loaded.Ability - loadedAbility, 3);
    }

    // 事件管理器里事件的类型和开始日（按存档里的顺序）
    private string Calendar(int day)
    {
        // Clears all events and runs the settlement for the given day only. It then pulls type,
        // begin and end out of the event manager's Save text, where end may be negative, and turns
        // each type number into its GameEventType name.
        Data.GameEventM.RemoveAllEvent();
        Data.GameEventM.DailySettlement(day);
        MatchCollection found = Regex.Matches(Data.GameEventM.Save(), "type=\"(\\d+)\" begin=\"(\\d+)\" end=\"(-?\\d+)\"");
        List<string> list = new List<string>();
        foreach (Match m in found)
        {
            list.Add(string.Format("{0}:{1}-{2}", (GameEventType)int.Parse(m.Groups[1].Value), m.Groups[2].Value, m.Groups[3].Value));
        }
        return string.Join(" ", list.ToArray());
    }

    [Fact]
    public void EventCalendar_MonthEndPayoffThenPause()
    {
        NewGame("如家");
        // 回合里：第30天先月末结算，结算完游戏暂停，继续营业才到第31天
        for (int i = 1; i < 30; i++)
        {
            // 29 direct NextDay calls bring the game from day 1 to day 30 without going through
            // the turn loop or pop boxes.
            Data.NextDay();
        }
        // The 1.1 s wait lets the turn run far enough to show the month-end popup.
        Run("call FuncUI RunClick", "wait 1.1");
        Assert.Equal("月末结算", Shown("PopBox/plane/title"));
        Run("call PopBox BtnClickEvent 1", "wait 1.1");
        Assert.False(IsPopBoxShown());
        Assert.True(Game.TurnBased.IsPause);
        // While paused, even 3 s of waiting leaves the day at 30; only another run click moves it
        // to 31.
        Run("wait 3");
        Assert.Equal(30, Data.Day);
        Run("call FuncUI RunClick", "wait 1.1");
        Assert.Equal(31, Data.Day);

        // 日历：每天的结算加上明天的结算和下一天，以及当天的事件
        string next = "event_dailySettlement:{0}-{0} event_nextday:{0}-{0} ";
        // Each day lists its own events. On day 91, for example, the event spans days 91 to 100.
        Assert.Equal(string.Format(next, 11) + "event_leaveJob:10-10", Calendar(10));
        Assert.Equal(string.Format(next, 31) + "event_payoff:30-30 event_pause:30-30", Calendar(30));
        Assert.Equal(string.Format(next, 32) + "event_nopeopleTips:31-31 event_otherBirthday:31-31 event_nianzhongjiang:31-31", Calendar(31));
        Assert.Equal(string.Format(next, 91) + "event_payoff:90-90 event_updateStar:90-90 event_pause:90-90", Calendar(90));
        Assert.Equal(string.Format(next, 92) + "event_nopeopleTips:91-91 event_otherBirthday:91-91 event_yanchanghui:91-100", Calendar(91));
        Assert.Equal(string.Format(next, 219) + "event_solbevanBirthday:218-218", Calendar(218));
    }

    [Fact]
    public void TurnLoop_WaitsOnThePopBox()
    {
        NewGame("如家");
        Run("wait 3");
        Assert.Equal(1, Data.Day);
        // With the game not yet running, nothing has been reported with the ♢ prefix.
        Assert.Empty(Data.GetReportStr().FindAll(delegate (string s) { return s.StartsWith("♢"); }));

        Run("call FuncUI RunClick", "wait 1.1");
        // A new game has no staff, so the first turn stops on the empty-department tip. Five
        // seconds later the day is still 1, and only pressing button 0 lets day 2 begin.
        Assert.StartsWith("行政部一个人都没有！", Shown("PopBox/plane/des"));
        Run("wait 5");
        Assert.Equal(1, Data.Day);
        Run("call PopBox BtnClickEvent 0", "wait 1.1");
        Assert.Equal(2, Data.Day);
        Assert.Equal("1年1月2日（第2天）", Shown("FuncUI/top/time"));
    }

    [Fact]
    public void ZhaoPinInfo_CampaignAndResumesExpire()
    {
        NewGame("如家");
        ZhaoPinInfo info = Data.GetZhaoPinInfo(ZhaoPingType.ZhaoPingType_shehui);
        // A campaign lasts 30 days. Once it reaches 0 there are applicants, and another 30
        // settlements with no campaign neither add nor drop any.
        info.BeginZhaoPin();
        Assert.Equal(30, info.Time);
        for (int i = 0; i < 30; i++)
        {
            info.DailySettlement();
        }
        Assert.Equal(0, info.Time);
        int count = info.GetCurPeopleCount();
        Assert.True(0 < count);
        for (int i = 0; i < 30; i++)
        {
            info.DailySettlement();
        }
        Assert.Equal(count, info.GetCurPeopleCount());

        // 一星酒店每个渠道最多留15份简历
        for (int i = 0; i < 4; i++)
        {
            // Four more campaigns and 120 settlements still leave exactly 15 resumes.
            info.BeginZhaoPin();
        }
        for (int i = 0; i < 120; i++)
        {
            info.DailySettlement();
        }
        Assert.Equal(15, info.GetCurPeopleCount());

        // 简历放满期限还有效，再过一天就作废
        List<CellDataInfo> people = new List<CellDataInfo>();
        // GetZhaoPingList fills the list passed in, so it must be created first.
        info.GetZhaoPingList(people);
        PeopleInfo first = (PeopleInfo)people[0];
        // Stops on day JianLiTime + JianLiOutTime. For example, JianLiTime 5 and JianLiOutTime 10
        // leave the resume valid on day 15 and expired on day 16.
        while (Data.Day < first.JianLiTime + first.JianLiOutTime)
        {
            Data.NextDay();
        }
        Assert.False(first.IsOutTime());
        Data.NextDay();
        Assert.True(first.IsOutTime());
    }

    [Fact]
    public void ChengJiu_CountersSurviveRestart()
    {
        NewGame("如家");
        ChengJiuManager chengjiu = Data.ChengJiuM;
        for (int i = 0; i < 5; i++)
        {
            chengjiu.AddPalyAdsCount();
        }
        chengjiu.AddDaJieCount();
        chengjiu.AddQingLvRZCount(7);
        chengjiu.AddXiaoZhaoYGCount();
        chengjiu.AddPoChangCount();
        // The counters are settled for day 1 and then saved; the sixth ad count, added after
        // saving, is not.
        chengjiu.DailySettlement(1);
        Data.SaveChengJiu();

        // 没保存的进度：回主菜单就丢了
        chengjiu.AddPalyAdsCount();
        // Going back to the main menu brings the counters back to their saved values, so the ad
        // count reads 5, not 6.
        Game.Instance.BackToMainUI();
        Assert.Equal(5, Data.ChengJiuM.GetPlayAdsCount());

        // After rebuilding the scene, the five counters come back as saved: 5 ads, 1, 7, 1 and 1.
        Restart();
        chengjiu = Data.ChengJiuM;
        Assert.Equal(new int[] { 5, 1, 7, 1, 1 }, new int[] { chengjiu.GetPlayAdsCount(), chengjiu.GetDaJieCount(),
            chengjiu.GetQingLvRuZhuCount(), chengjiu.GetXiaoZhaoPeopleCount(), chengjiu.GetPoChanCount() });
        List<CellDataInfo> list = new List<CellDataInfo>();
        chengjiu.GetChengJiuList(list);
        // The list is indexed by ChengJiuType. With 5 ads watched, the 5-ad achievement is
        // finished but the 15-ad one is not.
        Assert.True(((ChengJiuInfo)list[(int)ChengJiuType.ChengJiuType_playads_5]).IsFinish);
        Assert.False(((ChengJiuInfo)list[(int)ChengJiuType.ChengJiuType_playads_15]).IsFinish);
    }
}
