/*
 * Sums the wages of everyone in open departments. If the sum is nonzero, it shows a pop-up with a
 * number selector that sets how many months of that sum to pay. Paying deducts the sum times the
 * month count and mostly raises loyalty. Declining can only lower loyalty, and only by chance.
 * Whether the current year equals 2 chooses between two outcome types for each choice. The month
 * field is shared: the selector writes it through GetNianZhongJiangDes, and BoxClick reads it when
 * charging.
 */
using System.Collections.Generic;
using UnityEngine;

public class NianZhongJiangEvent : GameEvent
{
    /// <summary>
    /// Recomputed on each Update as the sum of GetWages over people in open departments.
    /// </summary>
    int money=0;
    /// <summary>
    /// Set by GetNianZhongJiangDes, so the last number picked in the selector is the multiplier
    /// BoxClick charges.
    /// </summary>
    int month;//要x个月工资
    public NianZhongJiangEvent(int beginTime)
        :base(beginTime)
    {
        EventType = GameEventType.event_nianzhongjiang;
    }
    public NianZhongJiangEvent()
    {
        EventType = GameEventType.event_nianzhongjiang;
    }
    

    public override bool Update(int day)
    {
        base.Update(day);
        
        GetNianZhongJiangMoney();
        Debug.Log("NianZhongJiang : "+LgManager.GetMoneyStr(money));
        // Zero total wages, such as no people or every department closed, ends the event without a
        // pop-up.
        if(money == 0)
        {
            IsDone = true;
            return true;
        }

        // The selector starts at one month.
        month = 1;
        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.title = string.Empty;
        info.des = GetNianZhongJiangDes(month);
        info.btnTitle[0] = LgManager.GetLgById(201);
        info.btnTitle[1] = LgManager.GetLgById(116);
        info.onClickEvent = new PopBoxDelegate(BoxClick);
        info.isReport = false;

        info.isShowMoney = true;
        info.IsShowNumBtn = true;
        info.onNumClickEvent = new PopBoxDelegate(this.ExpendNumClick);

        Game.Instance.PopBox.Show(info);

        return true;
    }
    protected int BoxClick(int type)
    {
        TimeInfo ti = Game.GameDataManager.GetTimeInfo();

        bool isFirstYear = false;

        // ti.year == 2 selects result types 0 and 2 instead of 1 and 3.
        if (ti.year == 2)
        {
            isFirstYear = true;
        }

        if(type == 0)
        {
            int totalMoney = money*month;
            // Only a full deduction counts. On failure only an error is logged: loyalty is
            // unchanged and IsDone stays unset.
            if (Game.GameDataManager.DeductMoney(totalMoney))
            {
                
                PopBoxInfo info = new PopBoxInfo(string.Empty);
                info.title = string.Empty;
                if(isFirstYear)
                {
                    info.des = LgManager.GetLgById(199);
                    NianZhongJiangResult(0);
                }
                else
                {
                    info.des = LgManager.GetLgById(200);
                    NianZhongJiangResult(1);
                }
                info.btnTitle[0] = LgManager.GetLgById(34);
                info.isShowMoney = true;
                info.isReport = true;
                info.onClickEvent = new PopBoxDelegate(this.BoxClick2);
                Game.GameDataManager.AddReport(GetNianZhongJiangDes(month));
                Game.Instance.PopBox.Show(info);
            }
            else
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
            }
            return 1;
        }
        
            // Any button other than 0 is treated as declining.
            PopBoxInfo info2 = new PopBoxInfo(string.Empty);
            info2.title = string.Empty;

            if( isFirstYear )
            {
                info2.des = LgManager.GetLgById(198);
                NianZhongJiangResult(2);
            }
            else
            {
                info2.des = LgManager.GetLgById(197);
                NianZhongJiangResult(3);
            }

            info2.btnTitle[0] = LgManager.GetLgById(34);

            info2.isShowMoney = true;
            info2.isReport = true;
            info2.onClickEvent = new PopBoxDelegate(this.BoxClick2);
            Game.GameDataManager.AddReport(GetNianZhongJiangDes(month));

            Game.Instance.PopBox.Show(info2);
            return 1;
    }
    protected int BoxClick2(int type)
    {
        IsDone = true;
        return 0;
    }
    /// <summary>
    /// Selector callback: num becomes the new month, and the pop-up text shows num times money.
    /// </summary>
    private int ExpendNumClick(int num)
    {
        Game.Instance.PopBox.UpdateDes(GetNianZhongJiangDes(num));
        return 0;
    }

    private void GetNianZhongJiangMoney()
    {
        GameDataManager gd = Game.GameDataManager;

        List<CellDataInfo> depInfos;
        gd.GetDepartmentList(out depInfos);

        money = 0;
        for(int i = 0;i < depInfos.Count; i++)
        {
            // The casts assume the department list holds only DepInfo and each people list holds
            // only PeopleInfo.
            DepInfo dep = (DepInfo)depInfos[i];
            if(!dep.IsOpen)
            {
                continue;
            }
            List<CellDataInfo> peopleList;
            dep.GetPeopleList(out peopleList);

            for (int j = 0;j < peopleList.Count; j++)
            {
                PeopleInfo p = (PeopleInfo)peopleList[j];
                money += p.GetWages();
            }
        }
    }
    /// <summary>
    /// Result types: 0 is paid in the first year, 1 is paid later, 2 is declined in the first year
    /// and 3 is declined later. Each person in an open department gets one loyalty change.
    /// </summary>
    private void NianZhongJiangResult(int type)
    {
        GameDataManager gd = Game.GameDataManager;

        List<CellDataInfo> depInfos;
        gd.GetDepartmentList(out depInfos);

        for (int i = 0; i < depInfos.Count; i++)
        {
            DepInfo dep = (DepInfo)depInfos[i];
            if (!dep.IsOpen)
            {
                continue;
            }
            List<CellDataInfo> peopleList;
            dep.GetPeopleList(out peopleList);

            for (int j = 0; j < peopleList.Count; j++)
            {
                PeopleInfo p = (PeopleInfo)peopleList[j];
                int entryYear = p.EntryYear();
                float lowProbability=0.2f;
                // extraLow scales each drop chance by entry year, and the Max below keeps it at
                // least 0.2.
                float extraLow = GlobaleData.LinearFunc(1, 10, 1, lowProbability, entryYear);
                extraLow = UnityEngine.Mathf.Max(extraLow, lowProbability);

                int changeLoyal = 0;

                if(type == 0)//好
                {
                    // Paid in the first year: 1 to 3 per month, doubled. Example: roll 2 with
                    // month 2 gives +8, unless the roll below replaces it with -1 or -2. The
                    // random range grows as 0 to 2×month, so more months make the drop less
                    // likely.
                    changeLoyal = Random.Range(1,4)*month*2;
                    float calmProbability = GlobaleData.LinearFunc(1, 2, 0.03f, 0.015f, month);
                    if(Random.Range(0f,month*2) < (calmProbability* extraLow))
                    {
                        changeLoyal = -Random.Range(1, 3);//波动
                    }
                }
                else if (type == 1)
                {
                    // Paid later: +1 to 3 per month; the drop roll is drawn from 0 to month+1.
                    changeLoyal = Random.Range(1,4)*month;//可以涨1-3
                    float calmProbability = GlobaleData.LinearFunc(1, 2, 0.04f, 0.02f, month);
                    if (Random.Range(0f, month+1) < (calmProbability* extraLow))
                    {
                        changeLoyal = -Random.Range(1, 3);//波动
                    }
                }
                else if(type == 2)//不好
                {
                    changeLoyal = 0;
                    // Declined in the first year: no gain. A drop of 1 or 2 happens when a roll in
                    // 0 to 2.5 is at most 0.07 times extraLow.
                    if(Random.Range(0,2.5f) <= 0.07f * extraLow)
                    {
                        changeLoyal = -Random.Range(1,3);//波动
                    }
                }
                else
                {
                    // Declined later: a drop of 1 to 4 happens when a roll in 0 to 2 is at most
                    // 0.1 times extraLow; otherwise the change stays 0.
                    if(Random.Range(0,2f) <= 0.1f * extraLow)
                    {
                        changeLoyal = -Random.Range(1, 5);//波动
                    }
                }
                p.Loyal += changeLoyal;

            }
        }
    }
    private string GetNianZhongJiangDes(int m)
    {
        // Side effect: stores m in month, which is how the selector's value reaches BoxClick.
        month = m;
        long totalMoney = money * month;
        string des = string.Format(LgManager.GetLgById(196),month,LgManager.GetMoneyStr(totalMoney));
        return des;
    }
}
