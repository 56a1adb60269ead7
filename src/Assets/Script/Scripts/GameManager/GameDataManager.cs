/*
 * Holds the running state of one hotel game and moves it to and from XML save files. The hotel's
 * name, money, reputation, level and customer-flow multiplier live in a HotelInfo, and rooms and
 * departments sit in dictionaries keyed by their type. Recruitment, game events and achievements
 * are handled by their own managers, and a list of report lines collects messages. NewGame or
 * OpenFile must fill the dictionaries before the totals and the settlement run, and Reset must
 * come before NewGame when a game is already set up, because NewGame adds by key. DailySettlement
 * advances rooms, departments and the sub-managers; SaveFile and OpenFile use one file per slot
 * index, and a separate base file stores the slot count.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;
using DG.Tweening;



public class GameDataManager : MonoBehaviour, IGameManager
{
    /// <summary>
    /// Last job number issued. GeneralJobNum increments it before returning, so the first number
    /// handed out is 1.
    /// </summary>
    private int peoplejobNum;

    private Dictionary<RoomType, RoomInfo> roomList = new Dictionary<RoomType, RoomInfo>();
    private Dictionary<DepType, DepInfo> departInfo = new Dictionary<DepType, DepInfo>();
    private HotelInfo hotelInfo = new HotelInfo();
    ZhaoPinManager zhaoPinM = new ZhaoPinManager();
    GameEventManager gameEventM = new GameEventManager();
    ChengJiuManager chengjiuM = new ChengJiuManager();
    /// <summary>
    /// Number of save slots offered. It starts at 2, is capped at 20 by AddFileCount and
    /// GetFileCount, and is persisted in hotelbase.xml.
    /// </summary>
    private int fileCount = 2;
    /// <summary>
    /// Report lines in the order they were added. GetReportStr returns this same list object, so
    /// callers see later additions and share any change they make to it.
    /// </summary>
    private List<string> repotrStrList = new List<string>();
    public GameDataManager()
    {

    }

    public void InitInfo()
    {            

    }

    public int GeneralJobNum()
    {
        peoplejobNum++;
        return peoplejobNum;
    }

    public ZhaoPinManager ZhaoPinManager {
        get
        {
            return zhaoPinM;
        }
    }

    public GameEventManager GameEventM
    {
        get
        {
            return gameEventM;
        }
    }
    public ChengJiuManager ChengJiuM
    {
        get
        {
            return chengjiuM;
        }
    }

    public ZhaoPinInfo GetZhaoPinInfo(ZhaoPingType type)
    {
        return this.ZhaoPinManager.GetZhaoPinInfo(type);
    }

    /// <summary>
    /// Game day counter starting at 1. GetTimeInfo turns it into year, month and day through
    /// GlobaleData.
    /// </summary>
    public int Day { get; private set; }


    public void NextDay()
    {
        Day++;
    }


    public string HotleName {
        get
        {
            return hotelInfo.name;
        }
        set
        {
            hotelInfo.name = value;

        }
    }

    /// <summary>
    /// Renames the hotel and adds a report line. Language entry 176 receives the full name, which
    /// is the name plus the suffix from entry 20.
    /// </summary>
    public void EditHotleName(string newname)
    {
        this.HotleName = newname;
        string str = string.Format(LgManager.GetLgById(176), GetHotleFullName());
        Game.GameDataManager.AddReport(str);

    }

    public string GetHotleFullName()
    {
        return string.Format("{0}{1}", this.HotleName, LgManager.GetLgById(20));
    }

    public string GetHotleFullName(string name)
    {
        return string.Format("{0}{1}", name, LgManager.GetLgById(20));
    }


    /// <summary>
    /// Adds to money without refreshing the hotel display, unlike DeductMoney and AddShengWang.
    /// </summary>
    public void AddMoney(int money)
    {
        this.HotelMoney += money;
    }

    public int HotelShengWang
    {
        get
        {
            return hotelInfo.shengwang;
        }
        private set
        {
            hotelInfo.shengwang = value;
        }
    }

    public long HotelMoney
    {
        get
        {
            return hotelInfo.money;
        }
        private set
        {
            hotelInfo.money = value;
        }
    }

    public string GetHotelMoneyStr()
    {
        return LgManager.GetMoneyStr(this.HotelMoney);
    }


    /// <summary>
    /// Deducts as much as is available, up to value, and returns the amount taken. Example: with
    /// money 300 and value 500, Mathf.Min gives 300, so 300 is deducted and returned; with money
    /// 800 the full 500 is taken. The minimum is computed in float and then cast to int.
    /// </summary>
    public int DeductMoneyUpTo(int value)
    {
        long money = HotelMoney;
        int realMoney = (int)Mathf.Min(value, money);
        DeductMoney(realMoney);
        return realMoney;
    }


    /// <summary>
    /// Refuses without change when money is short: money 100 with value 150 returns false. On
    /// success the hotel display is refreshed.
    /// </summary>
    public bool DeductMoney(int value)
    {
        if (this.HotelMoney < value)
        {
            return false;
        }
        this.HotelMoney -= value;
        Game.Instance.UpdateHotleShowInfo();

        return true;
    }

    public void AddShengWang(int value)
    {
        this.HotelShengWang += value;
        Game.Instance.UpdateHotleShowInfo();

    }

    /// <summary>
    /// The setter is private; the level changes only through HotelUpLvl, NewGame or OpenFile.
    /// </summary>
    public int HotelLvl
    {
        get
        {
            return hotelInfo.level;
        }
        private set
        {
            hotelInfo.level = value;
        }
    }



    /// <summary>
    /// Adds a report header line for the current in-game date. Language entry 177 receives year,
    /// month and day in that order.
    /// </summary>
    public void AddTimeReport()
    {
        TimeInfo info = GetTimeInfo();
        string dateStr = string.Format(LgManager.GetLgById(177), info.year, info.month, info.day);
        string tmp = string.Format("♢  {0}",dateStr);
        AddReport(tmp);
    }
    public void AddLineReport()
    {
        string tmp = string.Format("-----------------");
        AddReport(tmp);
    }

    public void AddReport(string str)
    {
        this.repotrStrList.Add(str);
    }

    public List<string> GetReportStr()
    {
        return this.repotrStrList;
    }




    /// <summary>
    /// Levels rise one step at a time up to 5, then jump to 8. Level 5 becomes 6, which is raised
    /// to 8. A further call at 8 computes 9 and sets 8 again, so 8 is the ceiling.
    /// </summary>
    public void HotelUpLvl()
    {
        HotelLvl = HotelLvl + 1;
        if (6 <= HotelLvl)
        {
            HotelLvl = 8;
        }
        Game.Instance.UpdateHotleShowInfo();
    }

    /// <summary>
    /// Multiplies the day's customer-flow factor, and calls compound: 1.2 then 1.5 give 1.8.
    /// DailySettlement sets the factor back to 1 after rooms and departments settle, so a boost
    /// counts only until the next settlement.
    /// </summary>
    public void AddKeLiuLiangRate(float rate)
    {
        hotelInfo.keliuAddRate *= rate;
    }

    public float GetExternKeLiuLiangRate() {
        return hotelInfo.keliuAddRate;
    }


    /// <summary>
    /// Throws NullReferenceException when the department type is not in the table, because
    /// GetDepartInfo returns null for it.
    /// </summary>
    public void OpenDep(DepType type)
    {
        DepInfo info = this.GetDepartInfo(type);
        info.IsOpen = true;
    }

    /// <summary>
    /// Clears rooms, departments, reports and the sub-managers, and sets Day to 1. Hotel name,
    /// money, reputation and level are left for NewGame or OpenFile to overwrite. Clearing the
    /// dictionaries is what lets NewGame's Add calls run without duplicate-key exceptions.
    /// </summary>
    public void Reset()
    {
        roomList.Clear();
        departInfo.Clear();
        zhaoPinM.Reset();
        gameEventM.RemoveAllEvent();
        chengjiuM.Reset();
        Day = 1;
        this.repotrStrList.Clear();
    }

    public string GetHotelLvlStr()
    {
        return string.Format("{0}", LgManager.GetHotelLvlStr(HotelLvl));
    }

    /// <summary>
    /// Returns null rather than throwing for an unknown type, so callers must check the result.
    /// </summary>
    public RoomInfo GetRoomInfo(RoomType type)
    {
        RoomInfo info = null;
        roomList.TryGetValue(type, out info);
        return info;
    }

    public DepInfo GetDepartInfo(DepType type)
    {
        DepInfo info = null;
        departInfo.TryGetValue(type, out info);
        return info;
    }

    /// <summary>
    /// The person gets the next job number and joins only when their department exists. Otherwise
    /// nothing happens and no number is used up.
    /// </summary>
    public void ZhaoPinPeople(PeopleInfo people)
    {
        DepInfo info = this.GetDepartInfo(people.DepType);
        if (info != null)
        {
            people.JobNumber = GeneralJobNum();
            info.AddPeople(people);
        }

    }

    public int GetChengJiuList(List<CellDataInfo> infoList)
    {
        return ChengJiuM.GetChengJiuList(infoList);
    }

    /// <summary>
    /// Always hands back a new list, filled by the recruitment manager.
    /// </summary>
    public void GetZhaoPingList(out List<CellDataInfo> infoList)
    {
        infoList = new List<CellDataInfo>();
        this.ZhaoPinManager.GetZhaoPingList(infoList);
    }

    public void RemoveZhaoPingPeople(PeopleInfo peo)
    {
        this.ZhaoPinManager.RemovePeople(peo);
    }

    public void BeginZhaoPin(ZhaoPingType type)
    {
        this.ZhaoPinManager.BeginZhaoPin(type);
    }

    /// <summary>
    /// Both month checks read the day-of-month from GetTimeInfo, and month end is taken to be day
    /// 30.
    /// </summary>
    public bool IsMonthBegin()
    {
        if (GetTimeInfo().day == 1)
            return true;
        return false;
    }

    public bool IsMonthEnd()
    {
        if (GetTimeInfo().day == 30)
            return true;
        return false;
    }

    public TimeInfo GetTimeInfo()
    {
        return GlobaleData.GetTimeInfo(Day);
    }

    /// <summary>
    /// Counts staff only in open departments; closed ones are skipped even if they hold people.
    /// </summary>
    public int GetTotalPeoPleCount()
    {
        int count = 0;
        foreach (KeyValuePair<DepType, DepInfo> pair in this.departInfo)
        {
            if (pair.Value.IsOpen == false)
                continue;
            count += pair.Value.PeopleCount();
        }

        return count;
    }

    public int GetTotalRoomCount()
    {
        int count = 0;
        foreach (KeyValuePair<RoomType, RoomInfo> pair in this.roomList)
        {
            if (pair.Value.IsOpen == false)
                continue;
            count += pair.Value.RoomCount;
        }
        return count;
    }

    /// <summary>
    /// Sums RoomCount times the per-room value for the room's current level, over open room types
    /// only. Example: 10 rooms at 0.5 plus 5 rooms at 2 gives 5 + 10 = 15.
    /// </summary>
    public float GetTotalRoomFactor()
    {
        float factor = 0f;
        foreach (KeyValuePair<RoomType, RoomInfo> pair in this.roomList)
        {
            if (pair.Value.IsOpen == false)
                continue;
            factor += pair.Value.RoomCount * pair.Value.GetWeiHuNengLiByLvl(pair.Value.Level);
        }
        return factor;
    }

    /// <summary>
    /// Sets up a fresh hotel: day 1, reputation 100, level 1 and money 400000. It creates nine room
    /// types, only four of which start with rooms, and six departments, four of them open. The room
    /// and department tables must be empty first (see Reset), because Add throws on a key that is
    /// already present.
    /// </summary>
    public void NewGame(string inputName)
    {
        Day = 1;
        this.HotelShengWang = 100;
        this.zhaoPinM.InitInfo();
        this.gameEventM.InitInfo();
        this.hotelInfo.level = 1;
        hotelInfo.name = inputName;
        hotelInfo.money = 400000;


        RoomInfo info = GameDataManager.CreateRoom(RoomType.RoomType_danrenjian, 10);
        this.roomList.Add(info.RoomType, info);

        info = GameDataManager.CreateRoom(RoomType.RoomType_biaozhunjian, 10);
        this.roomList.Add(info.RoomType, info);

        info = GameDataManager.CreateRoom(RoomType.RoomType_dachuangfang, 5);
        this.roomList.Add(info.RoomType, info);

        info = GameDataManager.CreateRoom(RoomType.RoomType_qinglvfang, 10);
        this.roomList.Add(info.RoomType, info);

        // Zero-count room types are still added, so every room type has an entry for lookups and
        // saving.
        info = GameDataManager.CreateRoom(RoomType.RoomType_shangwu, 0);
        this.roomList.Add(info.RoomType, info);

        info = GameDataManager.CreateRoom(RoomType.RoomType_jiejing, 0);
        this.roomList.Add(info.RoomType, info);

        info = GameDataManager.CreateRoom(RoomType.RoomType_gaojitaofang, 0);
        this.roomList.Add(info.RoomType, info);

        info = GameDataManager.CreateRoom(RoomType.RoomType_xingzhengtaofang, 0);
        this.roomList.Add(info.RoomType, info);

        info = GameDataManager.CreateRoom(RoomType.RoomType_zongtongfang, 0);
        this.roomList.Add(info.RoomType, info);

        DepInfo dep = GameDataManager.CreateDep(DepType.DepType_xingzheng);
        this.departInfo.Add(dep.DepType, dep);
        dep.IsOpen = true;

        dep = GameDataManager.CreateDep(DepType.DepType_caiwu);
        this.departInfo.Add(dep.DepType, dep);
        dep.IsOpen = true;

        dep = GameDataManager.CreateDep(DepType.DepType_gongcheng);
        this.departInfo.Add(dep.DepType, dep);
        dep.IsOpen = true;

        dep = GameDataManager.CreateDep(DepType.DepType_kefang);
        this.departInfo.Add(dep.DepType, dep);
        dep.IsOpen = true;

        // The last two departments start closed; OpenDep can switch them on later.
        dep = GameDataManager.CreateDep(DepType.DepType_canyin);
        this.departInfo.Add(dep.DepType, dep);
        dep.IsOpen = false;

        dep = GameDataManager.CreateDep(DepType.DepType_kangle);
        this.departInfo.Add(dep.DepType, dep);
        dep.IsOpen = false;

    }

    public void GetCanUseRoomList(out List<CellDataInfo> list)
    {
        list = new List<CellDataInfo>();
        foreach (KeyValuePair<RoomType, RoomInfo> pair in this.roomList)
        {
            if (pair.Value.IsOpen == false)
                continue;
            list.Add(pair.Value);
        }
    }

    /// <summary>
    /// Includes closed room types; GetCanUseRoomList returns only the open ones.
    /// </summary>
    public void GetRoomList(out List<CellDataInfo> list)
    {
        list = new List<CellDataInfo>();
        foreach (KeyValuePair<RoomType, RoomInfo> pair in this.roomList)
        {
            list.Add(pair.Value);
        }
    }

    /// <summary>
    /// Scales a value so that max maps to 12 on the chart's y axis, capped at 12. Example: curVal
    /// 0.9 with max 1.2 gives 12 / 1.2 * 0.9 = 9, and curVal 1 gives 10.
    /// </summary>
    private float ConverLineChatRate(float curVal, float max)
    {
        float maxLineY = 12;
        float rate = maxLineY / max * curVal;
        rate = Mathf.Min(maxLineY, rate);
        return rate;
    }

    /// <summary>
    /// Builds one chart line per open room type, covering day 1 to the current day of the month.
    /// Point i has x = i and a y taken from the use rate of day i + 1, so info.vec must already
    /// hold at least that many points.
    /// </summary>
    public void GetLineChatList(out List<CellDataInfo> list)
    {
        list = new List<CellDataInfo> ();
        TimeInfo timeinfo = Game.GameDataManager.GetTimeInfo();
        List<CellDataInfo> roominfoL;
        this.GetRoomList(out roominfoL);
        foreach(CellDataInfo info2 in roominfoL)
        {
            RoomInfo roominfo = (RoomInfo)info2;
            if (roominfo.IsOpen)
            {
                LineChatinfo info = new LineChatinfo();
                string tmp = string.Format(LgManager.GetLgById(215), roominfo.RoomCount);
                string tmp2 = string.Format(LgManager.GetLgById(120), roominfo.GetName());
                info.title = string.Format("{0}({1})", tmp2, tmp);
                info.count = timeinfo.day;
                for (int i = 0; i < timeinfo.day; ++i)
                {
                    info.vec[i].x = i;
                    float useRate = roominfo.GetUseRoomRateByDay(i+1);
                    // Use rates above 1 are cut to 1 before scaling, so with max 1.2 no point goes
                    // above 10.
                    useRate = Mathf.Min(1, useRate);
                    info.vec[i].y = ConverLineChatRate(useRate, 1.2f);
                }
                list.Add(info);
            }
        }
    }

    public void GetCanUseDepList(out List<DepType> list)
    {
        list = new List<DepType>();
        foreach (KeyValuePair<DepType, DepInfo> pair in this.departInfo)
        {
            if (pair.Value.IsOpen == false)
                continue;
            list.Add(pair.Value.DepType);
        }
    }

    public void GetDepartmentList(out List<CellDataInfo> list)
    {
        list = new List<CellDataInfo>();
        foreach (KeyValuePair<DepType, DepInfo> pair in this.departInfo)
        {
            list.Add(pair.Value);
        }

    }



    /// <summary>
    /// Passes the same list to every department, open or closed.
    /// </summary>
    public void LeaveJobEvent(List<PeopleInfo> leaveJobList)
    {
        List<CellDataInfo> depList;
        GetDepartmentList(out depList);
        foreach(CellDataInfo d in depList)
        {
            DepInfo depInfo = (DepInfo)d;
            depInfo.LeaveJobEvent(leaveJobList);
        }

    }

    public void BirthdayEvent(List<PeopleInfo> birthdayList)
    {
        List<CellDataInfo> depList;
        GetDepartmentList(out depList);
        foreach (CellDataInfo d in depList)
        {
            DepInfo depInfo = (DepInfo)d;
            depInfo.BirthdaybEvent(birthdayList);
        }
    }


    /// <summary>
    /// Check-in needs at least one person in each of the four departments NewGame opens. If any of
    /// them is missing from the table, a NullReferenceException is thrown.
    /// </summary>
    public bool GetIsCanCheckIn()
    {
        DepInfo info1 = this.GetDepartInfo(DepType.DepType_xingzheng);
        DepInfo info2 = this.GetDepartInfo(DepType.DepType_caiwu);
        DepInfo info3 = this.GetDepartInfo(DepType.DepType_gongcheng);
        DepInfo info4 = this.GetDepartInfo(DepType.DepType_kefang);
        int count1 = info1.PeopleCount();
        int count2 = info2.PeopleCount();
        int count3 = info3.PeopleCount();
        int count4 = info4.PeopleCount();
        if (count1 == 0 || count2 == 0 || count3 == 0 || count4 == 0)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Counts rooms only for open types whose UpgradeTime is 0; a type with a non-zero UpgradeTime
    /// is left out entirely.
    /// </summary>
    public int GetCurCanUseRoomNum()
    {
        int num = 0;
        List<CellDataInfo> roominfoL;
        this.GetRoomList(out roominfoL);

        foreach (CellDataInfo d in roominfoL)
        {
            RoomInfo roominfo = (RoomInfo)d;
            if (roominfo.IsOpen == true && roominfo.UpgradeTime == 0)
            {
                num += roominfo.RoomCount;
            }
        }
        return num;
    }

    /// <summary>
    /// On the first day of a month, every room and department runs MonthBeinInit before the day's
    /// own settlement, so the day's figures land in the new month. After that, rooms settle, then
    /// departments, and the flow multiplier returns to 1. Recruitment, events and achievements
    /// follow in that order, so achievements see the money, level and counters left by everything
    /// before them.
    /// </summary>
    public void DailySettlement()
    {
        TimeInfo info = GetTimeInfo();
        Debug.Log("更新日常工作= " + info.totalDay);
        if (GlobaleData.IsWeekend(info))
        {

        }
        List<CellDataInfo> roominfoL;
        this.GetRoomList(out roominfoL);
        List<CellDataInfo> depinfoL;
        this.GetDepartmentList(out depinfoL);
         
        if (IsMonthBegin())
        {
            foreach (CellDataInfo d in roominfoL)
            {
                RoomInfo roominfo = (RoomInfo)d;
                roominfo.MonthBeinInit();
            }
            foreach (CellDataInfo d in depinfoL)
            {
                DepInfo depinfo = (DepInfo)d;
                depinfo.MonthBeinInit();

            }
        }
        

        foreach (CellDataInfo d in roominfoL)
        {
            RoomInfo roominfo = (RoomInfo)d;
            roominfo.DailySettlement();
            
        }
        foreach (CellDataInfo d in depinfoL)
        {
            d.DailySettlement();
        }
        hotelInfo.keliuAddRate = 1;
        this.ZhaoPinManager.DailySettlement();
        this.gameEventM.DailySettlement(this.Day);
        this.chengjiuM.DailySettlement(this.Day);
    }


    /// <summary>
    /// Both ref totals are zeroed first. The monthly pay and income of every room type, open or
    /// closed, are then added to them.
    /// </summary>
    public void GetRoomPayOff(ref int pay, ref int income)
    {
        pay = 0;
        income = 0;
        List<CellDataInfo> roominfoL;
        this.GetRoomList(out roominfoL);
        foreach (CellDataInfo d in roominfoL)
        {
            RoomInfo roominfo = (RoomInfo)d;
            pay = pay + roominfo.MonthPay;
            income = income + roominfo.MonthIncome;
        }
    }

    public void GetDepPayOff(ref int pay, ref int income)
    {
        pay = 0;
        income = 0;
        List<CellDataInfo> depinfoL;
        this.GetDepartmentList(out depinfoL);
        foreach (CellDataInfo d in depinfoL)
        {
            DepInfo depinfo = (DepInfo)d;
            pay = pay + depinfo.MonthPay;
            income = income + depinfo.MonthIncome;
        }
    }

    /// <summary>
    /// Sums monthly wages over all departments, including closed ones.
    /// </summary>
    public int GetDepWages()
    {
        int num = 0;
        List<CellDataInfo> infoList;
        this.GetDepartmentList(out infoList);
        foreach(CellDataInfo info in infoList)
        {
            DepInfo depinfo = (DepInfo)info;
            num = num + depinfo.GetMonthTotalWages();
        }
        return num;
    }



    public static RoomInfo CreateRoom(RoomType type,int count)
    {
        RoomInfo info = new RoomInfo(type, count);
        return info;

    }
    /// <summary>
    /// Runs Init before returning the department. OpenDepList also uses this factory, so Init runs
    /// before Open applies the saved values.
    /// </summary>
    public static DepInfo CreateDep(DepType type)
    {
        DepInfo info = new DepInfo(type);
        info.Init();
        return info;
    }


    /// <summary>
    /// Slot files live at persistentDataPath/hotel_&lt;index&gt;.xml; SaveGame always writes index
    /// 0.
    /// </summary>
    private string GetFilePath(int index)
    {
        string str= string.Format("{0}{1}{2}{3}", UnityEngine.Application.persistentDataPath,"/hotel_",index,".xml");
        return str;
    }

    /// <summary>
    /// Fills a slot preview from the file's root attributes without loading the game. The fields
    /// are reset first, so a missing file leaves IsNull true and timeLong 0. A stored level of 6 or
    /// above is shown as 8, matching HotelUpLvl.
    /// </summary>
    public bool OpenFileHeader(FileInfo fileinfo)
    {
        int index = fileinfo.Index;
        string path = GetFilePath(index);
        fileinfo.IsNull = true;
        fileinfo.timeLong = 0;
        fileinfo.isNew = false;
        if (File.Exists(path))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlElement element = (XmlElement)xmlDoc.SelectSingleNode("kakaku");
            fileinfo.hotleName = element.GetAttribute("hotelname");
            fileinfo.lvl = int.Parse(element.GetAttribute("hotelLvl"));
            if (6 <= fileinfo.lvl)
            {
                fileinfo.lvl = 8;
            }
            fileinfo.day = int.Parse(element.GetAttribute("gameday"));
            fileinfo.money = long.Parse(element.GetAttribute("money"));
            fileinfo.shengwang = int.Parse(element.GetAttribute("shengwang"));
            fileinfo.time = element.GetAttribute("time");
            fileinfo.timeLong = long.Parse(element.GetAttribute("time2"));
            fileinfo.IsNull = false;
        }
        return false;
    }

    /// <summary>
    /// Loads a whole slot: root attributes go into the hotel state, then each child element is
    /// handled by its name. All root attributes must exist, because Attributes[...] returns null
    /// for a missing one and .Value then throws. Returns false only when the file is absent.
    /// </summary>
    public bool OpenFile(int index)
    {
        string path = GetFilePath(index);
        if (File.Exists(path))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlNode element = xmlDoc.SelectSingleNode("kakaku");
            this.HotleName = element.Attributes["hotelname"].Value;
            this.HotelLvl = int.Parse(element.Attributes["hotelLvl"].Value);
            this.Day = int.Parse(element.Attributes["gameday"].Value);
            this.HotelShengWang = int.Parse(element.Attributes["shengwang"].Value);
            this.HotelMoney = long.Parse(element.Attributes["money"].Value);

            XmlNodeList nodeList = xmlDoc.SelectSingleNode("kakaku").ChildNodes;
            // Every child must be an element, because foreach casts each node to XmlElement. The
            // <tail/> written by SaveFile falls into the logging branch.
            foreach (XmlElement infoL in nodeList)
            {

                if (infoL.Name == "deplist")
                {
                    this.OpenDepList(infoL);

                }
                else if (infoL.Name == "roomlist")
                {
                    this.OpenRoomList(infoL);
                }
                else if(infoL.Name == "zhaopinlist")
                {
                    this.OpenZhaoPinList(infoL);
                }
                else if (infoL.Name == "gameeventlist")
                {
                    gameEventM.Open(infoL);
                }
                else
                {
                    UnityEngine.Debug.Log("other node :" + infoL.Name);
                }
            }
            return true;
        }
        UnityEngine.Debug.Log("File not exists");
        return false;
    }


    /// <summary>
    /// Deleting a slot that has no file does nothing.
    /// </summary>
    public void DeleteFile(int index)
    {
        string path = GetFilePath(index);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    public void SaveChengJiu()
    {
        this.ChengJiuM.Save();
    }

    /// <summary>
    /// Writes slot 0 and then the shared achievement file.
    /// </summary>
    public void SaveGame()
    {
        this.SaveFile(0);
        this.SaveChengJiu();
    }

    /// <summary>
    /// Builds the file as one string and writes it with File.WriteAllText, replacing any earlier
    /// file. The header opens the kakaku root, followed by the department, room, recruitment and
    /// event sections and the tail, each on its own line, then the closing tag.
    /// </summary>
    public void SaveFile(int index)
    {
        string path = GetFilePath(index);
        string headStr = this.SaveFileHeader();
        string depStr = this.SaveDepInfo();
        string roomStr = this.SaveRoomInfo();
        string zhaoPinStr = this.SaveZhaoPinInfo();
        string gameEventStr = this.SaveGameEventInfo();
        string tailStr = this.SaveFileTail();

        UnityEngine.Debug.Log("filePath = " + path);
        string fileStr = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n</kakaku>", headStr, depStr,roomStr,zhaoPinStr,gameEventStr,tailStr);
        File.WriteAllText(path, fileStr);
    }

    /// <summary>
    /// Puts each department's Save text on a new line inside one deplist element, the form
    /// OpenDepList reads back.
    /// </summary>
    private string SaveDepInfo()
    {
        List<CellDataInfo> list;
        this.GetDepartmentList(out list);
        string info = string.Empty;
        foreach(CellDataInfo cinfo in list)
        {
            DepInfo depinfo = (DepInfo)cinfo;
            string tmp = depinfo.Save();
            info = string.Format("{0}\n{1}", info, tmp);
        }
        string depListStr = string.Format("<deplist>{0}\n</deplist>",info);
        return depListStr;
    }
    private string SaveRoomInfo()
    {
        List<CellDataInfo> list;
        this.GetRoomList(out list);
        string info = string.Empty;
        foreach (CellDataInfo cinfo in list)
        {
            RoomInfo roominfo = (RoomInfo)cinfo;
            string tmp = roominfo.Save();
            info = string.Format("{0}\n{1}", info,tmp);
        }
        string roomListStr = string.Format("<roomlist>{0}\n</roomlist>", info);
        return roomListStr;
    }

    private string SaveZhaoPinInfo()
    {
        string info = this.ZhaoPinManager.Save();
        return info;
    }

    private string SaveGameEventInfo()
    {
        string info = gameEventM.Save();
        return info;
    }



    /// <summary>
    /// Writes the root tag with version 1 and the hotel fields that OpenFile and OpenFileHeader
    /// read. time is a readable local timestamp, and time2 is the same moment as
    /// DateTime.ToFileTime. The two attributes before version are written on every save but read by
    /// neither loader.
    /// </summary>
    private string SaveFileHeader()
    {
        System.DateTime datetime = System.DateTime.Now;
        string headStr = string.Format("<kakaku  官方QQ群=\"{8}\" 郑重声明=\"为了避免存档失效，请勿随意修改存档\" version=\"{0}\" hotelname=\"{1}\" hotelLvl=\"{2}\" money=\"{3}\" shengwang=\"{4}\" gameday=\"{5}\" time=\"{6}\" time2=\"{7}\">", 1,
            this.HotleName, this.HotelLvl, this.HotelMoney, this.HotelShengWang, this.Day, datetime.ToString("yyyy-MM-dd HH:mm:ss"),datetime.ToFileTime(), GlobaleData.GetQQString());
        return headStr;
    }

    private string SaveFileTail()
    {
        string tailStr = string.Format("<tail/>");
        return tailStr;
    }

    /// <summary>
    /// Rebuilds the department table from scratch; a type repeated in the file makes Add throw.
    /// </summary>
    private void OpenDepList(XmlElement elm)
    {
        departInfo.Clear();
        XmlNodeList nodeList = elm.ChildNodes;
        foreach (XmlElement depElm in nodeList)
        {
            DepType type = (DepType)(int.Parse(depElm.Attributes["type"].Value));
            DepInfo dinfo = GameDataManager.CreateDep(type);
            dinfo.Open(depElm);
            departInfo.Add(type, dinfo);
        }
    }
    /// <summary>
    /// Rooms are built with the single-argument constructor and filled entirely by Open, unlike
    /// departments, which go through CreateDep and Init.
    /// </summary>
    private void OpenRoomList(XmlElement elm)
    {
        roomList.Clear();
        XmlNodeList nodeList = elm.ChildNodes;
        foreach (XmlElement roomElm in nodeList)
        {
            RoomType type = (RoomType)(int.Parse(roomElm.GetAttribute("type")));
            RoomInfo dinfo = new RoomInfo(type);
            dinfo.Open(roomElm);
            roomList.Add(type, dinfo);
        }
    }
    private void OpenZhaoPinList(XmlElement elm)
    {
        zhaoPinM.Open(elm);

        
    }


    /// <summary>
    /// Raises the slot count by one, up to 20, and saves the base file right away. Example: 20
    /// becomes 21 and is cut back to 20.
    /// </summary>
    public void AddFileCount()
    {
        fileCount++;
        fileCount = Mathf.Min(20, fileCount);
        SaveGameBaseInfo();

    }

    /// <summary>
    /// Clamps again, so a larger value read from the base file is never returned.
    /// </summary>
    public int GetFileCount()
    {
        fileCount = Mathf.Min(20, fileCount);
        return fileCount;
    }


    /// <summary>
    /// The base file holds only the filecount attribute, an empty body and a tail element.
    /// </summary>
    public void SaveGameBaseInfo()
    {
        string path = GetTotalDataPath();
        string headStr = string.Format("<kakaku filecount=\"{0}\">", this.fileCount);
        string bodyStr = string.Empty;
        string tailStr = "<tail/>";
        string fileStr = string.Format("{0}\n{1}\n{2}</kakaku>", headStr, bodyStr, tailStr);
        File.WriteAllText(path, fileStr);
    }

    /// <summary>
    /// Without the base file, fileCount keeps its current value, which is 2 on a fresh object.
    /// </summary>
    public void OpenGameBaseInfo()
    {
        string path = GetTotalDataPath();
        if (File.Exists(path))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlElement element = (XmlElement)xmlDoc.SelectSingleNode("kakaku");
            this.fileCount = int.Parse(element.GetAttribute("filecount"));
        }
    }

    /// <summary>
    /// Uses the fixed path persistentDataPath/hotelbase.xml, separate from the slot files.
    /// </summary>
    private string GetTotalDataPath()
    {
        string str= string.Format("{0}{1}{2}", UnityEngine.Application.persistentDataPath,"/hotelbase",".xml");
        return str;
    }
}
