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
        zhaoPinList.TryGetValue(type, out info);
        return info;
    }

    public void GetZhaoPingList(List<CellDataInfo> infoList)
    {
        foreach (KeyValuePair<ZhaoPingType, ZhaoPinInfo> d2 in zhaoPinList)
        {
            d2.Value.GetZhaoPingList(infoList);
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
        foreach (KeyValuePair<ZhaoPingType, ZhaoPinInfo> d2 in zhaoPinList)
        {
            d2.Value.DailySettlement();
        }
    }

    /// <summary>
    /// 酒店界面上显示的应聘人数
    /// </summary>
    public string GetZhaoPinInfoString()
    {
        int count = 0;
        foreach (KeyValuePair<ZhaoPingType, ZhaoPinInfo> d2 in zhaoPinList)
        {
            count += d2.Value.GetCurPeopleCount();
        }
        return string.Format(LgManager.GetLgById(300), count);
    }

    public string Save()
    {
        string info = string.Empty;
        foreach (KeyValuePair<ZhaoPingType, ZhaoPinInfo> d2 in zhaoPinList)
        {
            info = string.Format("{0}\n{1}", info, d2.Value.Save());
        }
        string info2 = string.Format("<zhaopinlist>{0}\n</zhaopinlist>", info);
        return info2;
    }

    public void Open(XmlElement elm)
    {
        XmlNodeList xmlList1 = elm.ChildNodes;
        foreach (XmlElement info2 in xmlList1)
        {
            ZhaoPingType type = (ZhaoPingType)(int.Parse(info2.GetAttribute("type")));
            GetZhaoPinInfo(type).Open(info2);
        }
    }
}
