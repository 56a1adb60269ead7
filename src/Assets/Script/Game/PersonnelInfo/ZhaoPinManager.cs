/*
 * Keeps one ZhaoPinInfo for each recruitment type from ZhaoPingType_shehui to ZhaoPingType_lietou.
 * It forwards per-type calls, daily settlement, list building and save/load to those entries. Open
 * only updates entries that InitInfo has already created.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// 招聘管理：社会招聘、校园招聘、猎头各一个招聘活动
/// </summary>
public class ZhaoPinManager
{
    private Dictionary<ZhaoPingType, ZhaoPinInfo> zhaoPinList = new Dictionary<ZhaoPingType, ZhaoPinInfo>();

    public ZhaoPinManager()
    {
        InitInfo();
    }

    /// <summary>
    /// 新游戏：重新建立三个招聘活动
    /// </summary>
    public void InitInfo()
    {
        // Clearing first makes a new game drop every earlier recruitment; the loop steps through
        // the enum by integer increment, so the types must be consecutive values.
        zhaoPinList.Clear();
        for (ZhaoPingType type = ZhaoPingType.ZhaoPingType_shehui; type <= ZhaoPingType.ZhaoPingType_lietou; ++type)
        {
            zhaoPinList.Add(type, new ZhaoPinInfo(type));
        }
    }

    public void Reset()
    {
        InitInfo();
    }

    public ZhaoPinInfo GetZhaoPinInfo(ZhaoPingType type)
    {
        ZhaoPinInfo info = null;
        // Returns null for a type with no entry; RemovePeople, BeginZhaoPin and Open use the
        // result directly, so their type must be one that InitInfo added.
        zhaoPinList.TryGetValue(type, out info);
        return info;
    }

    public void GetZhaoPingList(List<CellDataInfo> infoList)
    {
        foreach (KeyValuePair<ZhaoPingType, ZhaoPinInfo> pair in zhaoPinList)
        {
            pair.Value.GetZhaoPingList(infoList);
        }
    }

    public void RemovePeople(PeopleInfo info)
    {
        GetZhaoPinInfo(info.ZhaoPinType).RemovePeople(info);
    }

    public void BeginZhaoPin(ZhaoPingType type)
    {
        GetZhaoPinInfo(type).BeginZhaoPin();
    }

    public void DailySettlement()
    {
        foreach (KeyValuePair<ZhaoPingType, ZhaoPinInfo> pair in zhaoPinList)
        {
            pair.Value.DailySettlement();
        }
    }

    /// <summary>
    /// 酒店界面上显示的应聘人数
    /// </summary>
    public string GetZhaoPinInfoString()
    {
        // Sums the current applicants over all types and formats the total into text 300.
        int count = 0;
        foreach (KeyValuePair<ZhaoPingType, ZhaoPinInfo> pair in zhaoPinList)
        {
            count += pair.Value.GetCurPeopleCount();
        }
        return string.Format(LgManager.GetLgById(300), count);
    }

    public string Save()
    {
        string info = string.Empty;
        foreach (KeyValuePair<ZhaoPingType, ZhaoPinInfo> pair in zhaoPinList)
        {
            // Each entry's XML is prefixed with a line break, so with entries A, B and C the
            // result is <zhaopinlist>, then A, B and C each on a new line, then a line break
            // before </zhaopinlist>.
            info = string.Format("{0}\n{1}", info, pair.Value.Save());
        }
        string zhaoPinListStr = string.Format("<zhaopinlist>{0}\n</zhaopinlist>", info);
        return zhaoPinListStr;
    }

    public void Open(XmlElement elm)
    {
        XmlNodeList nodeList = elm.ChildNodes;
        foreach (XmlElement zhaopinElm in nodeList)
        {
            // The type attribute holds the enum's integer value; every child node is cast to
            // XmlElement, so the element must contain only elements.
            ZhaoPingType type = (ZhaoPingType)(int.Parse(zhaopinElm.GetAttribute("type")));
            GetZhaoPinInfo(type).Open(zhaopinElm);
        }
    }
}
