// 游戏中用到的枚举和委托（枚举的整数值会写入存档，顺序不可改动）

// 部门类型
public enum DepType
{
    DepType_xingzheng,//行政部
    DepType_caiwu,//财务部
    DepType_gongcheng,//工程部
    DepType_kefang,//客房部
    DepType_canyin,//餐饮部
    DepType_kangle,//康乐部
    DepType_anbao,//安保部
}

// 房间类型
public enum RoomType
{
    RoomType_danrenjian,//单人间
    /// <summary>
    /// This alias has value 0, the same as RoomType_danrenjian. The next member counts on from it,
    /// so RoomType_biaozhunjian is 1, not 2.
    /// </summary>
    RoomType_bangongshi = RoomType_danrenjian,
    RoomType_biaozhunjian,//标准间
    RoomType_dachuangfang,//大床房
    RoomType_qinglvfang,//情侣房
    RoomType_shangwu,//商务房
    RoomType_jiejing,//街景房
    RoomType_gaojitaofang,//高级套房
    RoomType_xingzhengtaofang,//行政套房
    RoomType_zongtongfang,//总统房
}

// 招聘类型
public enum ZhaoPingType
{
    ZhaoPingType_shehui,//社会招聘
    /// <summary>
    /// This alias has value 0, the same as ZhaoPingType_shehui, which leaves ZhaoPingType_xuexiao
    /// at 1 and ZhaoPingType_lietou at 2.
    /// </summary>
    ZhaoPinType_zhaoren = ZhaoPingType_shehui,
    ZhaoPingType_xuexiao,//校园招聘
    ZhaoPingType_lietou,//猎头
}

// 学历
public enum XueLiType
{
    XueLi_gaozhong,
    XueLi_dazhuan,
    XueLi_benke,
    XueLi_yanjiusheng,
    XueLi_boshi,
}

// 成就
public enum ChengJiuType
{
    ChengJiuType_2_Star,
    ChengJiuType_3_Star,
    ChengJiuType_4_Star,
    ChengJiuType_5_Star,
    ChengJiuType_8_Star,
    ChengJiuType_pochang_5,
    ChengJiuType_pochang_15,
    ChengJiuType_qinglv_2000,
    ChengJiuType_qinglvroom_1000,
    ChengJiuType_xiaozhao_500,
    ChengJiuType_playads_5,
    ChengJiuType_playads_15,
    ChengJiuType_playads_40,
    ChengJiuType_playads_60,
    ChengJiuType_playads_80,
    ChengJiuType_playads_150,
    ChengJiuType_playads_512,
    ChengJiuType_dajie_20,
    ChengJiuType_dajie_100,
    ChengJiuType_feiqiu_1,
    ChengJiuType_feiqiu_5,
    ChengJiuType_feiqiu_20,
    ChengJiuType_feiqiu_50,
    ChengJiuType_ouhuang_1,
    ChengJiuType_ouhuang_5,
    ChengJiuType_ouhuang_20,
    ChengJiuType_ouhuang_50,
    ChengJiuType_diyitongjin_100,
    ChengJiuType_xiaomubiao,
}

// 游戏事件类型
public enum GameEventType
{
    /// <summary>
    /// GameEventManager saves these as integers and CreateEvent maps them back; event_yuyue (20) is
    /// handled there by the default branch.
    /// </summary>
    event_tips,
    event_dailySettlement,
    event_nextday,
    event_payoff,
    event_pause,
    event_caiwubu,
    event_gongchengbu,
    event_kefangbu,
    event_xingzhengbu,
    event_nopeopleTips,
    event_otherBirthday,
    event_solbevanBirthday,
    event_leaveJob,
    event_nianzhongjiang,
    event_yanchanghui,
    event_updateStar,
    event_baohufei,
    event_peichang,
    event_palyAds,
    event_dong3,
    event_yuyue,
}

// 事件优先级
public enum EventPriority
{
    /// <summary>
    /// RunNextEvent picks the larger integer, so high (3) beats very_low (0); GameEvent starts
    /// every event at low.
    /// </summary>
    very_low,
    low,
    medium,
    high,
}

// 游戏界面状态
public enum GameState
{
    GameState_mainUI,
    GameState_funcUI,
    GameState_roomUI,
    GameState_departmentUI,
    GameState_chengJiuUI,
    GameState_settUI,
}

// 其他游戏
public enum GameType
{
    GameType_kjxxl,
    GameType_kjxxl2,
    GameType_yibixiao,
    GameType_litijihe6,
    GameType_lifangqishi,
    GameType_heibaidiedai,
    GameType_liusemipan,
    GameType_renshengzhilu,
    GameType_fanhkuaiguiwei,
    GameType_zhixingyingjkiu,
    GameType_shuzimiti,
    /// <summary>
    /// Its value, 11, equals the number of game types declared above it.
    /// </summary>
    GameType_count,
}

// 发布平台
public enum MyPlatformType
{
    Platform_Tap,
    Platform_Ios,
    Platform_haouyou,
    Platform_4399,
}

// 提示文字类型
public enum LogType
{
    LogType_good,
    LogType_error,
}

// 界面颜色
public enum UIColor
{
    /// <summary>
    /// GlobaleData.GetUIColor returns white for this value and for any value other than hongse1,
    /// which gets red.
    /// </summary>
    biaotibai,//标题白
    hongse1,//红色
}

// 按钮状态
public enum BtnState
{
    /// <summary>
    /// SetBtnTextState shows white text for this state and grey for any other.
    /// </summary>
    BtnState_n,//正常
    BtnState_d,//不可用
}

// 存档界面类型
public enum SaveType
{
    saveFile,
    fetchFile,
}

// 弹框回调
public delegate int PopBoxDelegate(int type);
// 输入框回调
public delegate int InputInfoBoxDelegate(int type, string str);
