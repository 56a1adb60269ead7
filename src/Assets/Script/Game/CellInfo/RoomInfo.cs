/*
 * Models one room type of the hotel: how many rooms it has, its level, whether it is open, and the
 * money and occupancy it records for the current month. DailySettlement is the daily driver. While
 * no upgrade is running, it rolls each room's occupancy from a chance built out of level,
 * reputation, hotel level and department fatigue factors, books income and upkeep, then counts
 * down the upgrade and expansion timers that BeginUpgrade and BeginExpand start. Price, cost and
 * time helpers pass per-type start and end values to GlobaleData curves evaluated at the room
 * level. Save and Open write and read the same XML attributes plus a comma list of daily usage
 * rates.
 */
using System.Xml;
using UnityEngine;

public class RoomInfo : CellDataInfo
{
    /// <summary>
    /// A count of zero leaves the room closed; any other count opens it at level 1.
    /// </summary>
    public RoomInfo(RoomType type, int count)
    {
        RoomType = type;
        RoomCount = count;
        Level = 1;
        IsOpen = true;
        if (count == 0)
        {
            IsOpen = false;
        }
    }
    /// <summary>
    /// Creates a closed room type with no rooms at level 1; UnLockRoom later opens it with one
    /// room.
    /// </summary>
    public RoomInfo(RoomType type)
    {
        RoomType = type;
        RoomCount = 0;
        Level = 1;
        IsOpen = false;
    }
    /// <summary>
    /// MonthPay collects daily upkeep and MonthIncome daily revenue; both are reset by
    /// MonthBeinInit and restored by Open.
    /// </summary>
    public int MonthPay { get; private set; }
    public int MonthIncome { get; private set; }
    /// <summary>
    /// Share of rooms used on each day of the month at index day - 1; DailySettlement writes it and
    /// Save stores all 30 entries.
    /// </summary>
    float[] useRoomRate = new float[30];
    public int GetTodayRoomUseNum(int day)
    {
        // The rate times the room count is truncated, e.g. a rate of 0.5 with 7 rooms gives 3.
        int useNum = (int)(GetUseRoomRateByDay(day) * RoomCount);
        return useNum;
    }

    public float GetUseRoomRateByDay(int day)
    {
        // Days outside 1 to 30 fall outside the array and read as 0 instead of throwing.
        int index = day - 1;
        if (index < 0 || useRoomRate.Length <= index)
        {
            return 0.0f;
        }

        return useRoomRate[index];
    }

    /// <summary>
    /// Clears the monthly totals and all 30 daily usage rates at the start of a month.
    /// </summary>
    public void MonthBeinInit()
    {
        MonthPay = 0;
        MonthIncome = 0;
        for (int i = 0; i < 30; ++i)
        {
            useRoomRate[i] = 0.0f;
        }
    }
    public bool IsOpen { get; private set; }
    /// <summary>
    /// Sets the room count to 1 whatever it was before.
    /// </summary>
    public void UnLockRoom()
    {
        IsOpen = true;
        this.RoomCount = 1;
    }
    public RoomType RoomType { get; private set; }
    public int RoomCount { get; private set; }
    public int Price
    {
        get
        {
            // Price is recomputed from the current level on each read, so a finished upgrade
            // raises it from the next settlement on.
            return this.GetPriceByLvl(this.Level);
        }
    }
    public int Level { get; private set; }
    public int UpgradeTime { get; private set; }
    public void BeginUpgrade()
    {
        // A running upgrade is never restarted; only the time output of GetUpgradeFinalCost is
        // used here and the cost output is dropped.
        if (0 < UpgradeTime) { return; }
        int cost = 0;
        int time = 0;
        GetUpgradeFinalCost(ref cost, ref time);
        UpgradeTime = time;
        string str = string.Format(LgManager.GetLgById(179), GetName(), this.UpgradeTime);
        Game.GameDataManager.AddReport(str);
    }
    private int GetWeiHuCost()
    {
        // The upkeep rate is kept at least 0.75 and multiplies a base cost per room, where the
        // base cost is 10% of price; e.g. price 120 gives base 12, so 10 rooms at rate 0.75 cost
        // (int)(12*10*0.75) = 90 per day.
        float baseRate = 0.75f;
        float rate = GlobaleData.LinearFunc(0, 100, 1, baseRate, RoomCount);
        rate = Mathf.Max(rate, baseRate);
        int baseCost = GetCostByLvl(Level);
        int weiHuCost = (int)(baseCost * RoomCount * rate);
        string log = string.Format("{0}维护费用(每天): {1} = {2}*{3}*{4} ", this.GetName(), weiHuCost, baseCost, RoomCount, rate);
        Debug.Log(log);
        return weiHuCost;
    }
    public int ExpandCount { get; private set; }
    public int ExpandTime { get; private set; }
    /// <summary>
    /// Replaces any pending expansion; Expend adds ExpandCount to RoomCount when ExpandTime counts
    /// down to zero in DailySettlement.
    /// </summary>
    public void BeginExpand(int count, int time)
    {
        ExpandCount = count;
        ExpandTime = time;
        string str = string.Format(LgManager.GetLgById(180), GetName(), time);
        Game.GameDataManager.AddReport(str);
    }

    public override string GetName()
    {
        return LgManager.GetRoomName(RoomType);
    }

    /// <summary>
    /// Called from DailySettlement when the upgrade timer reaches zero; raises the level by one and
    /// reports it.
    /// </summary>
    void Upgrade()
    {
        ++Level;
        string str = string.Format(LgManager.GetLgById(181), GetName(), this.Level);
        Game.GameDataManager.AddReport(str);
        Debug.Log(str);
    }
    void Expend()
    {
        // Adds the pending rooms and clears ExpandCount so the same expansion is not applied
        // twice.
        RoomCount += ExpandCount;
        ExpandCount = 0;
        string str = string.Format(LgManager.GetLgById(182), GetName(), RoomCount);
        Game.GameDataManager.AddReport(str);

        Debug.Log(str);
    }
    public override void DailySettlement()
    {
        // A closed room earns nothing, and its upgrade and expansion timers do not advance.
        if (!IsOpen) { return; }

        TimeInfo timeinfo = Game.GameDataManager.GetTimeInfo();

        // While an upgrade is running the room earns no income and is charged no upkeep; only the
        // timers below move.
        if (UpgradeTime <= 0)
        {
            int count = RoomCount;
            // With no rooms the method returns here, so the timers also stay unchanged on such a
            // day.
            if (count == 0) { return; }
            int price = Price;
            bool isCanCheckIn = Game.GameDataManager.GetIsCanCheckIn();
            float dayFactor = 1.0f;
            // Weekends add 10% to 30% demand for every type; RoomType_qinglvfang gets 5% to 10%
            // extra only on other days.
            if (GlobaleData.IsWeekend(timeinfo))
            {
                dayFactor += UnityEngine.Random.Range(0.1f, 0.3f);
            }
            else if (this.RoomType == RoomType.RoomType_qinglvfang)
            {
                dayFactor += UnityEngine.Random.Range(0.05f, 0.1f);
            }
            float externKeLiuLiangRate = Game.GameDataManager.GetExternKeLiuLiangRate();
            float checkInFactor = GetFinalRoomChheckInFactor();

            // When check-in is not allowed every factor is zeroed, so no room is used, but upkeep
            // below is still charged.
            if (!isCanCheckIn)
            {
                dayFactor = 0.0f;
                externKeLiuLiangRate = 0.0f;
                checkInFactor = 0.0f;
            }
            string logStr = string.Format("{0}: base={1} , add={2}, extern={3}", GetName(), checkInFactor, dayFactor, externKeLiuLiangRate);
            Debug.Log(logStr);
            // Each room is used independently with this probability; e.g. 0.6 * 1.2 * 1.0 = 0.72,
            // and a product of 1 or more fills every room.
            float goOutRateByFactor = checkInFactor * dayFactor * externKeLiuLiangRate;
            int todayUseRoomNum = 0;
            for (int num = 0; num < count; ++num)
            {
                if (UnityEngine.Random.Range(0.0f, 1.0f) < goOutRateByFactor)
                {
                    todayUseRoomNum++;
                }
            }
            if (this.RoomType == RoomType.RoomType_qinglvfang && 0 < todayUseRoomNum)
            {
                Game.GameDataManager.ChengJiuM.AddQingLvRZCount(todayUseRoomNum);
            }


            // timeinfo.day must be 1 to 30 or this write throws; the stored value is the used
            // share, e.g. 3 of 8 rooms gives 0.375.
            this.useRoomRate[timeinfo.day - 1] = todayUseRoomNum * 1.0f / count;
            float money = todayUseRoomNum * price;
            money = Mathf.Round(money);
            // Upkeep is charged on every settled day regardless of occupancy, while income is used
            // rooms times price.
            MonthPay += GetWeiHuCost();
            MonthIncome += (int)money;
            Game.GameDataManager.AddMoney((int)money);
        }

        // Timers tick after income is booked, so a new level or room count takes effect from the
        // next settlement.
        if (0 < UpgradeTime)
        {
            --UpgradeTime;
            if (UpgradeTime == 0)
            {
                Upgrade();
            }
        }
        // Expansion keeps counting down during an upgrade, since this block sits outside the
        // UpgradeTime check.
        if (0 < ExpandTime)
        {
            --ExpandTime;
            if (ExpandTime == 0)
            {
                Expend();
            }
        }
    }

    public string Save()
    {
        // Values are written in invariant culture so the decimal point survives the round trip
        // through Open, which parses the same way.
        string useRoomRateStr = "<useroomrate>";
        {
            int len = useRoomRate.Length;
            for (int i = 0; i < len; ++i)
            {
                if (i < len - 1)
                {
                    useRoomRateStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},", useRoomRateStr, useRoomRate[i]);
                }
                else
                {
                    useRoomRateStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}</useroomrate>", useRoomRateStr, useRoomRate[i]);
                }
            }
        }
        // Type and open flag are stored as integers, and the usage list is embedded as a child
        // element.
        string info = string.Format("<room type=\"{0}\" isopen=\"{1}\" pay=\"{2}\" income=\"{3}\" level=\"{4}\" roomcount=\"{5}\" upgradetime=\"{6}\" expandtime=\"{7}\" expandcount=\"{8}\" >\n   {9}\n</room>",
            (int)(RoomType),
            (IsOpen) ? 1 : 0,
            this.MonthPay,
            this.MonthIncome,
            Level,
            RoomCount,
            UpgradeTime,
            ExpandTime,
            ExpandCount,
            useRoomRateStr
            );
        return info;
    }

    /// <summary>
    /// Restores every saved field except RoomType, which stays as set by the constructor; int.Parse
    /// throws if an attribute is missing or not numeric.
    /// </summary>
    public void Open(System.Xml.XmlElement elm)
    {
        IsOpen = int.Parse(elm.GetAttribute("isopen")) == 1;
        MonthPay = int.Parse(elm.GetAttribute("pay"));
        MonthIncome = int.Parse(elm.GetAttribute("income"));
        Level = int.Parse(elm.GetAttribute("level"));
        RoomCount = int.Parse(elm.GetAttribute("roomcount"));
        UpgradeTime = int.Parse(elm.GetAttribute("upgradetime"));
        ExpandTime = int.Parse(elm.GetAttribute("expandtime"));
        ExpandCount = int.Parse(elm.GetAttribute("expandcount"));

        System.Xml.XmlElement XmlElmUseRoomRate = (System.Xml.XmlElement)elm.SelectSingleNode("useroomrate");
        var text = XmlElmUseRoomRate.InnerText;
        string[] strList = text.Split(',');

        // Slots beyond the saved list become 0 and extra saved entries are ignored, so the array
        // keeps its 30 slots.
        int otherRateLen = useRoomRate.Length;
        int arrCount = strList.Length;
        for (int i = 0; i < otherRateLen; ++i)
        {
            useRoomRate[i] = 0.0f;
            if (i < arrCount)
            {
                useRoomRate[i] = float.Parse(strList[i], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
    /// <summary>
    /// Adds the level and reputation factors, then scales by the hotel level and department
    /// factors; e.g. (0.7 + 0.2) * 0.9 * 1.0 = 0.81.
    /// </summary>
    private float GetFinalRoomChheckInFactor()
    {
        float baseFactor = RoomLvlCheckInFactor();
        float shengWangFactor = RoomShengWangFactor();
        float hotelLvlFactor = RoomHotelLvlFactor();
        float depFactor = RoomDepFactor();
        float factor = (baseFactor + shengWangFactor) * hotelLvlFactor * depFactor;
        string logStr = string.Format("{0} 间入住信息: {1} = ({2} + {3})*{4}*{5}", GetName(), factor, baseFactor, shengWangFactor, hotelLvlFactor, depFactor);
        Debug.Log(logStr);
        return factor;
    }

    /// <summary>
    /// Cost scales the base upgrade cost by room count and by a rate floored at 0.8, rounded up;
    /// time scales the base upgrade time by a rate capped at 6, rounded up. Both results overwrite
    /// whatever the caller passed in the ref parameters.
    /// </summary>
    public void GetUpgradeFinalCost(ref int cost, ref int time)
    {
        {
            float maxRate = 0.8f;
            float rate = GlobaleData.LinearFunc(1, 100, 1, maxRate, RoomCount);
            rate = Mathf.Max(maxRate, rate);
            int baseCost = GetUpgradeCostByLvl(this.Level);
            float finalCost = baseCost * RoomCount * rate;
            cost = (int)UnityEngine.Mathf.Ceil(finalCost);
        }
        {
            float maxRate = 6.0f;
            float rate = GlobaleData.LinearFunc(1, 100, 1, maxRate, RoomCount);
            rate = Mathf.Min(maxRate, rate);
            float baseTime = GetUpgradeTimeByLvl(this.Level);
            float finalTime = baseTime * rate;
            time = (int)Mathf.Ceil(finalTime);
        }
    }

    /// <summary>
    /// Cost is a start cost per new room plus the sum of upgrade costs for all levels up to the
    /// current one, weighted by a level rate floored at 0.85 and a room rate floored at 0.75. Time
    /// is a start time plus the summed upgrade times, weighted by a level rate floored at 0.75 and
    /// a room rate capped at 6.
    /// </summary>
    public void GetExpandFinalCost(ref int cost, ref int time, int expandRoom)
    {
        {
            float maxRate = 0.75f;
            float rate = GlobaleData.LinearFunc(1, 100, 1, maxRate, expandRoom);
            rate = Mathf.Max(maxRate, rate);

            int upgradeCost = 0;
            // Summing over levels 1 to Level makes rooms added at a higher level cost more.
            for (int lvl = 1; lvl <= this.Level; ++lvl)
            {
                upgradeCost += GetUpgradeCostByLvl(lvl);
            }

            float maxLevelRate = 0.85f;
            float levelRate = GlobaleData.LinearFunc(1, 10, 1, maxLevelRate, this.Level);
            levelRate = Mathf.Max(maxLevelRate, levelRate);

            int INIT_EXPAND_COST = GetInitExpandCost();
            float totalCost = INIT_EXPAND_COST * expandRoom + (upgradeCost * levelRate) * expandRoom * rate;
            cost = (int)UnityEngine.Mathf.Ceil(totalCost);
        }
        {
            float maxRate = 6.0f;
            float rate = GlobaleData.LinearFunc(1, 100, 1, maxRate, expandRoom);
            rate = Mathf.Min(maxRate, rate);

            float expandTime = 0;
            for(int lvl = 1;lvl <= this.Level; ++lvl)
            {
                expandTime += GetUpgradeTimeByLvl(lvl);
            }

            float maxLevelRate = 0.75f;
            float levelRate = GlobaleData.LinearFunc(1, 10, 1, maxLevelRate, this.Level);
            levelRate = Mathf.Max(maxLevelRate, levelRate);

            float INIT_EXPAND_TIME = GetInitExpandTime();
            float baseTime = INIT_EXPAND_TIME + expandTime * levelRate * rate;
            time = (int)Mathf.Ceil(baseTime);
        }
    }

    /// <summary>
    /// Levels up to a1, b1 and c1 each select a ParabolaFunc segment; past c1, a LinearFunc from
    /// min1 toward lastFactor at lastLvl applies. The result is then clamped to 0.01 through 1.
    /// </summary>
    float RoomLvlCheckInFactor()
    {
        int lvl = this.Level;
        float levelFactor = 0.0f;
        float a1 = 5,b1 = 9, c1 = 15;
        float min1 = 0.58f, max1 = 0.88f;
        float otherFactor = 0.1f;
        float lastFactor = 0.01f;
        float lastLvl = 100;
        // The two suite types use their own curve, split at level 12, and are floored at 0.1
        // before the shared clamp.
        if (this.RoomType == RoomType.RoomType_zongtongfang)
        {
            int mlvl = 12;
            if (lvl <= mlvl)
            {
                levelFactor = GlobaleData.LinearFunc(1, 2,  0.7f, 0.71f, lvl);
            }
            else
            {
                float temp = GlobaleData.LinearFunc(1, 2,  0.7f, 0.71f, mlvl);
                levelFactor = GlobaleData.LinearFunc(mlvl, mlvl + 1, temp , temp - 0.1f,  lvl);
            }
            levelFactor = Mathf.Max(0.1f, levelFactor);
        }
        else if (this.RoomType == RoomType.RoomType_gaojitaofang)
        {
            int mlvl = 12;
            if (lvl <= mlvl)
            {
                levelFactor = GlobaleData.LinearFunc(1, 2,  0.8f, 0.81f, lvl);
            }
            else
            {
                float temp = GlobaleData.LinearFunc(1, 2,  0.8f, 0.81f, mlvl);
                levelFactor = GlobaleData.LinearFunc(mlvl, mlvl + 1, temp , temp - 0.1f,  lvl);
            }
            levelFactor = Mathf.Max(0.1f, levelFactor);
        }
        else
        {
            // These types keep the default band values, as does any type not in the next list.
            if (this.RoomType == RoomType.RoomType_bangongshi ||
                this.RoomType == RoomType.RoomType_biaozhunjian ||
                this.RoomType == RoomType.RoomType_dachuangfang ||
                this.RoomType == RoomType.RoomType_qinglvfang ||
                this.RoomType == RoomType.RoomType_jiejing)
            {
            }
            else if (this.RoomType == RoomType.RoomType_shangwu ||
                this.RoomType == RoomType.RoomType_xingzhengtaofang)
            {
                // Wider bands, a lower minimum, a larger middle value and a longer tail apply to
                // these two types.
                a1 = 7; b1 = 11; c1 = 19;
                min1 = 0.44f; max1 = 0.88f;
                otherFactor = 0.25f;
                lastLvl = 150;
            }

            if (lvl <= a1)
            {
                levelFactor = GlobaleData.ParabolaFunc(1, a1, min1, max1, lvl);
            }
            else if (lvl <= b1)
            {
                levelFactor = GlobaleData.ParabolaFunc(a1, b1, min1, otherFactor, lvl);
            }
            else if (lvl <= c1)
            {
                levelFactor = GlobaleData.ParabolaFunc(b1, c1, min1, max1, lvl);
            }
            else
            {
                levelFactor = GlobaleData.LinearFunc(c1, lastLvl, min1, lastFactor, lvl);
            }
        }
        levelFactor = Mathf.Max(levelFactor, lastFactor);
        levelFactor = Mathf.Min(levelFactor, 1.0f);
        return levelFactor;
    }

    /// <summary>
    /// Reputation 100 gives 0.1 and each point adds 0.01; e.g. 110 gives 0.2, 115 or more caps at
    /// 0.25, and 90 or less floors at 0.
    /// </summary>
    float RoomShengWangFactor()
    {
        float shengWang = Game.GameDataManager.HotelShengWang;
        float factor = (shengWang - 100) * 0.01f + 0.1f;
        factor = Mathf.Min(0.25f, factor);
        factor = Mathf.Max(0.0f, factor);
        return factor;
    }

    /// <summary>
    /// Hotel level 0 or below gives 0 and 8 or more gives 1; levels 1 to 7 read the type's table at
    /// hotelLvl - 1, e.g. RoomType_shangwu at hotel level 3 gets 0.6.
    /// </summary>
    float RoomHotelLvlFactor()
    {
        float base_lvl_factor = 0.0f;
        int hotelLvl = Game.GameDataManager.HotelLvl;
        if (hotelLvl <= 0)
        {
            base_lvl_factor = 0.0f;
        }
        else if (8 <= hotelLvl)
        {
            base_lvl_factor = 1f;
        }
        else if (this.RoomType == RoomType.RoomType_bangongshi)
        {
            float[] temp = {0.8f, 0.85f, 0.9f, 1, 1, 1, 1, 1 };
            base_lvl_factor = temp[hotelLvl - 1];
        }
        else if (this.RoomType == RoomType.RoomType_biaozhunjian)
        {
            float[] temp = {0.75f, 0.8f, 0.85f, 0.9f, 1, 1,1,1 };
            base_lvl_factor = temp[hotelLvl - 1];
        }
        else if (this.RoomType == RoomType.RoomType_dachuangfang)
        {
            float[] temp = { 0.74f, 0.81f, 0.88f, 0.9f, 1, 1, 1, 1};
            base_lvl_factor = temp[hotelLvl - 1];
        }
        else if (this.RoomType == RoomType.RoomType_qinglvfang)
        {
            float[] temp = { 0.7f, 0.8f, 0.9f, 0.95f, 1, 1, 1, 1};
            base_lvl_factor = temp[hotelLvl - 1];
        }
        else if (this.RoomType == RoomType.RoomType_shangwu)
        {
            float[] temp = { 0.3f, 0.4f, 0.6f, 0.8f, 1, 1, 1, 1 };
            base_lvl_factor = temp[hotelLvl - 1];
        }
        else if (this.RoomType == RoomType.RoomType_jiejing)
        {
            float[] temp = { 0.76f, 0.81f, 0.88f, 0.95f, 1, 1, 1, 1};
            base_lvl_factor = temp[hotelLvl - 1];
        }
        else if (this.RoomType == RoomType.RoomType_gaojitaofang)
        {
            float[] temp = { 0.1f, 0.13f, 0.2f, 0.8f, 0.88f, 1f, 1f, 1f };
            base_lvl_factor = temp[hotelLvl - 1];
        }
        else if (this.RoomType == RoomType.RoomType_xingzhengtaofang)
        {
            float[] temp = { 0.2f, 0.3f, 0.5f, 0.8f, 1f, 1f, 1f, 1f };
            base_lvl_factor = temp[hotelLvl - 1];
        }
        else 
        {
            float[] temp = { 0.01f, 0.02f, 0.03f, 0.1f, 0.89f, 1f, 1f, 1f };
            base_lvl_factor = temp[hotelLvl - 1];
        }
            
        return base_lvl_factor;
    }

    /// <summary>
    /// A closed department counts as tiredness 999. Tiredness up to badTried uses one LinearFunc
    /// segment and higher values another that reaches lastFactor at badTried + 3; the result is
    /// clamped to 0.1 through 1.25.
    /// </summary>
    float GetDepTriedFactor(DepType type)
    {
        DepInfo info = Game.GameDataManager.GetDepartInfo(type);
        float tired = info.GetTired();
        if (!info.IsOpen) { tired = 999.0f; }
        float maxFactor = 1.25f;
        float beginFactor = 1f;
        float badTried = 1f;
        float lastFactor = 0.1f;
        float curFactor = beginFactor;
        if (tired <= badTried)
        {
            curFactor = GlobaleData.LinearFunc(0, badTried, maxFactor, beginFactor, tired);
        }
        else
        {
            curFactor = GlobaleData.LinearFunc(badTried, badTried + 3, beginFactor, lastFactor, tired);
        }
        curFactor = Mathf.Max(curFactor, lastFactor);
        curFactor = Mathf.Min(curFactor, maxFactor);
        return curFactor;
    }

    float RoomDepFactor()
    {
        float xingZhengFactor = GetDepTriedFactor(DepType.DepType_xingzheng);
        float keFangFactor = GetDepTriedFactor(DepType.DepType_kefang);
        float gongChengFactor = GetDepTriedFactor(DepType.DepType_gongcheng);
        float caiwuFactor = GetDepTriedFactor(DepType.DepType_caiwu);

        // The weights add up to 1.0, so four departments at factor 1 give exactly 1.
        float factor = keFangFactor * 0.5f + xingZhengFactor * 0.2f + gongChengFactor * 0.2f + caiwuFactor * 0.1f;
        return factor;
    }

    /// <summary>
    /// Types not listed use 90 and 110; the chosen pair goes to LinearFunc at levels 1 and 2, and
    /// the result is truncated to int.
    /// </summary>
    int GetPriceByLvl(int lvl)
    {
        int bPrice = 90;
        int ePrice = 110;
        if (this.RoomType == RoomType.RoomType_bangongshi)
        {
            bPrice = 85;
            ePrice = 100;
        }
        else if (this.RoomType == RoomType.RoomType_biaozhunjian)
        {
            bPrice = 120;
            ePrice = 145;
        }
        else if (this.RoomType == RoomType.RoomType_dachuangfang)
        {
            bPrice = 125;
            ePrice = 155;
        }
        else if (this.RoomType == RoomType.RoomType_qinglvfang)
        {
            bPrice = 100;
            ePrice = 120;
        }
        else if (this.RoomType == RoomType.RoomType_shangwu)
        {
            bPrice = 150;
            ePrice = 180;
        }
        else if (this.RoomType == RoomType.RoomType_jiejing)
        {
            bPrice = 110;
            ePrice = 135;
        }
        else if (this.RoomType == RoomType.RoomType_gaojitaofang)
        {
            bPrice = 215;
            ePrice = 240;
        }
        else if (this.RoomType == RoomType.RoomType_xingzhengtaofang)
        {
            bPrice = 200;
            ePrice = 225;
        }
        else if (this.RoomType == RoomType.RoomType_zongtongfang)
        {
            bPrice = 8888;
            ePrice = 18888;
        }
        int price = (int)GlobaleData.LinearFunc(1, 2, bPrice, ePrice, lvl);
        return price;
    }
    int GetCostByLvl(int lvl)
    {
        int price = GetPriceByLvl(lvl);
        // The upkeep base is 10% of price, truncated; e.g. price 125 gives 12.
        int cost = (int)(price * 0.1f);
        return cost;
    }
    public int GetUpgradeCostByLvl(int lvl)
    {
        // The cost to leave level lvl is 12 times its price plus 14 times the next level's price.
        int price1 = GetPriceByLvl(lvl) * 12;
        int price2 = GetPriceByLvl(lvl + 1) * 14;
        int cost = price1 + price2;
        return cost;
    }
    public float GetUpgradeTimeByLvl(int lvl)
    {
        int bTime = 10;
        int eTime = 20;
        if (RoomType == RoomType.RoomType_bangongshi)
        {
            bTime = 10;
            eTime = 12;
        }
        else if (RoomType == RoomType.RoomType_biaozhunjian)
        {
            bTime = 11;
            eTime = 13;
        }
        else if (RoomType == RoomType.RoomType_dachuangfang)
        {
            bTime = 11;
            eTime = 13;
        }
        else if (RoomType == RoomType.RoomType_qinglvfang)
        {
            bTime = 12;
            eTime = 14;
        }
        else if (RoomType == RoomType.RoomType_shangwu)
        {
            bTime = 14;
            eTime = 17;
        }
        else if (RoomType == RoomType.RoomType_jiejing)
        {
            bTime = 15;
            eTime = 17;
        }
        else if (RoomType == RoomType.RoomType_gaojitaofang)
        {
            bTime = 18;
            eTime = 22;
        }
        else if (RoomType == RoomType.RoomType_xingzhengtaofang)
        {
            bTime = 15;
            eTime = 17;
        }
        else if (RoomType == RoomType.RoomType_zongtongfang)
        {
            bTime = 25;
            eTime = 35;
        }
        float time = GlobaleData.LinearFunc(1, 2, bTime, eTime, lvl);
        return time;
    }

    public float GetWeiHuNengLiByLvl(int lvl)
    {
        float bLvl = 5;
        float eLvl = 8;
        if (this.RoomType == RoomType.RoomType_bangongshi)
        {
            bLvl = 5;
            eLvl = 6.0f;
        }
        else if (this.RoomType == RoomType.RoomType_biaozhunjian)
        {
            bLvl = 6;
            eLvl = 7.0f;
        }
        else if (this.RoomType == RoomType.RoomType_dachuangfang)
        {
            bLvl = 6;
            eLvl = 7f;
        }
        else if (this.RoomType == RoomType.RoomType_qinglvfang)
        {
            bLvl = 6;
            eLvl = 7.5f;
        }
        else if (this.RoomType == RoomType.RoomType_shangwu)
        {
            bLvl = 7;
            eLvl = 8.3f;
        }
        else if (this.RoomType == RoomType.RoomType_jiejing)
        {
            bLvl = 6.0f;
            eLvl = 7.2f;
        }
        else if (this.RoomType == RoomType.RoomType_gaojitaofang)
        {
            bLvl = 10;
            eLvl = 14f;
        }
        else if (this.RoomType == RoomType.RoomType_xingzhengtaofang)
        {
            bLvl = 9.0f;
            eLvl = 11.5f;
        }
        else if (this.RoomType == RoomType.RoomType_zongtongfang)
        {
            bLvl = 50;
            eLvl = 100f;
        }

        int hotelLvl = Game.GameDataManager.HotelLvl;
        // Each hotel level adds 5 on top of the per-type curve.
        float t = GlobaleData.LinearFunc(1, 2, bLvl, eLvl, lvl) + hotelLvl * 5;
        return t;
    }

    int GetInitExpandCost()
    {
        // e.g. a level-1 price of 120 gives 20000 + 4200 = 24200.
        int cost = 20000 + this.GetPriceByLvl(1) * 35;
        return cost;
    }
    float GetInitExpandTime()
    {
        // Four times the level-1 upgrade time; it is the fixed part of the expansion time.
        float time = 4 * GetUpgradeTimeByLvl(1);
        return time;
    }
    public int GetUnLockCost()
    {
        // 31 times the level-1 price plus 39 times the level-2 price.
        int cost = this.GetPriceByLvl(1) * 31;
        int cost2 = this.GetPriceByLvl(2) * 39;
        return cost + cost2;
    }
}
