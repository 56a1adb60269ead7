using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// 每项玩法一个测试：像玩家一样点击、等待，看屏幕和游戏状态
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void Start_MainMenuShowsAndLoadListsTheSlots()
    {
        Assert.Equal("[]", Shown("MainUI/load"));
        Assert.Null(Shown("FuncUI/top/hotel"));

        Run("call MainUI Load");
        Assert.Equal("读取游戏", Shown("SaveFileUI/title"));
        Assert.Equal("存档1", Shown("SaveFileUI/Scroll View/Content/cell(Clone)#0/title"));
        Assert.Equal("空存档", Shown("SaveFileUI/Scroll View/Content/cell(Clone)#1/info"));
        Assert.Equal("点击开启新的存档位", Shown("SaveFileUI/Scroll View/Content/cell(Clone)#2/info"));
    }

    [Fact]
    public void NewGame_EmptyNameRefusedThenHotelScreenShown()
    {
        Run("call MainUI Begin", "call InputUI BtnClickEvent 0");
        Assert.Equal("给酒店起个名字", Shown("InputUI/plane/title"));
        Assert.Null(Shown("FuncUI/top/hotel"));

        Run("type InputUI/plane/inputNode/InputField 如家", "call InputUI BtnClickEvent 0");
        Assert.Null(Shown("InputUI/plane/title"));
        Assert.Null(Shown("MainUI/load"));
        Assert.Equal("如家大酒店", Shown("FuncUI/top/hotel"));
        Assert.Equal("资金：¥400,000", Shown("FuncUI/top/totalMoney"));
        Assert.Equal("星级：1星级", Shown("FuncUI/top/level"));
        Assert.Equal("声望：100", Shown("FuncUI/top/shengwang"));
        Assert.Equal("1年1月1日（第1天）", Shown("FuncUI/top/time"));
        Assert.Equal("星期一", Shown("FuncUI/top/week"));
    }

    [Fact]
    public void Time_DaysPassWithIncomeAndCurvesPauseBlinksMonthEndPayoff()
    {
        NewGame("如家");
        // 没人上班：没有收入
        RunUntil(3);
        int income = 0;
        int pay = 0;
        Data.GetRoomPayOff(ref pay, ref income);
        Assert.Equal(0, income);

        HireCore();
        Run("call FuncUI RunClick");
        Assert.Equal("[暂停营业]", Shown("FuncUI/ui/Content/run"));
        Assert.Null(Shown("FuncUI/top/pause"));
        RunUntil(8);
        Data.GetRoomPayOff(ref pay, ref income);
        Assert.True(0 < income);
        Assert.Equal("1年1月8日（第8天）", Shown("FuncUI/top/time"));
        Assert.Equal("星期一", Shown("FuncUI/top/week"));
        List<CellDataInfo> curves;
        Data.GetLineChatList(out curves);
        // 每个开着的房型一条入住率曲线：本月结算过的每天（1到7日）一个值
        Assert.Equal(4, curves.Count);
        for (int i = 0; i < curves.Count; i++)
        {
            LineChatinfo curve = (LineChatinfo)curves[i];
            string cell = "FuncUI/Scroll View/Content/cell(Clone)#" + i;
            Assert.Equal(curve.title, Shown(cell + "/title"));
            string[] ys = new string[7];
            for (int j = 0; j < ys.Length; j++)
            {
                ys[j] = curve.vec[j].y.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
            }
            Assert.Equal(string.Join(" ", ys), Shown(cell + "/linechat"));
        }

        // 暂停：暂停字样闪烁，日子不走
        int day = Data.Day;
        Run("wait 1.1");
        string pause1 = Shown("FuncUI/top/pause");
        Run("wait 1.1");
        string pause2 = Shown("FuncUI/top/pause");
        Assert.StartsWith("暂停", pause1);
        Assert.NotEqual(pause1, pause2);
        Assert.Equal(day, Data.Day);

        // 月底结算：明细列表，结算后扣掉支出
        RunUntil(31, IsPopBox("月末结算"));
        Assert.Equal(30, Data.Day);
        string des = Shown("PopBox/plane/des");
        Assert.Contains("客房收入：", des);
        Run("call PopBox BtnClickEvent 0");
        Assert.StartsWith("部门：行政部", Shown("MonthSettleUI/Scroll View/Content/cell(Clone)#0/text1"));
        Run("call MonthSettleUI BackClick");
        int roomPay = 0;
        int depPay = 0;
        Data.GetRoomPayOff(ref roomPay, ref income);
        Data.GetDepPayOff(ref depPay, ref income);
        int total = roomPay + depPay + Data.GetDepWages();
        Assert.Contains("本月总支出：" + LgManager.GetMoneyStr(total), des);
        long money = Data.HotelMoney;
        Run("call PopBox BtnClickEvent 1");
        Assert.Equal(money - total, Data.HotelMoney);
        Assert.False(IsPopBoxShown());
    }

    private static List<CellDataInfo> Candidates()
    {
        List<CellDataInfo> people;
        Data.GetZhaoPingList(out people);
        return people;
    }

    [Fact]
    public void Recruitment_CampaignsCandidatesFilterHireRefuseTimeoutHelp()
    {
        NewGame("如家");
        Run("call FuncUI ZhaoPingClick", "call ZhaoPingUI ZhaoPinFunClick 0");
        Assert.Contains("¥35,000", Shown("PopBox/plane/des"));
        Run("call PopBox BtnClickEvent 0", "call ZhaoPingUI ZhaoPinFunClick 1", "call PopBox BtnClickEvent 0");
        Run("call ZhaoPingUI ZhaoPinFunClick 2", "call PopBox BtnClickEvent 0");
        Assert.Equal(400000L - 35000 - 27000, Data.HotelMoney);
        Assert.Equal("( 剩余30天 )  ( 0/15 )", Shown("ZhaoPingUI/Panel/btn1/leave"));
        Run("call ZhaoPingUI BackClick");

        // 简历陆续到来（头两周里还没有放太久的简历）
        List<CellDataInfo> people = null;
        RunUntil(14, delegate
        {
            Data.GetZhaoPingList(out people);
            return 3 <= people.Count;
        });
        Assert.Equal(string.Format("应聘者：{0}人", people.Count), Shown("FuncUI/ui/Content/zhaoping/num"));

        // 按部门筛选，录用一人；再看全部，拒绝一人
        Run("call FuncUI ZhaoPingClick");
        DepType dep = ((PeopleInfo)people[0]).DepType;
        int depCount = 0;
        foreach (CellDataInfo p in people)
        {
            depCount += ((PeopleInfo)p).DepType == dep ? 1 : 0;
        }
        Run("toggle ZhaoPingUI/shaixuan/Panel/all off", "call ZhaoPingUI ToggleAllClick");
        Run("toggle ZhaoPingUI/shaixuan/Panel/dep_" + (int)dep + " on", "call ZhaoPingUI ToggleClick");
        string screen = Screen();
        Assert.Contains(string.Format("cell(Clone)#{0}/bumen = {1}", depCount - 1, LgManager.GetDepartmentName(dep)), screen);
        Assert.DoesNotContain(string.Format("cell(Clone)#{0}/bumen", depCount), screen);
        Assert.Contains("cell(Clone)#0/name = " + people[0].GetName(), screen);
        Run("click ZhaoPingUI/Scroll View/Content/cell(Clone)#0", "call PopBox BtnClickEvent 0");
        Assert.Equal(1, Data.GetDepartInfo(dep).PeopleCount());
        Assert.Equal(people[0].GetName() + "正式入职，欢迎新同事！", Shown("LogTextUI/des"));
        Run("call ZhaoPingUI SelAllDep", "click ZhaoPingUI/Scroll View/Content/cell(Clone)#0", "call PopBox BtnClickEvent 1");
        Assert.Equal(1, Data.GetTotalPeoPleCount());
        Assert.DoesNotContain(people[1], Candidates());

        // 猎头推荐的人：没钱录用不了，有钱时付佣金（猎头每天只有12%的机会来人，这里直接让猎头多跑几天）
        ZhaoPinInfo lietou = Data.GetZhaoPinInfo(ZhaoPingType.ZhaoPingType_lietou);
        int hunted = lietou.GetCurPeopleCount();
        while (lietou.GetCurPeopleCount() == hunted)
        {
            if (lietou.Time == 0)
            {
                lietou.BeginZhaoPin();
            }
            lietou.DailySettlement();
        }
        Run("call ZhaoPingUI SelAllDep");
        people = Candidates();
        PeopleInfo last = (PeopleInfo)people[people.Count - 1];
        long money = Data.HotelMoney;
        Data.DeductMoneyUpTo(int.MaxValue);
        Run("click ZhaoPingUI/Scroll View/Content/cell(Clone)#" + (people.Count - 1), "call PopBox BtnClickEvent 0");
        Assert.Equal("资金不足！", Shown("LogTextUI/des"));
        Assert.Equal(1, Data.GetTotalPeoPleCount());
        Data.AddMoney((int)money);
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal(money - last.BaseWages * 3, Data.HotelMoney);
        Assert.Equal(2, Data.GetTotalPeoPleCount());

        // 一键录用筛选出的一个部门
        people = Candidates();
        dep = ((PeopleInfo)people[0]).DepType;
        Run("toggle ZhaoPingUI/shaixuan/Panel/all off", "call ZhaoPingUI ToggleAllClick");
        Run("toggle ZhaoPingUI/shaixuan/Panel/dep_" + (int)dep + " on", "call ZhaoPingUI ToggleClick");
        int before = Data.GetDepartInfo(dep).PeopleCount();
        Run("call ZhaoPingUI OneZhaoPing", "call PopBox BtnClickEvent 0");
        Assert.True(before < Data.GetDepartInfo(dep).PeopleCount());
        Assert.StartsWith("一口气录用了", Shown("LogTextUI/des"));
        Run("call ZhaoPingUI BackClick");

        // 简历放太久，人家就不来了
        int outIndex = -1;
        RunUntil(90, delegate
        {
            people = Candidates();
            outIndex = people.FindIndex(delegate (CellDataInfo p) { return ((PeopleInfo)p).IsOutTime(); });
            return 0 <= outIndex;
        });
        int staff = Data.GetTotalPeoPleCount();
        Run("call FuncUI ZhaoPingClick", "click ZhaoPingUI/Scroll View/Content/cell(Clone)#" + outIndex, "call PopBox BtnClickEvent 0");
        Assert.Equal("来晚了", Shown("PopBox/plane/title"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal(staff, Data.GetTotalPeoPleCount());
        Assert.DoesNotContain(people[outIndex], Candidates());

        // 一键拒绝其余的人
        Run("call ZhaoPingUI OneRefuse", "call PopBox BtnClickEvent 0");
        Assert.Empty(Candidates());
        Assert.Equal("[] (disabled)", Shown("ZhaoPingUI/one/btn1"));

        Run("call ZhaoPingUI HelpClick");
        Assert.StartsWith("招聘小贴士", Shown("TipsUI/plane/des"));
    }

    [Fact]
    public void Departments_ListUpgradeStaffFireUnlockHelp()
    {
        NewGame("如家");
        PeopleInfo first = Hire(DepType.DepType_xingzheng);
        PeopleInfo second = Hire(DepType.DepType_xingzheng);
        Run("call FuncUI ClickFunc 2");
        string cell = "DepartmentUI/Scroll View/Content/cell(Clone)#0/";
        Assert.StartsWith("部门：行政部 | 等级：1 | 人数：2 | 疲劳度：", Shown(cell + "text1"));
        Assert.Equal("员工总数：2", Shown("DepartmentUI/num"));
        Assert.Equal("[升级] (disabled)", Shown("DepartmentUI/Scroll View/Content/cell(Clone)#1/Panel/btn1"));

        // 升级：花钱花时间
        DepInfo dep = Data.GetDepartInfo(DepType.DepType_xingzheng);
        int cost = 0;
        int days = 0;
        dep.UpgradeCost(ref cost, ref days);
        Run("click " + cell + "Panel/btn1");
        Assert.Equal(string.Format("升级行政部 | 工期：{0}天 | 花费：{1}", days, LgManager.GetMoneyStr(cost)), Shown("PopBox/plane/des"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal(400000L - cost, Data.HotelMoney);
        Assert.Equal(string.Format("[升级中({0}天)] (disabled)", days), Shown(cell + "Panel/btn1"));

        // 员工列表
        Run("click " + cell + "Panel/btn4");
        Assert.Equal("行政部员工", Shown("PeopleListUI/title"));
        Assert.StartsWith("姓名：" + first.GetName(), Shown("PeopleListUI/list/Content/cell(Clone)#0/text1"));
        Run("call PeopleListUI BackClick");

        // 解雇：给补偿，或者直接解雇（声望-1）
        Run("click " + cell + "Panel/btn3");
        int year = 0;
        int compensation = first.FireWages(ref year);
        long money = Data.HotelMoney;
        Run("click DepartmentUI/fireUI/fireList/Content/cell(Clone)#0/fireBtn", "call PopBox BtnClickEvent 0");
        Assert.Equal(money - compensation, Data.HotelMoney);
        Assert.Equal(first.GetName() + "领了补偿金，体面地离开了酒店", Shown("LogTextUI/des"));
        Run("click DepartmentUI/fireUI/fireList/Content/cell(Clone)#0/fireBtn", "call PopBox BtnClickEvent 1");
        Assert.Equal(0, dep.PeopleCount());
        Assert.Equal("声望：99", Shown("FuncUI/top/shengwang"));
        Assert.Equal(second.GetName() + "被直接解雇，酒店声望-1", Shown("LogTextUI/des"));
        Run("call DepartmentUI CloseFireList");

        // 餐饮部三星开设，康乐部四星
        string canyin = "DepartmentUI/Scroll View/Content/cell(Clone)#4/noopen/";
        Assert.Equal("酒店达到3星级后才能开设餐饮部", Shown(canyin + "unlock"));
        // 升星要靠季度评审（两百间房、两百万资金），这里直接升到三星、补足资金
        Data.HotelUpLvl();
        Data.HotelUpLvl();
        Data.AddMoney(1000000);
        Run("call FuncUI ClickFunc 2");
        Assert.Null(Shown(canyin + "unlock"));
        Assert.Equal("酒店达到4星级后才能开设康乐部", Shown("DepartmentUI/Scroll View/Content/cell(Clone)#5/noopen/unlock"));
        Run("click " + canyin + "btn");
        Assert.Equal("花费¥1,000,000开设餐饮部？", Shown("PopBox/plane/des"));
        Run("call PopBox BtnClickEvent 0");
        Assert.True(Data.GetDepartInfo(DepType.DepType_canyin).IsOpen);
        Assert.Null(Shown(canyin + "btn"));
        Assert.Equal("餐饮部正式开放！", Shown("LogTextUI/des"));

        // 餐饮部的收入：当天住客的房费乘提成、品质和员工的人均能力（随机数取均值；核心部门人手够，客人才住得进来）
        for (int i = 0; i < 5; i++)
        {
            HireCore();
        }
        Hire(DepType.DepType_canyin);
        FixRandom();
        List<CellDataInfo> rooms;
        Data.GetRoomList(out rooms);
        int users = 0;
        float userMoney = 0;
        foreach (CellDataInfo r in rooms)
        {
            RoomInfo room = (RoomInfo)r;
            room.DailySettlement();
            int used = room.GetTodayRoomUseNum(1);
            users += used;
            userMoney += used * room.Price * 0.2f;
        }
        DepInfo catering = Data.GetDepartInfo(DepType.DepType_canyin);
        float avgRate = Mathf.Min(Mathf.Max(0.02f, GlobaleData.LinearFunc(1, 10, 0.02f, 1.0f, (float)catering.GetTotalAbility() / users)), 1.5f);
        money = Data.HotelMoney;
        catering.DailySettlement();
        Assert.True(0 < users);
        int income = (int)(userMoney * 0.3f * avgRate);
        Assert.InRange(Data.HotelMoney - money, income - 1, income + 1);

        Run("click " + cell + "help");
        Assert.Equal("行政部", Shown("TipsUI/plane/title"));
    }

    [Fact]
    public void Rooms_ListUpgradeExpandUnlockHelp()
    {
        NewGame("如家");
        Run("call FuncUI ClickFunc 1");
        string cell = "RoomUI/Scroll View/Content/cell(Clone)#";
        Assert.Equal("房型：单人间 | 数量：10 | 等级：1 | 房价：¥85", Shown(cell + "0/text1"));
        Assert.Equal("客房总数：35", Shown("RoomUI/num"));

        // 升级：钱不够不行，够了就开工
        Data.DeductMoneyUpTo(int.MaxValue);
        Run("click " + cell + "0/Panel/btn1");
        Assert.Equal("升级单人间 | 工期：15天 | 花费：¥23,760", Shown("PopBox/plane/des"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal("资金不足！", Shown("LogTextUI/des"));
        Assert.True(IsPopBoxShown());
        Data.AddMoney(400000);
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal(400000L - 23760, Data.HotelMoney);
        Assert.Equal("[升级中(15天)] (disabled)", Shown(cell + "0/Panel/btn1"));
        Assert.Equal("[扩建] (disabled)", Shown(cell + "0/Panel/btn2"));

        // 扩建：数量框在1到100之间
        RoomInfo room = Data.GetRoomInfo(RoomType.RoomType_biaozhunjian);
        Run("click " + cell + "1/Panel/btn2");
        Assert.Equal("5", Shown("PopBox/plane/num/num"));
        Run("call PopBox NumClickEvent 1");
        Assert.StartsWith("扩建6间标准间（1级）", Shown("PopBox/plane/des"));
        Run("call PopBox MinClickEvent", "call PopBox NumClickEvent -1");
        Assert.Equal("1", Shown("PopBox/plane/num/num"));
        Run("call PopBox MaxClickEvent", "call PopBox NumClickEvent 1");
        Assert.Equal("100", Shown("PopBox/plane/num/num"));
        Run("call PopBox MinClickEvent", "call PopBox NumClickEvent 1");
        int cost = 0;
        int days = 0;
        room.GetExpandFinalCost(ref cost, ref days, 2);
        Assert.Equal(string.Format("扩建2间标准间（1级） | 工期：{0}天 | 花费：{1}", days, LgManager.GetMoneyStr(cost)), Shown("PopBox/plane/des"));
        long money = Data.HotelMoney;
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal(money - cost, Data.HotelMoney);
        Assert.Equal(2, room.ExpandCount);
        Assert.Equal(string.Format("[扩建中({0}天)] (disabled)", days), Shown(cell + "1/Panel/btn2"));

        // 开设新房型
        Run("click " + cell + "4/noopen/btn");
        Assert.Equal("花费¥11,670开放商务房？", Shown("PopBox/plane/des"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal("房型：商务房 | 数量：1 | 等级：1 | 房价：¥150", Shown(cell + "4/text1"));
        Assert.Null(Shown(cell + "4/noopen/btn"));
        Assert.Equal("客房总数：36", Shown("RoomUI/num"));

        Run("click " + cell + "0/help");
        Assert.Contains("升级能提高房价，扩建能增加房间数量", Shown("TipsUI/plane/des"));
    }

    [Fact]
    public void Events_ComeThroughTheTurnLoopAndPopBox()
    {
        NewGame("如家");
        PeopleInfo clerk = Hire(DepType.DepType_xingzheng);
        BaohufeiEvent fee = new BaohufeiEvent(1);
        Data.GameEventM.AddGameEvent(fee);
        Data.GameEventM.AddGameEvent(new PlayAdsEvent(1));
        Data.GameEventM.AddGameEvent(new SolbevanBirthdayEvent(1));
        Data.GameEventM.AddGameEvent(new NianZhongJiangEvent(1));
        Data.GameEventM.AddGameEvent(new PauseEvent(1));
        Run("call FuncUI RunClick", "wait 1.1");
        Assert.StartsWith("财务部一个人都没有！", Shown("PopBox/plane/des"));

        // 保护费：交钱
        long money = Data.HotelMoney;
        Run("call PopBox BtnClickEvent 0", "wait 1.1");
        Assert.Contains(LgManager.GetMoneyStr(fee.Money), Shown("PopBox/plane/des"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal("后续", Shown("PopBox/plane/title"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal(money - fee.Money, Data.HotelMoney);

        // 广告合作：看完广告进账
        money = Data.HotelMoney;
        Run("wait 1.1");
        Assert.Equal("[看广告]", Shown("PopBox/plane/btnlist/0"));
        Run("call PopBox BtnClickEvent 0");
        Assert.True(money + 100000 <= Data.HotelMoney);
        Assert.StartsWith("进账", Shown("LogTextUI/des"));
        Assert.Equal(1, Data.ChengJiuM.GetPlayAdsCount());

        // 老板生日：看广告红包翻倍
        money = Data.HotelMoney;
        Run("wait 1.1");
        Assert.Equal("老板生日", Shown("PopBox/plane/title"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal(money + 400000, Data.HotelMoney);
        Assert.Equal("收到老板的生日红包¥200,000×2", Shown("LogTextUI/des"));

        // 年终奖：数量框选月数
        money = Data.HotelMoney;
        Run("wait 1.1");
        Assert.Equal("年终奖：1个月工资，共计" + LgManager.GetMoneyStr(clerk.GetWages()), Shown("PopBox/plane/des"));
        Run("call PopBox NumClickEvent 1");
        Assert.Equal("年终奖：2个月工资，共计" + LgManager.GetMoneyStr(clerk.GetWages() * 2), Shown("PopBox/plane/des"));
        Run("call PopBox BtnClickEvent 0", "call PopBox BtnClickEvent 0");
        Assert.Equal(money - clerk.GetWages() * 2, Data.HotelMoney);

        // 暂停事件：游戏停在当天
        Run("wait 2.1");
        Assert.False(IsPopBoxShown());
        Assert.True(Game.TurnBased.IsPause);
        Assert.Equal(1, Data.Day);
        Assert.Equal("[开门营业]", Shown("FuncUI/ui/Content/run"));

        // 员工生日不送礼：入职满六年的老员工不在意，忠诚度不变
        while (clerk.EntryYear() < 6 || clerk.BirthMonth() != Data.GetTimeInfo().month)
        {
            Data.NextDay();
        }
        int loyal = clerk.Loyal;
        new OtherBirthdayEvent(Data.Day).Update(Data.Day);
        Assert.Equal("员工生日", Shown("PopBox/plane/title"));
        Run("call PopBox BtnClickEvent 2");
        Assert.Equal(loyal, clerk.Loyal);

        // 拒交保护费被砸了店，修理费都掏不出：资金不足，可以宣布破产（有时大哥们骂完就走了，再来一回）
        Data.DeductMoneyUpTo(int.MaxValue);
        Data.AddMoney(5000);
        do
        {
            new BaohufeiEvent(Data.Day).Update(Data.Day);
            Run("call PopBox BtnClickEvent 1");
        }
        while (Shown("PopBox/plane/des") == LgManager.GetEventDes(2));
        Assert.Equal("资金不足！", Shown("LogTextUI/des"));
        Assert.Equal("[]", Shown("PopBox/plane/pochan"));
        Assert.Equal(5000L, Data.HotelMoney);
    }

    [Fact]
    public void Achievements_TabListsProgressAndNewlyFinished()
    {
        NewGame("如家");
        Run("call FuncUI ClickFunc 3");
        string cell = "ChengJiuUI/Scroll View/Content/cell(Clone)#";
        Assert.Equal("初露锋芒", Shown(cell + "0/name"));
        Assert.Equal("酒店达到2星级", Shown(cell + "0/des"));
        Assert.Equal("1/2", Shown(cell + "0/progress"));
        Assert.Equal("未完成", Shown(cell + "0/state"));
        Assert.Equal("第一桶金", Shown(cell + "27/name"));
        Assert.Null(Shown(cell + "29/name"));

        // 资金到一百万，过一天就达成“第一桶金”
        Data.AddMoney(600000);
        Run("call FuncUI ClickFunc 0");
        RunUntil(2);
        Assert.Contains("达成成就：第一桶金", Data.GetReportStr());
        Run("call FuncUI ClickFunc 3");
        Assert.Equal("已完成", Shown(cell + "27/state"));
        Assert.Equal("未完成", Shown(cell + "28/state"));
    }

    [Fact]
    public void Settings_SoundSwitchSurvivesRestart()
    {
        NewGame("如家");
        Run("call FuncUI ClickFunc 4");
        Assert.Equal("(on)", Shown("SetUI/sound"));
        Assert.Equal("声音：开", Shown("SetUI/sound/Label"));
        Run("call SetUI SoundClick");
        Assert.Equal("(off)", Shown("SetUI/sound"));
        Assert.Equal("声音：关", Shown("SetUI/sound/Label"));

        Restart();
        NewGame("如家");
        Run("call FuncUI ClickFunc 4");
        Assert.Equal("(off)", Shown("SetUI/sound"));
    }

    [Fact]
    public void SaveFiles_SaveLoadInGameAndFromMenuOpenDelete()
    {
        NewGame("甲");
        string cell = "SaveFileUI/Scroll View/Content/cell(Clone)#";
        Run("call FuncUI SaveFileClick");
        Assert.Equal("保存游戏", Shown("SaveFileUI/title"));
        Run("click " + cell + "0");
        Assert.Equal("游戏已保存到存档1", Shown("LogTextUI/des"));
        Assert.StartsWith("甲大酒店 | 星级：1星级 | 资金：¥400,000 | 1年1月1日（第1天） | 保存时间：", Shown(cell + "0/info"));

        // 开启新的存档位
        Run("click " + cell + "2");
        Assert.Equal("空存档", Shown(cell + "2/info"));
        Assert.Equal("点击开启新的存档位", Shown(cell + "3/info"));
        Run("call SaveFileUI BackClick");

        // 游戏中读档；空存档点了没反应
        Data.DeductMoney(1000);
        Run("call FuncUI FetchFileClick", "click " + cell + "1");
        Assert.Equal("读取游戏", Shown("SaveFileUI/title"));
        Assert.Equal(399000L, Data.HotelMoney);
        Run("click " + cell + "0");
        Assert.Null(Shown("SaveFileUI/title"));
        Assert.Equal("资金：¥400,000", Shown("FuncUI/top/totalMoney"));

        // 重开游戏，从主菜单读档
        Restart();
        Run("call MainUI Load");
        Assert.Equal("存档3", Shown(cell + "2/title"));
        Run("click " + cell + "0");
        Assert.Equal("甲大酒店", Shown("FuncUI/top/hotel"));
        Assert.Null(Shown("MainUI/load"));

        // 删除存档：先确认
        Run("call FuncUI SaveFileClick", "click " + cell + "0/delete");
        Assert.Equal("删除存档", Shown("PopBox/plane/title"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal("空存档", Shown(cell + "0/info"));
        Assert.Null(Shown(cell + "0/delete"));
    }

    [Fact]
    public void Report_ListsTheHotelsHistory()
    {
        NewGame("如家");
        RunUntil(3);
        Run("call FuncUI ReportClick");
        string cell = "ReportUI/list0/Content/celltext(Clone)#";
        Assert.Equal("如家大酒店开业大吉！", Shown(cell + "0"));
        Assert.Equal("♢  1年1月1日", Shown(cell + "1"));
        Assert.StartsWith("行政部一个人都没有！", Shown(cell + "2"));
        Assert.Equal("-----------------", Shown(cell + "3"));
        Assert.Equal("♢  1年1月2日", Shown(cell + "4"));
    }

    [Fact]
    public void Other_StarLevelsOtherGamesAndStoreLinks()
    {
        NewGame("如家");
        Run("call FuncUI OtherClick");
        string stars = "OtherUI/list0/Content/elm0/";
        Assert.Equal("2星级", Shown(stars + "2"));
        Assert.Null(Shown(stars + "2/ok"));
        // 季度评审通过（见 UpdateStarEvent）
        Data.HotelUpLvl();
        Run("call OtherUI BackClick", "call FuncUI OtherClick");
        Assert.Equal("已完成", Shown(stars + "2/ok"));
        Assert.Null(Shown(stars + "3/ok"));

        Run("call OtherUI ClickFunc 1");
        string games = "OtherUI/list0/Content/elm1/games/gamecell(Clone)#";
        Assert.Equal("空间想象力", Shown(games + "0/name"));
        Assert.Equal("数字谜题", Shown(games + "10/name"));
        Assert.Equal("OpenURL https://www.3839.com/a/HAOYOU_APP_ID_3.htm", Run("click " + games + "2").Trim());
        Assert.Equal("OpenURL https://www.taptap.com/app/TAP_APP_ID", Run("call OtherUI TapClick").Trim());
        Assert.Equal("OpenURL https://www.3839.com/a/HAOYOU_APP_ID.htm", Run("call OtherUI HaoYouClick").Trim());
        Assert.Equal("OpenURL https://apps.apple.com/cn/app/idIOS_APP_ID", Run("call OtherUI AppStoreClick").Trim());
    }

    [Fact]
    public void Rename_AfterAnAd()
    {
        NewGame("如家");
        Run("call FuncUI EditNameClick");
        Assert.Equal("\"如家\"", Shown("InputUI/plane/inputNode/InputField"));
        Run("type InputUI/plane/inputNode/InputField 汉庭", "call InputUI BtnClickEvent 0");
        Assert.Equal("改名需要看一段广告，确定要改吗？", Shown("PopBox/plane/des"));
        Run("call PopBox BtnClickEvent 0");
        Assert.Equal("汉庭大酒店", Shown("FuncUI/top/hotel"));
        Assert.Null(Shown("InputUI/plane/title"));
        Assert.False(IsPopBoxShown());
        Assert.Contains("酒店更名为汉庭大酒店", Data.GetReportStr());
        Assert.Equal(1, Data.ChengJiuM.GetPlayAdsCount());
    }

    [Fact]
    public void MonthEndBonus_OnDay30AfterAnAd()
    {
        NewGame("如家");
        RunUntil(29);
        Assert.Null(Shown("FuncUI/top/zhanzhu"));
        RunUntil(30);
        Assert.Equal("[]", Shown("FuncUI/top/zhanzhu"));

        long money = Data.HotelMoney;
        int shengWang = Data.HotelShengWang;
        Run("call FuncUI ZhanZhuClick");
        Assert.Equal("站住！月底福利", Shown("PopBox/plane/title"));
        Run("call PopBox BtnClickEvent 0");
        long bonus = Data.HotelMoney - money;
        Assert.InRange(bonus, 20000L, 800000L);
        Assert.InRange(bonus, money / 20 - 1, money / 10 + 1);
        string log = string.Format("领到经营补贴{0}，声望+{1}", LgManager.GetMoneyStr(bonus), Data.HotelShengWang - shengWang);
        Assert.Equal(log, Shown("LogTextUI/des"));
        Assert.Null(Shown("FuncUI/top/zhanzhu"));
        Assert.Equal(1, Data.ChengJiuM.GetPlayAdsCount());
    }

    [Fact]
    public void Bankruptcy_CountedSavedAndTheGameQuits()
    {
        NewGame("如家");
        Run("call FuncUI ClickFunc 1", "click RoomUI/Scroll View/Content/cell(Clone)#8/noopen/btn", "call PopBox BtnClickEvent 0");
        Assert.Equal("资金不足！", Shown("LogTextUI/des"));
        Assert.Equal("[]", Shown("PopBox/plane/pochan"));
        Run("call PopBox PoChanClick");
        Assert.Equal("破产", Shown("PoChanUI/plane/title"));
        Assert.StartsWith("确定让如家大酒店在第1年1月1日宣告破产吗？", Shown("PoChanUI/plane/des"));
        Assert.Equal("宣布破产", Shown("PoChanUI/plane/btnlist/0/Text"));
        Run("call PoChanUI PoChangClick");
        Assert.True(PlayerLoop.IsQuit);

        Restart();
        Assert.Equal(1, Data.ChengJiuM.GetPoChanCount());
    }

    [Fact]
    public void ClosedByTheAuthorities_BackToMainMenu()
    {
        NewGame("如家");
        HireCore();
        // 行政部累垮、整改期最后一天（存档里就是这样记的）
        XingZhengBuEvent closing = new XingZhengBuEvent(1);
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml("<gameevent curlvl=\"4\" coolday=\"1\" isfirstjg=\"0\"/>");
        closing.OpenOther(doc.DocumentElement);
        Data.GameEventM.AddGameEvent(closing);
        RunUntil(2, IsPopBox("整改期限已到"));
        Assert.StartsWith("整改期限已到，酒店问题依旧，被有关部门勒令停业！", Shown("PopBox/plane/des"));
        Assert.Equal("[回到主菜单]", Shown("PopBox/plane/btnlist/0"));

        Run("call PopBox BtnClickEvent 0");
        Assert.Equal("[]", Shown("MainUI/load"));
        Assert.Null(Shown("FuncUI/top/hotel"));
        Assert.False(IsPopBoxShown());
        Assert.Equal(GameState.GameState_mainUI, Game.Instance.GetGameState());
    }
}
