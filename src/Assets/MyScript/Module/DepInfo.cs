/*
 * Models one hotel department: its type, level, open flag, staff list and the pay and income it
 * builds up over a month. While the department is open, DailySettlement runs each day: it adds
 * maintenance to MonthPay, settles every employee, turns room guests into income for the food and
 * entertainment types, and counts down any upgrade started by BeginUpgrade. When that countdown
 * reaches zero the level goes up and every employee is trained. Workload compares the hotel's room
 * factor with the staff's summed ability, and LeaveJobEvent uses it to pick who quits. Save and
 * Open write and read the same XML attributes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 部门数据
/// </summary>
public class DepInfo : CellDataInfo
{
    /// <summary>
    /// A new department starts closed at level 1. DailySettlement does nothing while IsOpen is
    /// false, so the department neither costs nor earns until it is opened.
    /// </summary>
    public DepInfo(DepType type)
    {
        DepType = type;
        Level = 1;

        IsOpen = false;
    }

    /// <summary>
    /// Staff owned by this department. AddPeople adds to it; DelPeople, LeaveJobEvent and
    /// EscapeEvent take people out of it; Open clears and rebuilds it from a save.
    /// </summary>
    private List<PeopleInfo> peopleList = new List<PeopleInfo>();

    /// <summary>
    /// 月支出金额
    /// </summary>
    public int MonthPay { get; protected set; }

    /// <summary>
    /// 月收入
    /// </summary>
    public int MonthIncome { get; protected set; }

    /// <summary>
    /// Clears the month's totals. In this class only DailySettlement adds to them afterwards.
    /// </summary>
    public void MonthBeinInit()
    {
        MonthPay = 0;
        MonthIncome = 0;
    }

    /// <summary>
    /// 是否已经开启
    /// </summary>
    public bool IsOpen { get; set; }
    /// <summary>
    /// 类型
    /// </summary>
    public DepType DepType { get; protected set; }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get; protected set; }

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Init()
    {
        // Sets the level back to 1 and cancels any upgrade countdown; IsOpen and the staff list
        // are left as they are.
        Level = 1;
        UpgradeTime = 0;
    }

    /// <summary>
    /// 升级剩余时间
    /// </summary>
    public int UpgradeTime { get; protected set; }

    /// <summary>
    /// 升级剩余时间，取得升级时间
    /// </summary>
    /// <returns></returns>
    public int GetUpgradeTime()
    {
        // Days an upgrade takes: 30 + 8 per level, capped at 120. Level 1 gives 38 days; from
        // level 12 on (30 + 96 = 126) the cap applies.
        int maxTime = 30 + this.Level * 8;
        maxTime = Mathf.Min(maxTime, 120);
        return maxTime;
    }

    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="cost"></param>
    /// <param name="time"></param>
    public void UpgradeCost(ref int cost, ref int time)
    {
        // Only quotes the price and duration through the ref parameters; it does not start an
        // upgrade. With no staff the cost is 0, because the formula multiplies by the head count.
        int peopleCount = this.PeopleCount();
        float countRate = GlobaleData.Fun_Line(1.0f, 100.0f, 0.8f, peopleCount);
        // Example for a security department (base 3200) at level 1 with 5 staff: (3200*3 +
        // 1*200*0.7) * 5 = 48700, then multiplied by countRate.
        float temp = (BaseWages() * 3 + this.Level * GetUpgradeWages() * 0.7f) * peopleCount * countRate;
        cost = (int)temp;
        time = GetUpgradeTime();
    }

    /// <summary>
    /// 开始升级
    /// </summary>
    public void BeginUpgrade()
    {
        // An upgrade that is already counting down is never restarted or stacked.
        if (0 < UpgradeTime)
        {
            return;
        }

        // DailySettlement lowers this countdown by one each day and calls Upgrade when it reaches
        // 0.
        int upgradeTime = GetUpgradeTime();
        UpgradeTime = upgradeTime;

        string str = string.Format(LgManager.GetLgById(179), GetName(), UpgradeTime);
        Game.GameDataManager.AddReport(str);
    }

    /// <summary>
    /// Called only from DailySettlement, once the countdown ends.
    /// </summary>
    private void Upgrade()
    {
        Level++;

        string str = string.Format("{0}:升级完成", GetName());
        Debug.Log(str);

        // Each current employee trains at the new level, which raises their ability and their
        // upgrade wages.
        foreach (PeopleInfo item in peopleList)
        {
            item.PeiXun(this);
        }
    }

    /// <summary>
    /// Adds up wages prorated to the days each person has worked, unlike GetTotalSalary, which adds
    /// up full wages.
    /// </summary>
    public int GetMonthTotalWages()
    {
        int wages = 0;
        foreach (PeopleInfo item in peopleList)
        {
            wages += item.GetMonthWages();
        }
        return wages;
    }

    /// <summary>
    /// 得到人物列表
    /// </summary>
    /// <param name="list"></param>
    public void GetPeopleList(out List<CellDataInfo> list)
    {
        // Builds a new list on every call, so changes the caller makes to it do not touch the
        // staff list.
        list = new List<CellDataInfo>();

        foreach (PeopleInfo item in peopleList)
        {
            list.Add(item);
        }
    }

    /// <summary>
    /// 人数
    /// </summary>
    /// <returns></returns>
    public int PeopleCount()
    {
        return peopleList.Count;
    }

    /// <summary>
    /// 入职
    /// </summary>
    /// <param name="people"></param>
    public bool AddPeople(PeopleInfo people)
    {
        // Duplicates are not checked. EntryEvent records today as the entry day, and prorated pay
        // and years of service are counted from that day.
        peopleList.Add(people);
        people.EntryEvent(this);
        return true;
    }

    public bool DelPeople(PeopleInfo people)
    {
        // Returns true even when the person was not in the list.
        peopleList.Remove(people);      
        return true;
    }

    /// <summary>
    /// 取得储能要求
    /// </summary>
    /// <returns></returns>
    public virtual float GetNeedAbility()
    {
        // Share of the hotel's room factor that this type needs covered; any type not listed uses
        // 1.
        float rate = 1;
        if (DepType == DepType.DepType_anbao)
        {
            rate = 0.2f;
        }
        else if(DepType == DepType.DepType_caiwu)
        {
            rate = 0.1f;
        }
        else if (DepType == DepType.DepType_canyin)
        {
            rate = 0.10f;
        }
        else if (DepType == DepType.DepType_gongcheng)
        {
            rate = 0.2f;
        }
        else if (DepType == DepType.DepType_kefang)
        {
            rate = 0.5f;
        }
        else if (DepType == DepType.DepType_kangle)
        {
            rate = 0.3f;
        }

        float roomFactor = Game.GameDataManager.GetTotalRoomFactor();
        float need = roomFactor * rate;

        return need;
    }

    /// <summary>
    /// 得到储能
    /// </summary>
    /// <returns></returns>
    public virtual int GetTotalAbility()
    {
        // Ability is summed as float and truncated, so staff whose ability adds up to less than 1
        // count as 0.
        float ttAbility = 0;
        foreach (PeopleInfo people in peopleList)
        {
            ttAbility += people.Ability;
        }

        int totalA = (int)ttAbility;
        return totalA;
    }

    /// <summary>
    /// 取得劳累程度
    /// </summary>
    /// <returns></returns>
    public virtual float GetTired()
    {
        int totalA = GetTotalAbility();

        // With no usable ability the workload is reported as 0 rather than dividing by zero.
        if(totalA == 0)
        {
            return 0;
        }
        float need = GetNeedAbility();

        // Example: a need of 30 against a total ability of 40 gives 0.75, shown as 75%.
        float rate = need / totalA;
        return rate;
    }

    public virtual string GetTiredStr()
    {
        float rate = GetTired() * 100f;

        int percent = (int)rate;

        string str = string.Format("{0}%", percent);

        // 0% and anything above 100% are shown in red; 0% here also covers a department with no
        // ability.
        if (percent == 0)
        {
            str = string.Format("<color=red>{0}%</color>", "0");
        }
        else if (100 < percent)
        {
            str = string.Format("<color=red>{0}%</color>", percent);
        }
        else
        {
            str = string.Format("{0}%", percent);
        }

        return str;
    }

    /// <summary>
    /// 更新人物属性 
    /// </summary>
    protected virtual void UpdatePeopleInfo()
    {      
        foreach (PeopleInfo info in peopleList)
        {
            info.DailySettlement();
        }
    }

    /// <summary>
    /// 每日结算
    /// </summary>
    public override void DailySettlement()
    {
        // Closed departments skip all settlement, including the upgrade countdown.
        if (IsOpen == false)
        {
            return;
        }

        TimeInfo times = Game.GameDataManager.GetTimeInfo();

        // Maintenance is only added to MonthPay here; no money is taken from the hotel in this
        // method.
        MonthPay += GetWeiHuCostByLvl(Level);
        UpdatePeopleInfo();
        
        // Only the food and entertainment departments earn daily income, as a share of what guests
        // spend on rooms.
        if (this.DepType == DepType.DepType_canyin ||
            this.DepType == DepType.DepType_kangle)
        {
            int ttAblity = GetTotalAbility();
            List<CellDataInfo> list;
            Game.GameDataManager.GetRoomList(out list);

            float rateMoney = 0;
            if(this.DepType == DepType.DepType_canyin)
            {
                rateMoney = 0.2f;
            }
            else if(this.DepType == DepType.DepType_kangle)
            {
                rateMoney = 0.3f;
            }

            int totalUser = 0;
            float userMoney = 0;

            for (int i = 0; i < list.Count; i++)
            {
                // Every entry from GetRoomList is cast to RoomInfo, and closed rooms are skipped.
                RoomInfo info = (RoomInfo)list[i];
                if (info.IsOpen == true)
                {
                    int num = info.GetTodayRoomUseNum(times.day);
                    totalUser += num;
                    int cost = info.Price;

                    // Each room gets its own random spend rate around the type's base rate (0.2 or
                    // 0.3), never below 0.
                    float curRate = GlobaleData.NormalRand(rateMoney, 0.1f);
                    curRate = Mathf.Max(curRate, 0);

                    userMoney += num * cost * curRate;
                }
            }


            // When no room had guests today, no income is added.
            if (0 < totalUser)
            {
                float calRate = 1.0f;
                float qualityRate = GlobaleData.LinearFunc(1, 2, 0.3f, 0.4f,this.Level);
                // The level-based quality multiplier is capped at 1.0.
                qualityRate = Mathf.Min(calRate, qualityRate);

                // Ability per guest; the result is clamped to 0.02–1.5 below, so understaffing
                // scales income down and plenty of staff can raise it by at most 1.5x.
                float avgAbility = (float)ttAblity / totalUser;
                float cMin = 0.02f;
                float cMax = 1.5f;

                float avgRate = GlobaleData.LinearFunc(1, 10, cMin, 1.0f, avgAbility);
                avgRate = Mathf.Max(cMin, avgRate);
                avgRate = Mathf.Min(avgRate, cMax);


                userMoney = userMoney * qualityRate * avgRate;

                MonthIncome += (int)userMoney;

                // The same truncated amount goes to MonthIncome and to the hotel's money.
                Game.GameDataManager.AddMoney((int)userMoney);
            }
        }


        // The countdown runs after income, so the day the upgrade finishes still earns at the old
        // level.
        if (0 < UpgradeTime)
        {
            UpgradeTime--;
            if (UpgradeTime == 0)
            {
                Upgrade();
            }
        }
    }



    /// <summary>
    /// Decides who quits this month. Leavers are moved from the staff list into leaveList, and the
    /// caller deals with them.
    /// </summary>
    public void LeaveJobEvent(List<PeopleInfo> leaveList)
    {
        TimeInfo times = Game.GameDataManager.GetTimeInfo();
        // During the first four months of year 1 nobody leaves.
        if(times.year == 1 && times.month <= 4)
        {
            return;
        }

        // Month multiplier on the chance of leaving: higher in months 1–4 and 9–10, much lower in
        // 11 and 12.
        float monthRate = 1.0f;

        if (times.month == 1 || times.month == 2)
        {
            monthRate = 1.5f;
        }
        else if(times.month == 3 || times.month == 4)
        {
            monthRate = 1.4f;
        }
        else if (times.month == 9 || times.month == 10)
        {
            monthRate = 1.2f;
        }
        else if(times.month == 11 )
        {
            monthRate = 0.3f;
        }
        else if(times.month == 12)
        {
            monthRate = 0.1f;
        }

        float tired = GetTired();

        // Higher workload means a higher chance of leaving; the factor is clamped to 0.1–1.4.
        float tiredRate = GlobaleData.LinearFunc(0.5f, 1f, 0.5f, 0.9f, tired);
        tiredRate = Mathf.Min(tiredRate, 1.4f);
        tiredRate = Mathf.Max(0.1f, tiredRate);

        int leaveCount = 0;

        // At most 1 + 30% of the staff may leave at once; with 10 people that is 1 + 3 = 4.
        int maxNum = 1 + (int)(peopleList.Count * 0.3f);

        // Walking backwards means RemoveAt(i) never shifts a person who has not been checked yet.
        for (int i = peopleList.Count - 1; 0 <= i; i--)
        {
            PeopleInfo info = peopleList[i];

            bool isLeave = info.LeaveJobEvent(monthRate * tiredRate);

          
            if (isLeave == true)
            {
                leaveList.Add(info);
                peopleList.RemoveAt(i);
                leaveCount++;
            }

            if (maxNum <= leaveCount)
            {
                break;
            }
        }
        

        
    }

    /// <summary>
    /// Adds staff whose birth month matches the current month to birthdayList; nobody is removed.
    /// </summary>
    public void BirthdaybEvent(List<PeopleInfo> birthdayList)
    {
        TimeInfo times = Game.GameDataManager.GetTimeInfo();
        int month = times.month;

        for (int i = peopleList.Count - 1; 0 <= i; i--)
        {
            PeopleInfo info = peopleList[i];

            int bMonth = info.BirthMonth();
            if (bMonth == month)
            {
                birthdayList.Add(info);
            }
        }
    }

    /// <summary>
    /// Only a department with 1 or 2 staff loses them here, and all of them go. It returns their
    /// names, or an empty string if nobody left (0 or 3 or more staff).
    /// </summary>
    public string EscapeEvent() 
    {
        string ret = string.Empty;

        int num = peopleList.Count;
        if (1 <= num && num <= 2)
        {
            if (num == 1)
            {
                PeopleInfo info1 = peopleList[0];
                ret = info1.GetName();
                
                peopleList.RemoveAt(0);
            }
            else
            {
                PeopleInfo info1 = peopleList[0];
                PeopleInfo info2 = peopleList[1];

                ret = string.Format(LgManager.GetLgById(135), info1.GetName(), info2.GetName());
                peopleList.RemoveAt(0);
                // After the first RemoveAt(0), the second person has moved to index 0, so this
                // removes them too.
                peopleList.RemoveAt(0);
            }
        }
        return ret;
    }

    public override string GetName()
    {
        return LgManager.GetDepartmentName(this.DepType);
    }

    /// <summary>
    /// Sum of full monthly wages, with no proration.
    /// </summary>
    public int GetTotalSalary()
    {
        int curTotal = 0;
        
        foreach (PeopleInfo info in peopleList)
        {
            curTotal += info.GetWages();
        }

        return curTotal;
    }

    public virtual string GetTotalSalaryStr()
    {
        int curTotal = GetTotalSalary();

        return LgManager.GetMoneyStr(curTotal);
    }


    /// <summary>
    /// Writes the staff list inside a &lt;dep&gt; element; Open reads the same attribute names
    /// back.
    /// </summary>
    public string Save()
    {
        string mainStr = string.Format("\n<peoplelist>");
        string ttStr = string.Empty;

        foreach (PeopleInfo info in peopleList)
        {
            string curStr = info.Save();
            ttStr = string.Format("{0}\n    {1}", ttStr, curStr);
        }

        string lastStr = string.Format("</peoplelist>");

        string peoListStr = string.Format("{0}\n{1}\n{2}", mainStr, ttStr, lastStr);

        string retStr = string.Format("<dep type=\"{0}\" isopen=\"{1}\" pay=\"{2}\" income=\"{3}\" level=\"{4}\" upgradetime=\"{5}\">{6}\n</dep>",
            (int)DepType,
            IsOpen == true?1:0,
            MonthPay, MonthIncome,
            Level,
            UpgradeTime,
            peoListStr
            );

        return retStr;
    }

    public void Open(System.Xml.XmlElement depElm)
    {
        // The type attribute is not read; the instance keeps the type it was constructed with.
        // int.Parse throws if any attribute is missing or not a number.
        this.IsOpen = int.Parse(depElm.GetAttribute("isopen")) == 1;
        this.MonthPay = int.Parse(depElm.GetAttribute("pay"));
        this.MonthIncome = int.Parse(depElm.GetAttribute("income"));
        this.Level = int.Parse(depElm.GetAttribute("level"));
        this.UpgradeTime = int.Parse(depElm.GetAttribute("upgradetime"));

        // Clearing first makes loading replace the current staff instead of adding to them.
        this.peopleList.Clear();
        System.Xml.XmlNodeList peoNodeList = depElm.SelectSingleNode("peoplelist").ChildNodes;

        foreach (System.Xml.XmlElement peoElm in peoNodeList)
        {
            PeopleInfo peo = new PeopleInfo();
            peo.Open(peoElm);
            this.peopleList.Add(peo);
        }
    }

    /// <summary>
    /// 解锁等级
    /// </summary>
    /// <returns></returns>
    public int GetUnLockLvl()
    {
        // Food needs level 3 to unlock; every other type needs 4.
        if (this.DepType == DepType.DepType_canyin)
        {
            return 3;
        }

        return 4;
    }

    /// <summary>
    /// 解锁花费
    /// </summary>
    /// <returns></returns>
    public int GetUnLockCost()
    {
        // Unlocking food costs 1,000,000; every other type costs 2,000,000.
        int cost = 10000;

        if(this.DepType == DepType.DepType_canyin)
        {
            cost = 1000000;
        }
        else 
        {
            cost = 2000000;
        }

        return cost;
    }

    /// <summary>
    /// Base wage by type, used for new hires and in upgrade prices; types not listed get 3500.
    /// </summary>
    public virtual int BaseWages()
    {
        int value = 3000;
        if(DepType == DepType.DepType_anbao)
        {
            value = 3200;
        }
        else if(DepType == DepType.DepType_caiwu)
        {
            value = 3400;
        }
        else if(DepType == DepType.DepType_canyin)
        {
            value = 3100;
        }
        else if(DepType == DepType.DepType_gongcheng)
        {
            value = 3100;
        }
        else if(DepType == DepType.DepType_kefang)
        {
            value = 3200;
        }
        else
        {
            value = 3500;
        }

        return value;
    }

    /// <summary>
    /// Per-level amount that training, yearly growth and recruitment at higher levels add to an
    /// employee's wages.
    /// </summary>
    public virtual int GetUpgradeWages()
    {
        return 200;
    }

    /// <summary>
    /// 取得维护费用
    /// </summary>
    /// <param name="lvl"></param>
    /// <returns></returns>
    public int GetWeiHuCostByLvl(int lvl)
    {
        // Daily maintenance per employee: a min/max pair chosen by type is combined with the
        // level.
        int mincost = 20;
        int maxcost = 30;

        if (DepType == DepType.DepType_anbao)
        {
            mincost = 15;
            maxcost = 25;
        }
        else if (DepType == DepType.DepType_caiwu)
        {
            mincost = 14;
            maxcost = 26;
        }
        else if (DepType == DepType.DepType_canyin)
        {
            mincost = 20;
            maxcost = 30;
        }
        else if (DepType == DepType.DepType_gongcheng)
        {
            mincost = 20;
            maxcost = 35;
        }
        else if (DepType == DepType.DepType_kefang)
        {
            mincost = 20;
            maxcost = 34;
        }
        else
        {
            mincost = 25;
            maxcost = 40;
        }

        int peopleCount = PeopleCount();

        // The per-person amount is truncated to int before it is multiplied by the head count, so
        // a department with no staff costs 0.
        int cost = (int)GlobaleData.LinearFunc(1, 2, mincost, maxcost, lvl) * peopleCount;
        return cost;
    }
}
