/*
 * Tracks achievements: one ChengJiuInfo per achievement type, checked against live game numbers
 * and against counters that other game code raises. ChengJiuManager.InitInfo builds the full list
 * in enum order, zeroes the counters and then loads chengjiu.xml, which restores the counters and
 * the finished flags. On each daily settlement every unfinished entry recomputes its progress. An
 * entry that reaches its target is marked finished, shown in the log UI and added to the day's
 * report. Save writes the counters and only the finished entries back to the same file.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Collections.Generic;


/// <summary>
/// One achievement. Its type selects the displayed name and description, and in GetCurValue it also
/// selects the progress source and the target.
/// </summary>
public class ChengJiuInfo : CellDataInfo
{
    public int desId = 0;
    public ChengJiuInfo()
    {
    }
    public ChengJiuType ChengJiuType {get;set;}

    public override string GetName()
    {
        return LgManager.GetChenhgJiuName(ChengJiuType);
    }

    
    public string GetDes()
    {
        return LgManager.GetChenhgJiuDes(ChengJiuType);

    }

    /// <summary>
    /// Once true it stays true during play: CheckUpdate only ever sets it to true, and the manager
    /// skips finished entries.
    /// </summary>
    public bool IsFinish { get; set; }
    /// <summary>
    /// Target value. It is 0 until GetCurValue has run once for this entry, because the switch
    /// there is what assigns it.
    /// </summary>
    public int MaxValue { get; private set; }



    /// <summary>
    /// Returns an empty string for unfinished entries, so the file holds only finished ones. An
    /// unfinished entry therefore loads with IsFinish at its default false, and the isfinish
    /// attribute written here is always 1.
    /// </summary>
    public string Save()
    {
        string info = string.Empty;
        if (this.IsFinish)
        {
            info = string.Format("<chengjiu type=\"{0}\" isfinish=\"{1}\" />", (int)(ChengJiuType), IsFinish?1:0);
        }
        return info;
    }

    public void Open(XmlElement chengjiuElm)
    {
        // Any value other than 1 reads as unfinished. A missing or non-numeric attribute makes
        // int.Parse throw.
        IsFinish = int.Parse(chengjiuElm.GetAttribute("isfinish")) == 1;
    }

    /// <summary>
    /// Returns the current progress for this achievement's type and, as a side effect, sets
    /// MaxValue to its target. Star types compare against the hotel level and money types against
    /// GetMoney. The rest compare against the manager's counters or against the current number of
    /// rooms of one room type. A type with no case here returns 0 and leaves MaxValue unchanged.
    /// </summary>
    public int GetCurValue()
    {
        int curValue = 0;
        switch(ChengJiuType)
        {
            case ChengJiuType.ChengJiuType_2_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 2;
                    break;
                }
            case ChengJiuType.ChengJiuType_3_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 3;
                    break;
                }
            case ChengJiuType.ChengJiuType_4_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 4;
                    break;
                }
            case ChengJiuType.ChengJiuType_5_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_8_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 8;
                    break;
                }
            case ChengJiuType.ChengJiuType_pochang_5:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPoChanCount();
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_pochang_15:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPoChanCount();
                    this.MaxValue = 15;
                    break;
                }
            case ChengJiuType.ChengJiuType_qinglv_2000:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetQingLvRuZhuCount();
                    this.MaxValue = 2000;
                    break;
                }
            case ChengJiuType.ChengJiuType_qinglvroom_1000:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetQingLvRoomCount();
                    this.MaxValue = 1000;
                    break;
                }
            case ChengJiuType.ChengJiuType_xiaozhao_500:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetXiaoZhaoPeopleCount();
                    this.MaxValue = 500;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_5:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_15:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 15;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_40:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 40;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_60:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 60;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_80:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 80;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_150:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 150;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_512:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 521;
                    break;
                }
            case ChengJiuType.ChengJiuType_dajie_20:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetDaJieCount();
                    this.MaxValue = 20;
                    break;
                }
            case ChengJiuType.ChengJiuType_dajie_100:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetDaJieCount();
                    this.MaxValue = 100;
                    break;
                }
            case ChengJiuType.ChengJiuType_feiqiu_1:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetFeiQiuCount();
                    this.MaxValue = 1;
                    break;
                }
            case ChengJiuType.ChengJiuType_feiqiu_5:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetFeiQiuCount();
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_feiqiu_20:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetFeiQiuCount();
                    this.MaxValue = 20;
                    break;
                }
            case ChengJiuType.ChengJiuType_feiqiu_50:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetFeiQiuCount();
                    this.MaxValue = 50;
                    break;
                }
            case ChengJiuType.ChengJiuType_ouhuang_1:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetOuHuangCount();
                    this.MaxValue = 1;
                    break;
                }
            case ChengJiuType.ChengJiuType_ouhuang_5:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetOuHuangCount();
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_ouhuang_20:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetOuHuangCount();
                    this.MaxValue = 20;
                    break;
                }
            case ChengJiuType.ChengJiuType_ouhuang_50:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetOuHuangCount();
                    this.MaxValue = 50;
                    break;
                }
            case ChengJiuType.ChengJiuType_diyitongjin_100:
                {
                    // The 1,000,000 target is compared with the int-clamped money from GetMoney.
                    curValue = Game.GameDataManager.ChengJiuM.GetMoney();
                    this.MaxValue = 1000000;
                    break;
                }
            case ChengJiuType.ChengJiuType_xiaomubiao:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetMoney();
                    this.MaxValue = 100000000;
                    break;
                }
        }

        return curValue;
    }
    /// <summary>
    /// GetCurValue must be called first, because that call is what sets MaxValue for the
    /// comparison. Example: ChengJiuType_5_Star with HotelLvl 5 gives 5 &gt;= 5, so the entry
    /// finishes; with HotelLvl 4 it stays open. Returns whether the entry is finished after the
    /// check.
    /// </summary>
    public bool CheckUpdate(int day)
    {
        int curValue = this.GetCurValue();
        if (curValue >= this.MaxValue)
        {
            this.IsFinish = true;
        }
        return this.IsFinish;
    }
}


/// <summary>
/// 成就管理：成就列表和成就用到的计数，存在单独的成就文件里（不随游戏存档）
/// </summary>
public class ChengJiuManager
{
    /// <summary>
    /// Holds one entry per ChengJiuType from ChengJiuType_2_Star to ChengJiuType_xiaomubiao, added
    /// in enum order, so list position follows the enum. Open relies on this order to index entries
    /// by type.
    /// </summary>
    private List<ChengJiuInfo> chengJiuList = new List<ChengJiuInfo>();
    /// <summary>
    /// These counters are raised by the Add methods and read by GetCurValue through the Get
    /// methods. They are persisted as attributes on the root of the achievement file.
    /// </summary>
    private int poChanCount;
    private int playAdsCount;
    private int daJieCount;
    private int qingLvRuZhuCount;
    private int xiaoZhaoPeopleCount;
    private int feiQiuCount;
    private int ouHuangCount;

    /// <summary>
    /// 读取成就文件
    /// </summary>
    public void InitInfo()
    {
        // Rebuilds the list from scratch, so calling it again does not duplicate entries.
        chengJiuList.Clear();
        // The ++type loop assumes consecutive enum values; each value produces exactly one entry
        // with IsFinish false.
        for (ChengJiuType type = ChengJiuType.ChengJiuType_2_Star; type <= ChengJiuType.ChengJiuType_xiaomubiao; ++type)
        {
            ChengJiuInfo info = new ChengJiuInfo();
            info.ChengJiuType = type;
            chengJiuList.Add(info);
        }
        // The counters are zeroed before Open. When no file exists, progress then starts from zero
        // instead of keeping the previous values in memory.
        poChanCount = 0;
        playAdsCount = 0;
        daJieCount = 0;
        qingLvRuZhuCount = 0;
        xiaoZhaoPeopleCount = 0;
        feiQiuCount = 0;
        ouHuangCount = 0;
        Open();
    }

    /// <summary>
    /// 重新读取成就文件，放弃的游戏中未保存的进度不算
    /// </summary>
    public void Reset()
    {
        InitInfo();
    }

    /// <summary>
    /// Appends to the caller's list without clearing it. Returns the number of achievements, not
    /// the list's final length.
    /// </summary>
    public int GetChengJiuList(List<CellDataInfo> infoList)
    {
        foreach (ChengJiuInfo info in chengJiuList)
        {
            infoList.Add(info);
        }
        return chengJiuList.Count;
    }

    /// <summary>
    /// Finished entries are skipped, so an achievement is announced only on the settlement where it
    /// first reaches its target.
    /// </summary>
    public void DailySettlement(int day)
    {
        foreach (ChengJiuInfo info in chengJiuList)
        {
            if (info.IsFinish)
            {
                continue;
            }
            if (info.CheckUpdate(day))
            {
                // Language entry 301 is a format string whose {0} receives the achievement name.
                // The same text goes to the on-screen log and to the report list.
                string str = string.Format(LgManager.GetLgById(301), info.GetName());
                Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
                Game.GameDataManager.AddReport(str);
            }
        }
    }

    public void AddPoChangCount()
    {
        poChanCount++;
    }

    public int GetPoChanCount()
    {
        return poChanCount;
    }

    public void AddPalyAdsCount()
    {
        playAdsCount++;
    }

    public int GetPlayAdsCount()
    {
        return playAdsCount;
    }

    public void AddDaJieCount()
    {
        daJieCount++;
    }

    public int GetDaJieCount()
    {
        return daJieCount;
    }

    /// <summary>
    /// Unlike the other counters, this one adds an arbitrary amount per call instead of one.
    /// </summary>
    public void AddQingLvRZCount(int count)
    {
        qingLvRuZhuCount += count;
    }

    public int GetQingLvRuZhuCount()
    {
        return qingLvRuZhuCount;
    }

    public void AddXiaoZhaoYGCount()
    {
        xiaoZhaoPeopleCount++;
    }

    public int GetXiaoZhaoPeopleCount()
    {
        return xiaoZhaoPeopleCount;
    }

    public int GetFeiQiuCount()
    {
        return feiQiuCount;
    }

    public int GetOuHuangCount()
    {
        return ouHuangCount;
    }

    /// <summary>
    /// 当前情侣房数量
    /// </summary>
    public int GetQingLvRoomCount()
    {
        // Returns 0 when the room table has no entry of this type, for example before NewGame or
        // OpenFile has filled it.
        RoomInfo info = Game.GameDataManager.GetRoomInfo(RoomType.RoomType_qinglvfang);
        if (info == null)
        {
            return 0;
        }
        return info.RoomCount;
    }

    /// <summary>
    /// Clamps the long hotel money to int range: 3,000,000,000 becomes 2,147,483,647.
    /// </summary>
    public int GetMoney()
    {
        long money = Game.GameDataManager.HotelMoney;
        return (int)System.Math.Min(money, int.MaxValue);
    }

    private string GetFilePath()
    {
        // The file name is fixed, so every save slot shares one achievement state.
        string str = string.Format("{0}{1}", UnityEngine.Application.persistentDataPath, "/chengjiu.xml");
        return str;
    }

    /// <summary>
    /// Builds the whole file as text and overwrites it. The text is a kakaku root carrying all
    /// seven counters as attributes, followed by one line per finished entry.
    /// </summary>
    public void Save()
    {
        string info = string.Empty;
        foreach (ChengJiuInfo cinfo in chengJiuList)
        {
            string tmp = cinfo.Save();
            if (tmp != string.Empty)
            {
                // Each entry gets a leading newline, so the first one starts on its own line after
                // the root tag.
                info = string.Format("{0}\n{1}", info, tmp);
            }
        }
        string head = string.Format("<kakaku pochan=\"{0}\" playads=\"{1}\" dajie=\"{2}\" qinglvruzhu=\"{3}\" xiaozhao=\"{4}\" feiqiu=\"{5}\" ouhuang=\"{6}\">",
            poChanCount, playAdsCount, daJieCount, qingLvRuZhuCount, xiaoZhaoPeopleCount, feiQiuCount, ouHuangCount);
        string fileStr = string.Format("{0}{1}\n</kakaku>", head, info);
        File.WriteAllText(GetFilePath(), fileStr);
    }

    private void Open()
    {
        string path = GetFilePath();
        // Without the file nothing is read, and the defaults set by InitInfo stand.
        if (File.Exists(path))
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Setting XmlResolver to null stops the loader from fetching external resources such
            // as DTDs.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            XmlElement element = (XmlElement)xmlDoc.SelectSingleNode("kakaku");
            // Every counter attribute must be present and numeric. Otherwise int.Parse throws and
            // loading stops part way, with earlier counters already set.
            poChanCount = int.Parse(element.GetAttribute("pochan"));
            playAdsCount = int.Parse(element.GetAttribute("playads"));
            daJieCount = int.Parse(element.GetAttribute("dajie"));
            qingLvRuZhuCount = int.Parse(element.GetAttribute("qinglvruzhu"));
            xiaoZhaoPeopleCount = int.Parse(element.GetAttribute("xiaozhao"));
            feiQiuCount = int.Parse(element.GetAttribute("feiqiu"));
            ouHuangCount = int.Parse(element.GetAttribute("ouhuang"));
            // Every child must be an element, and its type attribute is the achievement's integer
            // enum value.
            foreach (XmlElement elm in element.ChildNodes)
            {
                ChengJiuType type = (ChengJiuType)(int.Parse(elm.GetAttribute("type")));
                // Indexing by (int)type finds the right entry only when ChengJiuType_2_Star is 0,
                // since InitInfo filled the list in enum order from there. A value outside the
                // list throws ArgumentOutOfRangeException.
                chengJiuList[(int)type].Open(elm);
            }
        }
    }
}
