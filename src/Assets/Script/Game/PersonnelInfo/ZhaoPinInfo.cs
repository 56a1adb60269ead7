/*
 * Runs one recruitment campaign of a given type and keeps the candidates it has produced.
 * BeginZhaoPin adds 30 days to Time. Each DailySettlement while Time is positive may create one
 * candidate in a random usable department, up to a cap that grows with hotel level. Callers read
 * candidates through GetZhaoPingList and take them out with RemovePeople. Save and Open write and
 * rebuild the time and the candidate list as XML.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class ZhaoPinInfo
{
    /// <summary>
    /// Candidates stay here after the campaign ends until they are removed or replaced by Open.
    /// </summary>
    List<PeopleInfo> peopleList = new List<PeopleInfo>();
    public ZhaoPinInfo(ZhaoPingType type)
    {
        ZhaoPinType = type;
    }

    public int Time { get; private set; }
    public int GetContinueTime()
    {
        return 30;
    }
    /// <summary>
    /// Cost grows with hotel level and duration; e.g. ZhaoPinType_zhaoren at hotel level 2 costs
    /// 40000 + 2*500*30 = 70000. Any other type costs a flat 300.
    /// </summary>
    public int GetCost()
    {
        int time = GetContinueTime();
        int hotelLvl = Game.GameDataManager.HotelLvl;
        if (ZhaoPinType == ZhaoPingType.ZhaoPinType_zhaoren)
        {
            int cost = 20000 * hotelLvl + hotelLvl * 500 * time;
            return cost;
        }
        else if (ZhaoPinType == ZhaoPingType.ZhaoPingType_xuexiao)
        {
            int cost = 15000 * hotelLvl + hotelLvl * 400 * time;
            return cost;
        }
        return 300;
    }


    public ZhaoPingType ZhaoPinType { get; private set; }

    public string GetName()
    {
        return LgManager.GetZhaoPingStr(ZhaoPinType);
    }
    public void BeginZhaoPin()
    {
        // Starting again while a campaign is running adds to the remaining days instead of
        // resetting them.
        Time += GetContinueTime();
    }

    public int GetCurPeopleCount()
    {
        return peopleList.Count;
    }
    public static int GetZhaopinSaveCount()
    {
        int hotelLvl = Game.GameDataManager.HotelLvl;
        // The cap is 15 at hotel level 1 and grows by 5 per level, e.g. 25 at level 3.
        int count = 15 + (hotelLvl - 1) * 5;
        return count;
    }
    public virtual void DailySettlement()
    {
        if(0 < Time)
        {
            int maxsaveCount = GetZhaopinSaveCount();
            float factor = Game.GameDataManager.HotelLvl - 1.0f;
            float baseFactor = 0.12f;
            if (ZhaoPinType == ZhaoPingType.ZhaoPinType_zhaoren)
            {
                baseFactor = 0.3f;
            }
            else if (ZhaoPinType == ZhaoPingType.ZhaoPingType_xuexiao)
            {
                baseFactor = 0.4f;
            }
            // Each hotel level above 1 adds 0.1 to the daily chance; e.g. ZhaoPinType_zhaoren at
            // level 3 has 0.3 + 0.2 = 0.5.
            baseFactor += factor * 0.1f;
            // No candidate is made once the list reaches the cap, but the day is still counted
            // down.
            if (UnityEngine.Random.Range(0.0f, 1.0f) < baseFactor && peopleList.Count < maxsaveCount)
            {
                PeopleInfo info = GeneralPeople();
                peopleList.Add(info);
            }
            Time--;
            if(Time == 0)
            {
                string logStr = string.Format("{0}:{1}", GetName(), "结束招聘");
                Debug.Log(logStr);
            }
        }
    }

    /// <summary>
    /// Appends to the caller's list without clearing it.
    /// </summary>
    public void GetZhaoPingList(List<CellDataInfo> infoList)
    {
        foreach (PeopleInfo info in peopleList)
        {
            infoList.Add(info);
        }
    }

    public void RemovePeople(PeopleInfo info)
    {
        peopleList.Remove(info);
    }

    PeopleInfo GeneralPeople()
    {
        PeopleInfo info = new PeopleInfo();
        List<DepType> canUseDepList;
        Game.GameDataManager.GetCanUseDepList(out canUseDepList);
        int count = canUseDepList.Count;
        // Random.Range with ints excludes the upper bound, so every index in the list can be
        // picked; an empty list makes the indexing throw.
        int depIndex = UnityEngine.Random.Range(0, count);
        DepType type = canUseDepList[depIndex];
        DepInfo depInfo = Game.GameDataManager.GetDepartInfo(type);

        info.ZhaoPinInitData(this, depInfo);
        return info;
    }

    public string Save()
    {
        string peopleInfoList = string.Format("\n<peoplelist>");
        string peopleinfoListStr = string.Empty;
        foreach (var people in peopleList)
        {
            string peopleInfo = people.Save();
            peopleinfoListStr = string.Format("{0}\n    {1}", peopleinfoListStr, peopleInfo);
        }
        string peoplelistEnd = string.Format("</peoplelist>");
        string peopleAll = string.Format("{0}\n{1}\n{2}", peopleInfoList, peopleinfoListStr, peoplelistEnd);

        string info = string.Format("<zhapin type=\"{0}\" time=\"{1}\">{2}\n</zhapin>", (int)ZhaoPinType, Time, peopleAll);
        return info;
    }

    /// <summary>
    /// ZhaoPinType is not read back and stays as given to the constructor. Each child of peoplelist
    /// must be an element, because the loop casts every node.
    /// </summary>
    public void Open(XmlElement zhaopinElm)
    {
        peopleList.Clear();
        Time = int.Parse(zhaopinElm.GetAttribute("time"));
  
        XmlNodeList peopleNodeList = zhaopinElm.SelectSingleNode("peoplelist").ChildNodes;
        foreach (XmlElement elem in peopleNodeList)
        {
            PeopleInfo info = new PeopleInfo();
            info.Open(elem);
            peopleList.Add(info);
        }
    }
}
