/*
 * Central text table for everything the player reads. Two integer-keyed dictionaries, one for
 * interface text and one for event narration, are filled once by the static constructor. GetLgById
 * and GetEventDes look ids up, logging and returning an empty string when an id is missing. Many
 * entries are string.Format templates whose numbered slots callers fill. The rest of the class
 * turns enum values, numbers and stored name indexes into display strings, and picks random names,
 * stars and birthday lines with UnityEngine.Random.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// 玩家看到的所有文字
public static class LgManager
{
    /// <summary>
    /// Ids are sparse (0 to 7, then 19 to 222 with gaps, then 300 and up); any gap id is reported
    /// as missing at lookup.
    /// </summary>
    private static Dictionary<int, string> lgDic = new Dictionary<int, string>();
    /// <summary>
    /// These ids are a separate space: id 0 here has nothing to do with id 0 in lgDic.
    /// </summary>
    private static Dictionary<int, string> eventDic = new Dictionary<int, string>();

    /// <summary>
    /// Runs once, before the first use of any member. Dictionary.Add throws on a repeated key, so
    /// adding an id twice makes type initialization fail, and every later LgManager call then
    /// throws TypeInitializationException.
    /// </summary>
    static LgManager()
    {
        InitLg();
        InitEventDes();
    }

    #region 界面文字

    /// <summary>
    /// Keep new ids unique. When changing a template, check callers' argument order against its
    /// numbered slots, because slots need not appear in order in the text.
    /// </summary>
    private static void InitLg()
    {
        lgDic.Add(0, "房型");
        lgDic.Add(1, "数量");
        lgDic.Add(2, "房价");
        lgDic.Add(3, "部门");
        lgDic.Add(4, "疲劳度");
        lgDic.Add(5, "人数");
        lgDic.Add(6, "工资");
        // Takes year, month, day and total day, the same fields GetTimeInfo fills.
        lgDic.Add(7, "{0}年{1}月{2}日（第{3}天）");
        lgDic.Add(19, "资金");
        lgDic.Add(20, "大酒店");
        lgDic.Add(21, "星级");
        lgDic.Add(28, "暂停营业");
        lgDic.Add(29, "开门营业");
        lgDic.Add(32, "招聘");
        lgDic.Add(33, "拒绝");
        lgDic.Add(34, "确定");
        lgDic.Add(35, "取消");
        lgDic.Add(36, "面试");
        // Takes two arguments, an applicant name and a department name.
        lgDic.Add(37, "{0}前来应聘{1}的岗位。\n看着挺靠谱，要不要录用？");
        // Ids 49, 50 and 52 hold the same texts as 38, 39 and 43. Each id is looked up on its own,
        // so editing one leaves its twin unchanged.
        lgDic.Add(38, "升级");
        lgDic.Add(39, "升级中({0}天)");
        lgDic.Add(40, "扩建");
        lgDic.Add(41, "扩建中({0}天)");
        lgDic.Add(42, "剩余{0}天");
        lgDic.Add(43, "升级{0}\n工期：{1}天\n花费：{2}");
        // The slots appear as {0}, {2}, {1}, so the argument at index 2 is printed between the
        // count and the level.
        lgDic.Add(44, "扩建{0}间{2}（{1}级）\n工期：{3}天\n花费：{4}");
        lgDic.Add(45, "等级");
        // SetUI fills this with id 332 and either 333 or 334.
        lgDic.Add(46, "{0}：{1}");
        lgDic.Add(47, "{0}年");
        lgDic.Add(48, "不满一年");
        lgDic.Add(49, "升级");
        lgDic.Add(50, "升级中({0}天)");
        lgDic.Add(51, "解雇");
        lgDic.Add(52, "升级{0}\n工期：{1}天\n花费：{2}");
        lgDic.Add(56, "{0}为期{1}天，需要先付{2}的活动费用。\n广告一打，简历就会陆续飞来。");
        // Four slots; a caller must pass at least four arguments.
        lgDic.Add(57, "{0}为期{1}天，前期分文不取。\n不过{2}每成功招到一人，每¥100月薪就要收取{3}的佣金。人才难得，价格也难得。");
        lgDic.Add(58, "确定要解雇{0}吗？\n补偿金：{1}\n不给补偿也能走人，只是酒店的名声会差一点。");
        lgDic.Add(59, "给补偿解雇");
        lgDic.Add(60, "直接解雇");
        lgDic.Add(61, "姓名");
        lgDic.Add(62, "部门");
        lgDic.Add(64, "提示");
        // Needs two arguments. string.Format throws FormatException if a caller passes fewer than
        // the highest slot requires.
        lgDic.Add(65, "招聘小贴士：\n1. 每个招聘渠道最多保留{0}份简历，酒店星级越高，能留的越多。\n2. 简历放久了，人家会另谋高就，记得及时处理。\n3. {1}人多面广；校招新人性价比高；猎头不收启动费，但佣金不便宜。");
        lgDic.Add(66, "已等{0}天");
        lgDic.Add(67, "这份简历放得太久，人家已经另谋高就了。");
        lgDic.Add(68, "来晚了");
        lgDic.Add(69, "资金不足！");
        lgDic.Add(70, "{0}经猎头推荐，前来应聘{1}的岗位。\n录用需支付猎头佣金：{2}");
        lgDic.Add(71, "{0}正式入职，欢迎新同事！");
        lgDic.Add(72, "升级能提高房价，扩建能增加房间数量");
        lgDic.Add(73, "房间开始升级，装修队已进场");
        lgDic.Add(74, "房间开始扩建，工地已开工");
        lgDic.Add(75, "{0}开始了，静候简历吧");
        lgDic.Add(76, "{0}领了补偿金，体面地离开了酒店");
        lgDic.Add(77, "{0}被直接解雇，酒店声望-{1}");
        lgDic.Add(78, "能力");
        lgDic.Add(79, "工资");
        lgDic.Add(80, "学历");
        lgDic.Add(81, "年龄");
        lgDic.Add(82, "性别");
        lgDic.Add(83, "补偿金");
        lgDic.Add(84, "工龄");
        lgDic.Add(85, "（人手越足，员工越不容易累；疲劳度一高，各种意外就会找上门来。）");
        lgDic.Add(86, "月末结算");
        lgDic.Add(87, "客房收入");
        lgDic.Add(88, "客房维护支出");
        lgDic.Add(89, "部门收入");
        lgDic.Add(90, "部门运营支出");
        lgDic.Add(91, "结算");
        lgDic.Add(92, "查看明细");
        lgDic.Add(93, "员工工资");
        lgDic.Add(94, "支出");
        lgDic.Add(95, "收入");
        lgDic.Add(96, "部门总支出");
        lgDic.Add(97, "部门总收入");
        lgDic.Add(98, "工资总额");
        lgDic.Add(99, "客房总支出");
        lgDic.Add(100, "客房总收入");
        lgDic.Add(102, "本月总支出：{0}");
        lgDic.Add(112, "声望");
        lgDic.Add(115, "乖乖交钱");
        lgDic.Add(116, "算了吧");
        lgDic.Add(117, "后续");
        lgDic.Add(120, "{0}入住率");
        lgDic.Add(121, "员工列表");
        lgDic.Add(122, "离职名单");
        lgDic.Add(124, "看广告");
        lgDic.Add(125, "进账{0}");
        lgDic.Add(130, "同意赔偿");
        lgDic.Add(131, "回到主菜单");
        lgDic.Add(132, "好消息");
        lgDic.Add(133, "太好了");
        lgDic.Add(134, "酒店声望+{0}");
        lgDic.Add(135, "{0}和{1}");
        lgDic.Add(136, "报警！");
        lgDic.Add(137, "认栽");
        lgDic.Add(138, "唉，认了");
        lgDic.Add(144, "{0}正式开放！");
        lgDic.Add(149, "员工");
        lgDic.Add(151, "破产");
        // Takes a name, then year, month and day, in that order.
        lgDic.Add(152, "确定让{0}在第{1}年{2}月{3}日宣告破产吗？\n破产后本局结束，游戏将会退出。");
        lgDic.Add(153, "宣布破产");
        lgDic.Add(154, "再撑一撑");
        lgDic.Add(155, "花费{0}开设{1}？");
        lgDic.Add(156, "改名需要看一段广告，确定要改吗？");
        lgDic.Add(157, "给酒店起个名字");
        lgDic.Add(158, "请输入酒店的名字（不用带“大酒店”）");
        // Here {1} comes before {0} in the text, so argument order and reading order differ.
        lgDic.Add(165, "恭喜！{1}通过星级评审，晋升为{0}酒店！\n员工们奔走相告，声望也跟着涨了。");
        lgDic.Add(166, "季度星级评审结果出炉：酒店暂未达到升星条件。\n房间、资金、部门都再加把劲吧！");
        lgDic.Add(175, "{0}开业大吉！");
        lgDic.Add(176, "酒店更名为{0}");
        // Id 177 is the date-only form of id 7 and takes year, month and day.
        lgDic.Add(177, "{0}年{1}月{2}日");
        lgDic.Add(178, "{0}通过{1}入职");
        lgDic.Add(179, "{0}开始升级，预计{1}天后完工");
        lgDic.Add(180, "{0}开始扩建，预计{1}天后完工");
        lgDic.Add(181, "{0}升到了{1}级");
        lgDic.Add(182, "{0}扩建完成，现有{1}间");
        lgDic.Add(184, "看广告领双倍");
        lgDic.Add(185, "直接领取");
        lgDic.Add(186, "送蛋糕");
        lgDic.Add(187, "老板生日");
        lgDic.Add(188, "老板一高兴，给酒店发了个红包：{0}\n看段广告，红包翻倍！");
        lgDic.Add(189, "收到老板的生日红包{0}");
        lgDic.Add(190, "生日");
        lgDic.Add(191, "{0}月{1}日");
        lgDic.Add(192, "员工生日");
        lgDic.Add(193, "本月有{0}位员工过生日。\n每人送一个蛋糕要{1}，送不送？");
        lgDic.Add(194, "寿星名单");
        lgDic.Add(195, "生日会");
        // Two arguments: the number of months of pay and the total amount.
        lgDic.Add(196, "年终奖：{0}个月工资，共计{1}");
        lgDic.Add(197, "今年没发年终奖，茶水间里全是叹气声，员工的忠诚度有所下降。");
        lgDic.Add(198, "今年没发年终奖。好在酒店刚起步，大家都表示理解，明年可就不好说了。");
        lgDic.Add(199, "酒店开业第一年就发年终奖！员工们感动得热泪盈眶，干劲十足。");
        lgDic.Add(200, "年终奖发下去了，员工们喜气洋洋，纷纷表示明年接着干。");
        lgDic.Add(201, "发年终奖");
        lgDic.Add(202, "客房总数");
        lgDic.Add(203, "花费{0}开放{1}？");
        lgDic.Add(204, "开设");
        lgDic.Add(205, "现在收钱");
        lgDic.Add(206, "接大单");
        lgDic.Add(207, "预约");
        lgDic.Add(208, "预约定金到账{0}");
        lgDic.Add(209, "酒店达到{0}后才能开设{1}");
        lgDic.Add(210, "本月盈亏：{0}");
        // Five arguments. The % after {4} is literal text, since string.Format only treats braces
        // specially.
        lgDic.Add(211, "月底了，看一段广告，领一笔经营补贴！\n金额为当前资金的1/{0}~1/{1}（最少{2}，最多{3}），还有{4}%的几率让声望+1。");
        lgDic.Add(212, "站住！月底福利");
        lgDic.Add(213, "领到经营补贴{0}，声望+{1}");
        lgDic.Add(215, "{0}间");
        lgDic.Add(217, "员工总数");
        lgDic.Add(218, "（点“结算”支付本月开销）");
        // Two arguments: how many candidates and the total commission.
        lgDic.Add(219, "确定录用列表中的{0}位求职者吗？\n猎头佣金共计{1}，超时的简历会直接作废。");
        lgDic.Add(220, "一口气录用了{0}名新员工");
        lgDic.Add(221, "确定拒绝列表中的{0}位求职者吗？");
        lgDic.Add(222, "婉拒了{0}位求职者");
        // 新增文字
        lgDic.Add(300, "应聘者：{0}人");
        // Ids 300 to 334 form a later block; ids 223 to 299 are unused.
        lgDic.Add(301, "达成成就：{0}");
        lgDic.Add(320, "保存游戏");
        lgDic.Add(321, "读取游戏");
        lgDic.Add(322, "存档{0}");
        lgDic.Add(323, "空存档");
        lgDic.Add(324, "点击开启新的存档位");
        lgDic.Add(325, "删除");
        lgDic.Add(326, "删除存档");
        lgDic.Add(327, "确定要删除{0}吗？删除后无法恢复。");
        lgDic.Add(328, "游戏已保存到{0}");
        lgDic.Add(329, "保存时间");
        lgDic.Add(330, "已完成");
        lgDic.Add(331, "未完成");
        lgDic.Add(332, "声音");
        // 333 and 334 are the on and off words that SetUI chooses by sound state.
        lgDic.Add(333, "开");
        lgDic.Add(334, "关");
    }

    /// <summary>
    /// TryGetValue avoids KeyNotFoundException. A miss yields an empty string, and formatting with
    /// an empty template also returns an empty string, so the UI shows blank text instead of
    /// throwing.
    /// </summary>
    public static string GetLgById(int id)
    {
        string str;
        if (lgDic.TryGetValue(id, out str))
        {
            return str;
        }
        // Only this Debug.Log line marks the miss; play carries on.
        Debug.Log("LgManager.GetLgById not found: " + id);
        return string.Empty;
    }

    #endregion

    #region 事件描述

    /// <summary>
    /// Ids are grouped by the event that uses them. Ids 26 and 48 to 54 are never added, so looking
    /// them up returns the empty string.
    /// </summary>
    private static void InitEventDes()
    {
        // 保护费
        eventDic.Add(0, "几个纹着龙的大哥晃进大堂：“这片儿归我们照看，每个月孝敬{0}，保你生意兴隆。”");
        // Ids 0 to 3 form one episode: 0 asks for the fee {0}, 1 follows paying, and 2 and 3 are
        // the two refusal outcomes; only 3 takes a repair cost.
        eventDic.Add(1, "大哥收了钱，拍拍你的肩膀：“懂事！以后有事报我名号。”说完扬长而去。");
        eventDic.Add(2, "你硬气地拒绝了。大哥们骂骂咧咧地走了，之后居然再没来过，有惊无险。");
        eventDic.Add(3, "你硬气地拒绝了。当天夜里大堂的玻璃全碎了，修理花掉{0}。");
        // 离职
        eventDic.Add(4, "本月有{0}名员工递交了辞呈，收拾东西走人了。");
        // 广告
        eventDic.Add(5, "一家饮料公司想在大堂摆个巨型易拉罐，只要你看段广告就付钱。");
        // Ids 5 to 12 are alternative ad pitches with no slots, so any of them can be shown
        // without arguments.
        eventDic.Add(6, "某手游厂商想请酒店帮忙试玩新游戏，看一段广告即可领取推广费。");
        eventDic.Add(7, "一家床垫品牌想把广告印在枕头套上，先请你看看他们的宣传片。");
        eventDic.Add(8, "外卖平台想在电梯里贴满优惠券，看完广告就谈合作费。");
        eventDic.Add(9, "隔壁新开的火锅店想借酒店的屏幕打广告，愿意付一笔赞助费。");
        eventDic.Add(10, "一家旅行社想把酒店写进旅游攻略，请你先看完他们的广告片。");
        eventDic.Add(11, "某洗发水品牌想给每间客房换上试用装，条件是看一段广告。");
        eventDic.Add(12, "一位网红想在酒店拍广告，片子拍完先给你过目，赞助费好商量。");
        // 演唱会
        eventDic.Add(13, "{0}月{1}日，{2}要在本市开演唱会！\n全城的粉丝都在找地方住，到时候可有得忙了。");
        // Id 13 takes month, day and star name; 14 takes only the star name.
        eventDic.Add(14, "{0}的演唱会今晚开唱！\n粉丝们把酒店挤得满满当当，前台忙得脚不沾地，客流量大增。");
        // 部门没人
        eventDic.Add(15, "{0}一个人都没有！\n核心部门缺人，酒店没法正常接待客人，赶紧去招聘吧。");
        // 行政部
        eventDic.Add(16, "消防检查发现安全通道堆满了杂物，被通报批评，酒店声望下降。");
        // Ids 16 to 20 take no arguments; 21 takes a fine, 22 a fine and a day count, and 23 and
        // 24 a fine.
        eventDic.Add(17, "行政部忘了续签营业执照副本，被工商所叫去喝茶，酒店声望下降。");
        eventDic.Add(18, "卫生检查抽到一间没消毒的茶杯，被点名批评，酒店声望下降。");
        eventDic.Add(19, "行政部累得连续漏报两次住客登记，被派出所警告，酒店声望明显下降。");
        eventDic.Add(20, "消防演练当天行政部全员睡过头，场面一度十分尴尬，酒店声望明显下降。");
        eventDic.Add(21, "行政部疲于奔命，各种手续一团糟，被有关部门重罚{0}！\n这是最后一次警告，再不改进后果自负。");
        eventDic.Add(22, "行政部问题屡教不改，被罚款{0}，并勒令{1}天内整改！\n整改不到位，酒店就得关门了。");
        eventDic.Add(23, "行政部漏办了特种行业许可年检，被罚款{0}，酒店声望下降。");
        eventDic.Add(24, "住客登记信息不全被查出，罚款{0}，酒店声望下降。");
        // 财务部
        eventDic.Add(25, "财务部的{0}卷走了{1}，连夜跑路了！\n账本上只留下一句：“老板，江湖再见。”");
        // 工程部
        eventDic.Add(27, "三楼的空调罢工了一下午，工程部满头大汗才修好。");
        // Ids 27 to 29 are minor faults with no slots; 30 and 31 each take a cost.
        eventDic.Add(28, "电梯卡在五楼半，困了两位客人二十分钟，好在没人受伤。");
        eventDic.Add(29, "热水器突然只出冷水，客人在浴室里喊得整层楼都听见了。");
        eventDic.Add(30, "工程部累到恍惚，锅炉房发生了事故！\n抢修和善后花掉{0}，酒店声望大跌。");
        eventDic.Add(31, "一根老化的水管爆了，半栋楼变成了水帘洞！\n维修赔偿共计{0}，酒店声望大跌。");
        // 客房部
        eventDic.Add(32, "客人投诉床单上有根不属于自己的头发，酒店声望下降。");
        eventDic.Add(33, "客房部把两位客人的行李送反了，双方都很生气，酒店声望下降。");
        eventDic.Add(34, "客人回房发现房间还没打扫，气得在前台拍桌子，酒店声望下降。");
        eventDic.Add(35, "叫醒服务忘了打，客人错过了航班，酒店声望下降。");
        eventDic.Add(36, "客人在点评网站吐槽毛巾有股怪味，酒店声望下降。");
        // 赔偿
        eventDic.Add(37, "客人声称在酒店浴室滑倒，扭伤了脚，要求赔偿{0}。");
        // Ids 37 to 41 each take one compensation amount; 47 is the outcome without payment and
        // has no slots.
        eventDic.Add(38, "客人的名牌包被服务员不小心弄脏了，要求赔偿{0}。");
        eventDic.Add(39, "客人说房间的蚊子咬得他一夜没睡，要求赔偿{0}。");
        eventDic.Add(40, "客人的笔记本电脑被打翻的咖啡泡坏了，要求赔偿{0}。");
        eventDic.Add(41, "客人一纸诉状把酒店告上了法庭，法院判酒店赔偿{0}。\n早知道当初就私了了。");
        // 行政部表扬
        eventDic.Add(42, "行政部准备充分，上级检查一次通过，还被评为“文明单位”，酒店声望上升。");
        // 停业
        eventDic.Add(43, "整改期限已到，酒店问题依旧，被有关部门勒令停业！\n经营就此结束，只能回到主菜单了。");
        // 演唱会
        eventDic.Add(44, "演唱会今晚开唱，粉丝们涌到门口，却发现酒店缺人没法接待，只好转身去了对面。\n酒店声望下降。");
        // Ids 44 and 59 are failure endings without slots; 45 takes one name.
        eventDic.Add(45, "演唱会结束后，歌手在社交平台上晒了{0}的照片，夸这里服务一流。\n酒店一夜之间成了网红打卡地！");
        // 财务部
        eventDic.Add(46, "财务部累得头昏眼花，一笔账算错了，白白损失{0}，酒店声望下降。");
        // 赔偿
        eventDic.Add(47, "客人没要到赔偿，在网上写了三千字的差评，还配了九张图。\n这事只能认了。");
        // 三方买卖
        eventDic.Add(55, "三位老板合伙来酒店谈生意：\n要么现在就按{0}包下会议室，钱货两清；\n要么接下他们{1}的年会大单，不过他们坚持打五折，只付{2}。");
        // Id 55 takes three amounts; 56 has no slots and 57 takes one amount.
        eventDic.Add(56, "年会办得热热闹闹，三位老板喝得满面红光，说明年还来这儿办。");
        eventDic.Add(57, "三位老板当场付了{0}元，谈完生意就走了，干脆利落。");
        // 预约
        eventDic.Add(58, "一家旅行社打来电话：最近有{0}名游客要来本市旅游，想在咱们酒店订一批房间，先付定金{1}。\n看段广告，还能让对方把定金翻一倍！");
        // 演唱会
        eventDic.Add(59, "演唱会今晚开唱，可酒店一间空房都没有，粉丝们只能遗憾离开。\n酒店声望下降。");
        // 新增文字
    }

    /// <summary>
    /// Handles a miss the same way as GetLgById, with its own log message.
    /// </summary>
    public static string GetEventDes(int id)
    {
        string str;
        if (eventDic.TryGetValue(id, out str))
        {
            return str;
        }
        Debug.Log("LgManager.GetEventDes not found: " + id);
        return string.Empty;
    }

    #endregion

    #region 常用格式

    /// <summary>
    /// 金钱：¥400,000，倍数大于1时后面加 ×倍数
    /// </summary>
    public static string GetMoneyStr(long money, int multy = 1)
    {
        // N0 under InvariantCulture groups thousands with commas and shows no decimals: 400000
        // gives ¥400,000. The sign comes after the symbol, so -1500 gives ¥-1,500.
        string str = string.Format(CultureInfo.InvariantCulture, "¥{0:N0}", money);
        // A multy of 1 or less adds nothing; 3 turns ¥400,000 into ¥400,000×3.
        if (1 < multy)
        {
            str = string.Format("{0}×{1}", str, multy);
        }
        return str;
    }

    public static string GetHotelLvlStr(int lvl)
    {
        // There is no range check: 3 gives 3星级 and 0 gives 0星级.
        return string.Format("{0}星级", lvl);
    }

    public static string GetCurAndMax(int cur, int max)
    {
        // 5 and 10 give 5/10.
        return string.Format("{0}/{1}", cur, max);
    }

    public static string GetSex(bool sex)
    {
        // true means male, the same convention RandomName and GetPeoName use.
        if (sex)
        {
            return "男";
        }
        return "女";
    }

    /// <summary>
    /// Index 0 is Monday, matching the weekDay from GlobaleData.GetTimeInfo.
    /// </summary>
    private static string[] weekNames = { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };

    public static string GetWeekName(int weekDay)
    {
        // An index outside 0 to 6 throws IndexOutOfRangeException.
        return weekNames[weekDay];
    }

    private static string[] pauseStrs = { "暂停", "暂停.", "暂停..", "暂停..." };

    /// <summary>
    /// 暂停时闪烁的文字
    /// </summary>
    public static string GetPauseStr(int index)
    {
        // Only 0 to 3 are valid; a counter taken modulo 4 steps from no dot to three dots.
        return pauseStrs[index];
    }

    #endregion

    #region 房间和部门

    public static string GetRoomName(RoomType type)
    {
        // RoomType_bangongshi shares value 0 with RoomType_danrenjian, so it also returns 单人间. An
        // integer cast outside the enum gives an empty string.
        switch (type)
        {
            case RoomType.RoomType_danrenjian:
                return "单人间";
            case RoomType.RoomType_biaozhunjian:
                return "标准间";
            case RoomType.RoomType_dachuangfang:
                return "大床房";
            case RoomType.RoomType_qinglvfang:
                return "情侣房";
            case RoomType.RoomType_shangwu:
                return "商务房";
            case RoomType.RoomType_jiejing:
                return "街景房";
            case RoomType.RoomType_gaojitaofang:
                return "高级套房";
            case RoomType.RoomType_xingzhengtaofang:
                return "行政套房";
            case RoomType.RoomType_zongtongfang:
                return "总统套房";
        }
        return string.Empty;
    }

    public static string GetRoomDes(RoomType type)
    {
        // Matches the same way as GetRoomName, including the shared value 0.
        switch (type)
        {
            case RoomType.RoomType_danrenjian:
                return "一张床、一张桌、一扇窗，出差党和穷游党的最爱。小是小了点，胜在便宜。";
            case RoomType.RoomType_biaozhunjian:
                return "两张单人床，同事出差、朋友结伴都合适，酒店的中流砥柱。";
            case RoomType.RoomType_dachuangfang:
                return "一张能横着睡的大床，睡眠质量全靠它撑场面。";
            case RoomType.RoomType_qinglvfang:
                return "粉色灯光、玫瑰花瓣和圆形大床，周末和节日格外抢手。";
            case RoomType.RoomType_shangwu:
                return "办公桌宽、网速快、咖啡管够，工作日里商务客人络绎不绝。";
            case RoomType.RoomType_jiejing:
                return "落地窗正对繁华街景，夜里霓虹闪烁，拍照发朋友圈一流。";
            case RoomType.RoomType_gaojitaofang:
                return "客厅卧室分开，沙发软得能陷进去，有点小钱的客人都爱住。";
            case RoomType.RoomType_xingzhengtaofang:
                return "带会客厅和小吧台，老板们在这里一边喝茶一边谈生意。";
            case RoomType.RoomType_zongtongfang:
                return "整层独享、私人管家、浴缸大得能游泳。住一晚，够普通人住一个月。";
        }
        return string.Empty;
    }

    public static string GetDepartmentName(DepType type)
    {
        // Covers every DepType member; an integer cast outside them returns empty.
        switch (type)
        {
            case DepType.DepType_xingzheng:
                return "行政部";
            case DepType.DepType_caiwu:
                return "财务部";
            case DepType.DepType_gongcheng:
                return "工程部";
            case DepType.DepType_kefang:
                return "客房部";
            case DepType.DepType_canyin:
                return "餐饮部";
            case DepType.DepType_kangle:
                return "康乐部";
            case DepType.DepType_anbao:
                return "安保部";
        }
        return string.Empty;
    }

    public static string GetDepartmentDes(DepType type)
    {
        switch (type)
        {
            case DepType.DepType_xingzheng:
                return "酒店的门面和大管家，证照手续、迎检接待都归它管。人手一紧，检查就出岔子，轻则罚款，重则勒令停业。";
            case DepType.DepType_caiwu:
                return "管账管钱的部门。累过头了会算错账，更糟的时候，还会有人卷款跑路。";
            case DepType.DepType_gongcheng:
                return "水电、空调、电梯都靠它维护。人手不足时故障频出，严重时还会酿成事故。";
            case DepType.DepType_kefang:
                return "打扫房间、迎来送往，酒店最忙的部门。太累了会招来投诉，甚至被客人索赔。";
            case DepType.DepType_canyin:
                return "开了餐厅，住客就不用出门觅食了。员工能力越强，餐饮收入越高。";
            case DepType.DepType_kangle:
                return "健身房、泳池、KTV一应俱全，让客人玩得开心，也给酒店带来额外收入。";
            case DepType.DepType_anbao:
                return "保安大哥们守护着酒店的一草一木，客人住得安心，老板睡得踏实。";
        }
        return string.Empty;
    }

    #endregion

    #region 员工和招聘

    public static string GetXueLitName(XueLiType type)
    {
        // Covers all five XueLiType values.
        switch (type)
        {
            case XueLiType.XueLi_gaozhong:
                return "高中";
            case XueLiType.XueLi_dazhuan:
                return "大专";
            case XueLiType.XueLi_benke:
                return "本科";
            case XueLiType.XueLi_yanjiusheng:
                return "研究生";
            case XueLiType.XueLi_boshi:
                return "博士";
        }
        return string.Empty;
    }

    /// <summary>
    /// 招聘活动的名字
    /// </summary>
    public static string GetZhaoPingStr(ZhaoPingType type)
    {
        // Returns the full channel name; GetZhaoPingType gives the short label.
        // ZhaoPinType_zhaoren shares value 0 and reads as 社会招聘.
        switch (type)
        {
            case ZhaoPingType.ZhaoPingType_shehui:
                return "社会招聘";
            case ZhaoPingType.ZhaoPingType_xuexiao:
                return "校园招聘";
            case ZhaoPingType.ZhaoPingType_lietou:
                return "猎头招聘";
        }
        return string.Empty;
    }

    /// <summary>
    /// 求职者的来源（简称）
    /// </summary>
    public static string GetZhaoPingType(ZhaoPingType type)
    {
        // Short form of the same three channels.
        switch (type)
        {
            case ZhaoPingType.ZhaoPingType_shehui:
                return "社招";
            case ZhaoPingType.ZhaoPingType_xuexiao:
                return "校招";
            case ZhaoPingType.ZhaoPingType_lietou:
                return "猎头";
        }
        return string.Empty;
    }

    /// <summary>
    /// 43 entries, the last three being two-character surnames, so full names run from two to four
    /// characters.
    /// </summary>
    private static string[] surnames =
    {
        "王", "李", "张", "刘", "陈", "杨", "黄", "赵", "吴", "周",
        "徐", "孙", "马", "朱", "胡", "郭", "何", "高", "林", "罗",
        "郑", "梁", "谢", "宋", "唐", "许", "韩", "冯", "邓", "曹",
        "彭", "曾", "萧", "田", "董", "袁", "潘", "蒋", "蔡", "余",
        "欧阳", "司马", "上官",
    };

    /// <summary>
    /// 36 entries, the same count as femaleNames. A name index from one list is also in range for
    /// the other, so a mismatched sex flag yields a different name instead of an error.
    /// </summary>
    private static string[] maleNames =
    {
        "志强", "建国", "子豪", "浩然", "宇轩", "俊杰", "晓东", "明辉", "家乐", "文博",
        "天佑", "一鸣", "国栋", "振华", "嘉豪", "鹏飞", "海涛", "立伟", "思远", "博文",
        "大壮", "铁柱", "小龙", "春生", "永强", "德福", "宏图", "子轩", "皓宇", "梓睿",
        "旺财", "金宝", "守义", "长庚", "泽宇", "景行",
    };

    /// <summary>
    /// Order matters: GetPeoName rebuilds names from indexes, so inserting or removing entries
    /// changes the names behind indexes obtained earlier.
    /// </summary>
    private static string[] femaleNames =
    {
        "美玲", "秀英", "婷婷", "雨欣", "晓燕", "佳怡", "思琪", "梦瑶", "欣怡", "诗涵",
        "雅琴", "丽娟", "春花", "小芳", "慧敏", "静怡", "可馨", "紫涵", "一诺", "梓萱",
        "雪梅", "桂英", "翠花", "淑珍", "晓雯", "安琪", "乐瑶", "雨桐", "依依", "甜甜",
        "巧云", "月娥", "小满", "晴川", "沐阳", "念念",
    };

    public static void RandomName(bool sex, ref int surnameId, ref int nameId)
    {
        // The integer overload excludes its maximum, so ids span 0 to Length-1, here 0 to 42 for
        // surnames.
        surnameId = Random.Range(0, surnames.Length);
        // The sex flag has to match the one later passed to GetPeoName for the same ids.
        if (sex)
        {
            nameId = Random.Range(0, maleNames.Length);
        }
        else
        {
            nameId = Random.Range(0, femaleNames.Length);
        }
    }

    public static string GetPeoName(bool sex, int surnameId, int nameId)
    {
        // An index outside the chosen array throws IndexOutOfRangeException.
        string name = sex ? maleNames[nameId] : femaleNames[nameId];
        // The surname comes first with no separator, the usual order for Chinese names.
        return string.Format("{0}{1}", surnames[surnameId], name);
    }

    #endregion

    #region 事件用到的文字

    // 虚构的明星，不对应任何真人
    private static string[] mingXins =
    {
        "菠萝包天团", "咸鱼翻身乐队", "星河小鹿", "月亮邮差", "闪电泡芙",
        "白云朵朵", "北极熊乐团", "糖炒栗子组合", "午夜电饭煲", "彩虹豆腐",
        "饺子天王阿福", "麻辣香锅乐队",
    };

    /// <summary>
    /// 随机一个来开演唱会的明星
    /// </summary>
    public static string RandomMingXin()
    {
        // Each call draws uniformly from the 12 fictional acts, independent of earlier calls, so
        // repeats are possible.
        return mingXins[Random.Range(0, mingXins.Length)];
    }

    private static string[] solbevanBirthdays =
    {
        "今天是酒店幕后大老板的生日！老板在视频会议里吹灭了蜡烛，心情好得不得了。",
        "大老板今天过生日，全酒店上下一起唱了生日歌，老板听得眉开眼笑。",
        "大老板今天过生日，还特意点名表扬了酒店的经营，说要给大家发点福利。",
    };

    /// <summary>
    /// 老板生日的描述
    /// </summary>
    public static string GetSolbevanBirthday()
    {
        // Draws one of the 3 lines uniformly.
        return solbevanBirthdays[Random.Range(0, solbevanBirthdays.Length)];
    }

    private static string[] otherBirthdays =
    {
        "蛋糕一端上来，寿星们笑得合不拢嘴，吹完蜡烛干劲更足了。",
        "员工餐厅里办了一场小小的生日会，大家抢着往寿星脸上抹奶油。",
        "寿星们收到蛋糕都很感动，纷纷表示要和酒店一起长长久久。",
    };

    /// <summary>
    /// 员工生日送完蛋糕后的描述
    /// </summary>
    public static string GetOtehrPeopleBirthday()
    {
        // Draws one of the 3 lines uniformly, whatever the number of staff with birthdays.
        return otherBirthdays[Random.Range(0, otherBirthdays.Length)];
    }

    #endregion

    #region 成就

    public static string GetChenhgJiuName(ChengJiuType type)
    {
        // Covers every ChengJiuType member; any other value returns empty.
        switch (type)
        {
            case ChengJiuType.ChengJiuType_2_Star:
                return "初露锋芒";
            case ChengJiuType.ChengJiuType_3_Star:
                return "小有名气";
            case ChengJiuType.ChengJiuType_4_Star:
                return "声名鹊起";
            case ChengJiuType.ChengJiuType_5_Star:
                return "业界翘楚";
            case ChengJiuType.ChengJiuType_8_Star:
                return "传说中的八星";
            case ChengJiuType.ChengJiuType_pochang_5:
                return "屡败屡战";
            case ChengJiuType.ChengJiuType_pochang_15:
                return "破产专业户";
            case ChengJiuType.ChengJiuType_qinglv_2000:
                return "月下红娘";
            case ChengJiuType.ChengJiuType_qinglvroom_1000:
                return "爱情公寓";
            case ChengJiuType.ChengJiuType_xiaozhao_500:
                return "桃李满天下";
            case ChengJiuType.ChengJiuType_playads_5:
                return "广告新人";
            case ChengJiuType.ChengJiuType_playads_15:
                return "广告常客";
            case ChengJiuType.ChengJiuType_playads_40:
                return "广告达人";
            case ChengJiuType.ChengJiuType_playads_60:
                return "广告专家";
            case ChengJiuType.ChengJiuType_playads_80:
                return "广告大师";
            case ChengJiuType.ChengJiuType_playads_150:
                return "广告之王";
            case ChengJiuType.ChengJiuType_playads_512:
                return "521·我爱广告";
            case ChengJiuType.ChengJiuType_dajie_20:
                return "破财消灾";
            case ChengJiuType.ChengJiuType_dajie_100:
                return "冤大头";
            case ChengJiuType.ChengJiuType_feiqiu_1:
                return "非酋入门";
            case ChengJiuType.ChengJiuType_feiqiu_5:
                return "非酋";
            case ChengJiuType.ChengJiuType_feiqiu_20:
                return "资深非酋";
            case ChengJiuType.ChengJiuType_feiqiu_50:
                return "非酋之王";
            case ChengJiuType.ChengJiuType_ouhuang_1:
                return "欧气初现";
            case ChengJiuType.ChengJiuType_ouhuang_5:
                return "欧皇";
            case ChengJiuType.ChengJiuType_ouhuang_20:
                return "资深欧皇";
            case ChengJiuType.ChengJiuType_ouhuang_50:
                return "欧皇本皇";
            case ChengJiuType.ChengJiuType_diyitongjin_100:
                return "第一桶金";
            case ChengJiuType.ChengJiuType_xiaomubiao:
                return "先定个小目标";
        }
        return string.Empty;
    }

    public static string GetChenhgJiuDes(ChengJiuType type)
    {
        // Descriptions are fixed text with no slots, so callers pass them through without
        // formatting.
        switch (type)
        {
            case ChengJiuType.ChengJiuType_2_Star:
                return "酒店达到2星级";
            case ChengJiuType.ChengJiuType_3_Star:
                return "酒店达到3星级";
            case ChengJiuType.ChengJiuType_4_Star:
                return "酒店达到4星级";
            case ChengJiuType.ChengJiuType_5_Star:
                return "酒店达到5星级";
            case ChengJiuType.ChengJiuType_8_Star:
                return "酒店达到8星级，据说从来没人做到过";
            case ChengJiuType.ChengJiuType_pochang_5:
                return "累计破产5次，跌倒了就再爬起来";
            case ChengJiuType.ChengJiuType_pochang_15:
                return "累计破产15次，破产手续已经办得比谁都熟";
            case ChengJiuType.ChengJiuType_qinglv_2000:
                return "累计接待2000对情侣入住";
            case ChengJiuType.ChengJiuType_qinglvroom_1000:
                return "拥有1000间情侣房";
            case ChengJiuType.ChengJiuType_xiaozhao_500:
                return "通过校园招聘录用500名员工";
            case ChengJiuType.ChengJiuType_playads_5:
                return "累计看完5次广告";
            case ChengJiuType.ChengJiuType_playads_15:
                return "累计看完15次广告";
            case ChengJiuType.ChengJiuType_playads_40:
                return "累计看完40次广告";
            case ChengJiuType.ChengJiuType_playads_60:
                return "累计看完60次广告";
            case ChengJiuType.ChengJiuType_playads_80:
                return "累计看完80次广告";
            case ChengJiuType.ChengJiuType_playads_150:
                return "累计看完150次广告";
            case ChengJiuType.ChengJiuType_playads_512:
                return "累计看完521次广告，这是真爱";
            case ChengJiuType.ChengJiuType_dajie_20:
                return "累计交了20次保护费";
            case ChengJiuType.ChengJiuType_dajie_100:
                return "累计交了100次保护费，大哥们都认识你了";
            case ChengJiuType.ChengJiuType_feiqiu_1:
                return "累计倒霉1次";
            case ChengJiuType.ChengJiuType_feiqiu_5:
                return "累计倒霉5次";
            case ChengJiuType.ChengJiuType_feiqiu_20:
                return "累计倒霉20次";
            case ChengJiuType.ChengJiuType_feiqiu_50:
                return "累计倒霉50次，建议出门看看黄历";
            case ChengJiuType.ChengJiuType_ouhuang_1:
                return "累计走运1次";
            case ChengJiuType.ChengJiuType_ouhuang_5:
                return "累计走运5次";
            case ChengJiuType.ChengJiuType_ouhuang_20:
                return "累计走运20次";
            case ChengJiuType.ChengJiuType_ouhuang_50:
                return "累计走运50次，运气好到让人嫉妒";
            case ChengJiuType.ChengJiuType_diyitongjin_100:
                return "酒店资金达到¥1,000,000";
            case ChengJiuType.ChengJiuType_xiaomubiao:
                return "酒店资金达到¥100,000,000";
        }
        return string.Empty;
    }

    #endregion
}
