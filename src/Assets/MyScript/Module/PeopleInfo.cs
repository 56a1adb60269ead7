/*
 * Represents one employee, from job applicant to staff member. ZhaoPinInitData creates an
 * applicant from the hiring channel and the department: education is rolled first, then age,
 * starting ability, growth factor and base wage from education, and then ability and wage are
 * raised as if the person had been trained at each level the department already has. After
 * EntryEvent records the hire day, pay proration, years of service, anniversary raises and leave
 * chance are all counted from it. DepInfo calls DailySettlement each day and PeiXun when it levels
 * up. Save and Open write and read matching XML attributes.
 */
using UnityEngine;

/*
1.学历
高中学历	本科学历	研究生学历	博士学历

2.招聘对象
社会招聘
学校招聘
内部推荐
*/
/// <summary>
  /// 员工数据
  /// </summary>
public class PeopleInfo : CellDataInfo
{
    /// <summary>
    /// 忠诚度
    /// </summary>
    public int Loyal { get; set; }
    /// <summary>
    /// 姓氏
    /// </summary>
    public int SurnameId { get; private set; }
    /// <summary>
    /// 名
    /// </summary>
    public int NameId { get; private set; }

    /// <summary>
    /// 得到名字
    /// </summary>
    /// <returns></returns>
    public override string GetName()
    {
        // The name is built from the sex and the two name ids that RandomName chose at
        // recruitment.
        return LgManager.GetPeoName(this.Sex, this.SurnameId, this.NameId);
    }

    /// <summary>
    /// 性别
    /// </summary>
    public bool Sex { get; private set; }
    /// <summary>
    /// 年龄
    /// </summary>
    public int Age { get; private set; }
    /// <summary>
    /// 生日日期
    /// </summary>
    public int BirthDay { get; private set; }

    /// <summary>
    /// 部门类型
    /// </summary>
    public DepType DepType { get; private set; }
    /// <summary>
    /// 学历类型
    /// </summary>
    public XueLiType XueLi { get; private set; }
    /// <summary>
    /// 招聘类型
    /// </summary>
    public ZhaoPingType ZhaoPinType { get; private set; }
    /// <summary>
    /// 工资计算
    /// </summary>
    public int BaseWages { get; private set; }
    /// <summary>
    /// 成长工资计算
    /// </summary>
    public int GrowthWages { get; private set; }
    /// <summary>
    /// 升级工资计算
    /// </summary>
    public int UpgradehWages { get; private set; }
    /// <summary>
    /// Multiplies the ability gained in training; set in InitGetXueLiFactor and then never below
    /// 0.1 plus the channel bonus.
    /// </summary>
    float growthFactor;//汗水因子

    public int GetWages()
    {
        // Full monthly wage: base, plus upgrades from training, plus yearly growth.
        return BaseWages + UpgradehWages + GrowthWages;
    }

    /// <summary>
    /// 取得月工资（当月工作时间）
    /// </summary>
    /// <returns></returns>
    public int GetMonthWages()
    {
        // Day count includes the hire day, so someone hired today counts as 1 day.
        int curTime = Game.GameDataManager.Day;
        int curDay = curTime - EntryTime + 1;

        int wages = GetWages();

        // From 30 days on, the full wage is paid.
        if (curDay /30 != 0)
        {
            return wages;
        }

        // Example: a wage of 3000 after 10 days gives round(10*3000/30) = 1000.
        float monthWages = Mathf.Round (curDay * wages /30.0f);

        return (int)monthWages;
    }

    /// <summary>
    /// 招聘时间
    /// </summary>
    public int JianLiTime { get; private set; }

    /// <summary>
    /// 简历超时时间
    /// </summary>
    public int JianLiOutTime { get; private set; }
    /// <summary>
    /// 得到简历几天前已经有的
    /// </summary>
    /// <returns></returns>
    public int GetJianLiHaveTime()
    {
        // Days since the resume was created, with game days used as the clock.
        int jianLiTime = this.JianLiTime;
        int curTime = Game.GameDataManager.Day;

        int nValue = curTime - jianLiTime;

        return nValue;
    }

    /// <summary>
    /// 简历是否超时
    /// </summary>
    /// <returns></returns>
    public bool IsOutTime()
    {
        int nValue = GetJianLiHaveTime();
        // The resume is still valid on the expiry day itself; with an expiry of 30 it times out on
        // day 31.
        if(nValue <= JianLiOutTime)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 入职日期
    /// </summary>
    public int EntryTime { get; private set; }

    /// <summary>
    /// 入职事件
    /// </summary>
    /// <param name="info"></param>
    public void EntryEvent(DepInfo info)
    {
        // Records today as the hire day; GetMonthWages, EntryYear and DailySettlement count from
        // it.
        EntryTime = Game.GameDataManager.Day;

        string logStr = string.Format("员工{0} 入职{1} ,时间{2}"
            , GetName(), info.GetName(), EntryTime);
        Debug.Log(logStr);
    }

    /// <summary>
    /// 入职年数
    /// </summary>
    /// <returns></returns>
    public int EntryYear()
    {
        int curTime = Game.GameDataManager.Day;
        int curDay = curTime - EntryTime + 1;
        // Uses 360-day years; day 360 of service is the first full year.
        int year = curDay / 360;

        return year;
    }

    /// <summary>
    /// 入职年数 字符串
    /// </summary>
    /// <returns></returns>
    public string GetEntryYearStr()
    {
        int year = EntryYear();

        if (year == 0)
        {
            return LgManager.GetLgById(48);
        }

        return string.Format(LgManager.GetLgById(47), year);
    }

    /// <summary>
    /// 离职事件
    /// </summary>
    /// <param name="rate"></param>
    public  bool LeaveJobEvent(float rate)
    {
        float minYearFactor = 0.08f;
        // Years of service lower the chance, with 0.08 as the smallest factor.
        float yearFactor = GlobaleData.LinearFunc(1, 10, 1, minYearFactor, EntryYear());
        yearFactor = Mathf.Max(yearFactor, minYearFactor);

        int maxLoyal = 90;

        float factor1 = 0.02f;
        float factor2 = 0.0f;
        // Loyalty up to 90 uses one curve; above 90 a second curve ends at 0 at loyalty 100.
        float leaveRate = GlobaleData.LinearFunc(1, maxLoyal, 1, factor1, Loyal) * rate;

        if (maxLoyal < Loyal)
        {
            leaveRate = GlobaleData.LinearFunc(maxLoyal, 100, factor1, factor2, Loyal) * rate;
        }

        leaveRate *= yearFactor;

        // The roll is uniform over 0–2.8, so the chance is about leaveRate/2.8, and it is certain
        // once leaveRate reaches 2.8.
        if( Random.Range(0,2.8f) < leaveRate)
        {

            string logStr = string.Format("{0}离职 , 离职几率：{1} ,忠诚:{2}", GetName(),leaveRate, Loyal);
            Debug.Log(logStr);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 工号
    /// </summary>
    public int JobNumber { get; set; }

    /// <summary>
    /// 能力值
    /// </summary>
    public float Ability { get; private set; }

    /// <summary>
    /// 入职满一年事件
    /// </summary>
    private void EntryOneYearEvent()
    {
        // The anniversary raise is the current department's upgrade wage, looked up by this
        // person's department type.
        DepInfo info = Game.GameDataManager.GetDepartInfo(DepType);
        GrowthWages += info.GetUpgradeWages();

        Debug.Log(GetName() + ":入职满一年");
    }

    /// <summary>
    /// 生日事件
    /// </summary>
    private void BirthDayEvent()
    {
        Age++;
    }

    public int BirthMonth()
    {
        // Uses 30-day months: day 1–30 is month 1, day 45 is month 2 and day 359 is month 12.
        int month = (BirthDay - 1) / 30 + 1;
        return month;
    }

    public string GetBirthStr()
    {
        int month = BirthMonth();
        // Day within the month: birthday 45 gives (44 % 30) + 1 = 15.
        int day = (BirthDay - 1) % 30 +1;

        string str = string.Format(LgManager.GetLgById(191), month, day);
        return str;
    }

    public int FireWages(ref int year)
    {
        // Severance years are full years of service plus 2, and they are also written back through
        // ref. Example: 0 years on a 3000 wage gives year 2 and a payment of 6000.
        year = EntryYear() + 1 + 1;
        int wages = year * GetWages();
        return wages;
    }

    /// <summary>
    /// 培训
    /// </summary>
    /// <param name="info"></param>
    public void PeiXun(DepInfo info)
    {
        // Uses the department level after the upgrade.
        int level = info.Level;

        float minVlaue = 0.1f;
        float addValue =  GlobaleData.LinearFunc(1, 2, 20, 18, level);
        addValue = Mathf.Max(addValue, minVlaue);

        // The gain is scaled by the growth factor, spread randomly, and never negative.
        addValue = growthFactor * addValue;

        addValue = GlobaleData.NormalRand(addValue, 1.5f);

        addValue = Mathf.Max(addValue, 0);
        Ability += addValue;

        // Each training adds the department's per-level wage to UpgradehWages.
        UpgradehWages += info.GetUpgradeWages();
    }


    /// <summary>
    /// Creates a new applicant. The order matters: education must be set before InitGetXueLiFactor,
    /// which also sets growthFactor and BaseWages that the level loop below uses.
    /// </summary>
    public void ZhaoPinInitData(ZhaoPinInfo zhaopInfo, DepInfo depInfo)
    {
        int level = depInfo.Level;


        ZhaoPinType = zhaopInfo.ZhaoPinType;

        if (ZhaoPinType == ZhaoPingType.ZhaoPingType_shehui)
        {
            XueLi = (XueLiType)Random.Range(0, 5);


            // Chances for social hires: high school 10%, dazhuan 40%, bachelor 30%, postgraduate
            // 15%, doctorate 5%.
            int xueLiRoll = Random.Range(0, 100);
            if (xueLiRoll < 10)
            {
               XueLi = XueLiType.XueLi_gaozhong;
            }
            else if (xueLiRoll < 50)
            {
                XueLi = XueLiType.XueLi_dazhuan;
            }
            else if (xueLiRoll < 80)
            {
                XueLi = XueLiType.XueLi_benke;
            }
            else if (xueLiRoll < 95)
            {
                XueLi = XueLiType.XueLi_yanjiusheng;
            }
            else
            {
                XueLi = XueLiType.XueLi_boshi;
            }

        }
        else if (ZhaoPinType == ZhaoPingType.ZhaoPingType_xuexiao)
        {
            // School hires are never high school: dazhuan 50%, bachelor 30%, postgraduate 12%,
            // doctorate 8%.
            int xueLiRoll = Random.Range(0, 100);
            if (xueLiRoll < 50)
            {
                XueLi = XueLiType.XueLi_dazhuan;
            }
            else if (xueLiRoll < 80)
            {
                XueLi = XueLiType.XueLi_benke;
            }
            else if (xueLiRoll < 92)
            {
                XueLi = XueLiType.XueLi_yanjiusheng;
            }
            else
            {
                XueLi = XueLiType.XueLi_boshi;
            }
        }
        else 
        {
            // Every other channel: dazhuan 40%, bachelor 30%, postgraduate 16%, doctorate 14%.
            int xueLiRoll = Random.Range(0, 100);
            if(xueLiRoll < 40)
            {
                XueLi = XueLiType.XueLi_dazhuan;
            }
            else if(xueLiRoll < 70)
            {
                XueLi = XueLiType.XueLi_benke;
            }
            else if(xueLiRoll < 86)
            {
                XueLi = XueLiType.XueLi_yanjiusheng;
            }
            else
            {
                XueLi = XueLiType.XueLi_boshi;
            }
        }

        int hotelLvl = Game.GameDataManager.HotelLvl;

        JianLiTime = Game.GameDataManager.Day;

        // The integer roll is 1–39. The resume then stays valid for round(rate*40) + 10 days, plus
        // 2 days per hotel level.
        int value = Random.Range(1, 40);
        float outTimeRate = GlobaleData.LinearFunc(1, 40, 0.05f, 0.99f, value);
        int checkTime = (int) Mathf.Round(outTimeRate * 40) + 10 + hotelLvl * 2;

        JianLiOutTime = checkTime;



        this.DepType = depInfo.DepType;


        InitGetXueLiFactor(ZhaoPinType, depInfo);


        // 60% of applicants get Sex = true.
        Sex = Random.Range(0, 100) < 60 ? true:false;

        int nSurname = 0;
        int nName = 0;

        LgManager.RandomName(Sex, ref nSurname, ref nName);

        SurnameId = nSurname;
        NameId = nName;

        Loyal = (int)GlobaleData.NormalRand(99,2);

        // The integer Range gives 1–359, so the birthday is never day 0 or 360.
        BirthDay = Random.Range(1, 360);

        UpgradehWages = 0;


        int baseWages = depInfo.GetUpgradeWages();

        float minValue = 0.1f;

        // Repeats one simulated training for each department level above 1, with the gain scaled
        // by a random rate of about 0.85. Each pass adds the per-level wage to BaseWages, not to
        // UpgradehWages.
        for (int i = 2; i <= level; i++)
        {
            float addValue = GlobaleData.LinearFunc(1,2,20,18 ,i);
            addValue = Mathf.Max(addValue, minValue);

            addValue = growthFactor * addValue;

            float abilityRate = GlobaleData.NormalRand(0.85f, 0.1f);

            addValue = GlobaleData.NormalRand(addValue * abilityRate, 1f);


            addValue = Mathf.Max(addValue, 0);
            Ability += addValue;

            BaseWages += baseWages;
        }

    }

    /// <summary>
    /// Sets age, base ability, growth factor and base wage from education and channel. Social hires
    /// get +2 ability and +0.02 growth, school hires +0 and +0.01, and any other channel +4 and
    /// +0.05.
    /// </summary>
    private void InitGetXueLiFactor(ZhaoPingType type, DepInfo depInfo)
    {
        float newGaoZhongValue = 4;
        float newAddValue = 0.05f;

        if (type == ZhaoPingType.ZhaoPingType_shehui)
        {
            newGaoZhongValue = 2;
            newAddValue = 0.02f;
        }
        else if (type == ZhaoPingType.ZhaoPingType_xuexiao)
        {
            newGaoZhongValue = 0;
            newAddValue = 0.01f;
        }


        switch (this.XueLi)
        {
            case XueLiType.XueLi_gaozhong:
                {
                    // The integer Range excludes the maximum, so ages run up to 39.
                    Age = Random.Range(18, 40);

                    growthFactor = GlobaleData.NormalRand(0.72f, 0.1f);

                    Ability = GlobaleData.NormalRand(40+ newGaoZhongValue, 8);
                    break;
                }
            case XueLiType.XueLi_dazhuan:
                {
                    Age = Random.Range(22, 40);

                    growthFactor = GlobaleData.NormalRand(0.77f, 0.1f);

                    Ability = GlobaleData.NormalRand(43 + newGaoZhongValue, 8);
                    break;
                }
            case XueLiType.XueLi_benke:
                {
                    Age = Random.Range(23, 40);

                    growthFactor = GlobaleData.NormalRand(0.82f, 0.1f);
                    
                    Ability = GlobaleData.NormalRand(45 + newGaoZhongValue, 8);
                    break;
                }
            case XueLiType.XueLi_yanjiusheng:
                {
                    Age = Random.Range(26, 40);

                    growthFactor = GlobaleData.NormalRand(0.88f, 0.1f);

                    Ability = GlobaleData.NormalRand(47 + newGaoZhongValue, 8);
                    break;
                }
            case XueLiType.XueLi_boshi:
                {
                    Age = Random.Range(29, 40);
                    growthFactor = GlobaleData.NormalRand(0.95f, 0.1f);

                    Ability = GlobaleData.NormalRand(50 + newGaoZhongValue, 8);
                    break;
                }
        }

        // The 0.1 floor is applied before the channel bonus is added.
        growthFactor = Mathf.Max(0.1f, growthFactor) + newAddValue;

        int depBaseWages = depInfo.BaseWages();

        // The wage bonus centres on half of the education enum's integer value, in steps of 100.
        // For example, a value of 2 centres on 1 and usually adds 100.
        float xueLiMean = (int)XueLi * 0.5f;
        float xueLiAdd = GlobaleData.NormalRand(xueLiMean, 0.1f);

        xueLiAdd = Mathf.Round(xueLiAdd);

        BaseWages = depBaseWages + (int)xueLiAdd * 100;
    }

    public override void DailySettlement()
    {
        int curTime = Game.GameDataManager.Day;
        int curDay = curTime - EntryTime + 1;

        // An anniversary happens every 360 days of service, counting the hire day; someone hired
        // on day 5 reaches it on day 364.
        if (curDay % 360 == 0)
        {
           EntryOneYearEvent();
        }

        // The birthday is compared with the day of the 360-day year, so a birthday in 1–359
        // matches once a year.
        if (BirthDay == curTime % 360 )
        {
            BirthDayEvent();
        }
    }

    public string Save()
    {
        // Attribute names must match the ones Open reads, including "jianlitouttime".
        string peoStr = string.Format("<people jobnumber=\"{0}\" surname=\"{1}\" name=\"{2}\" sex=\"{3}\" age=\"{4}\"  birthday=\"{5}\" deptype=\"{6}\" xueli=\"{7}\" zhaopintype=\"{8}\" basewages=\"{9}\" upgradewages=\"{10}\"  jianlitime=\"{11}\" jianlitouttime=\"{12}\" entrytime=\"{13}\" ability=\"{14}\"  loyal=\"{15}\" growthwages=\"{16}\" growthfactor=\"{17}\"></people>",
        JobNumber, 
        SurnameId, NameId,
        Sex == true?1:0, 
        Age, 
        BirthDay,
        (int)DepType,
        (int)XueLi,
        (int)ZhaoPinType,
        BaseWages,
        UpgradehWages,
        JianLiTime,
        JianLiOutTime,
        EntryTime,
        Ability,
        Loyal,
        GrowthWages,
        growthFactor);
       
        return peoStr;
    }

    public void Open(System.Xml.XmlElement peoElm)
    {
        // int.Parse and float.Parse throw if an attribute is missing or not a number.
        this.JobNumber = int.Parse(peoElm.GetAttribute("jobnumber"));
        this.SurnameId = int.Parse(peoElm.GetAttribute("surname"));
        this.NameId = int.Parse(peoElm.GetAttribute("name"));
        this.Sex = int.Parse(peoElm.GetAttribute("sex")) == 1;
        this.Age = int.Parse(peoElm.GetAttribute("age"));
        this.BirthDay = int.Parse(peoElm.GetAttribute("birthday"));
        this.DepType = (DepType)int.Parse(peoElm.GetAttribute("deptype"));
        this.XueLi = (XueLiType)int.Parse(peoElm.GetAttribute("xueli"));
        this.ZhaoPinType = (ZhaoPingType)int.Parse(peoElm.GetAttribute("zhaopintype"));
        this.BaseWages = int.Parse(peoElm.GetAttribute("basewages"));
        this.UpgradehWages = int.Parse(peoElm.GetAttribute("upgradewages"));
        this.JianLiTime = int.Parse(peoElm.GetAttribute("jianlitime"));
        this.JianLiOutTime = int.Parse(peoElm.GetAttribute("jianlitouttime"));
        this.EntryTime= int.Parse(peoElm.GetAttribute("entrytime"));
        this.Ability = float.Parse(peoElm.GetAttribute("ability"));
        this.Loyal = int.Parse(peoElm.GetAttribute("loyal"));
        this.GrowthWages = int.Parse(peoElm.GetAttribute("growthwages"));
        this.growthFactor = float.Parse(peoElm.GetAttribute("growthfactor"));
    }
}
