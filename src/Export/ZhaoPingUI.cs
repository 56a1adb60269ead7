/*
 * Drives the recruitment panel. It lists candidates from Game.GameDataManager filtered by six
 * department toggles, lets the player hire or refuse one candidate or every filtered candidate at
 * once, and starts recruitment campaigns of three types. Init must run first to find child
 * objects, and Show then selects all departments and refreshes both the list and the campaign
 * buttons. Each action opens a PopBox whose callback does the real work, and the bulk callbacks
 * rebuild the filtered list at click time instead of reusing the list shown in the popup. Two
 * fields carry state from a popup to its callback: curpeopleInfo for a single candidate and
 * curZhaoPinType for a campaign.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ZhaoPingUI : MonoBehaviour, IUIManager
{
    /// <summary>
    /// Shown only when the unfiltered candidate list is empty, not when the department filter hides
    /// everyone.
    /// </summary>
    private Text noPeopleText;
    
    /// <summary>
    /// Set by ZhaoPingPeopleBox and read by ZhaoPingPeopleBoxCallBack, so nothing may replace it
    /// while that popup is open.
    /// </summary>
    private PeopleInfo curpeopleInfo;

    /// <summary>
    /// Looks up children by fixed names and expects exactly six toggles, dep_0 to dep_5, whose
    /// index is later cast to DepType when filtering. The panel ends hidden until Show is called.
    /// </summary>
    public void Init()
    {
        scroViewList = transform.Find("Scroll View").GetComponent<ScroViewList>();
        scroViewList.InitInfo();
        scroViewList.onUpdateDelegate = OnUpdateCellInfo;
        scroViewList.onClickDelegate = OnClickCell;
        
        noPeopleText = transform.Find("nopeople").GetComponent<Text>();
        
        depToggle = new Toggle[6];
        var change = transform.Find("shaixuan").Find("Panel");
        for (int i = 0; i < 6; i++)
        {
            var name = string.Format("dep_{0}", i);
            var toggle = change.Find(name).GetComponent<Toggle>();
            toggle.isOn = false;
            depToggle[i] = toggle;
        }

        allToggle = change.Find("all").GetComponent<Toggle>();

        var one = transform.Find("one");
        oneZhaoPin = one.Find("btn1").GetComponent<Button>();
        oneRefuse = one.Find("btn2").GetComponent<Button>();
        
        Hide();
    }

    /// <summary>
    /// A count of zero disables both bulk buttons and gives them the BtnState_d text style, and any
    /// other count enables them with BtnState_n.
    /// </summary>
    void UpdateOneBtnState(int num)
    {
        if (num == 0)
        {
            oneZhaoPin.interactable = false;
            GlobaleData.SetBtnTextState(oneZhaoPin, BtnState.BtnState_d);
            oneRefuse.interactable = false;
            GlobaleData.SetBtnTextState(oneRefuse, BtnState.BtnState_d);
        }
        else
        {
            oneZhaoPin.interactable = true;
            GlobaleData.SetBtnTextState(oneZhaoPin, BtnState.BtnState_n);
            oneRefuse.interactable = true;
            GlobaleData.SetBtnTextState(oneRefuse, BtnState.BtnState_n);
        }
    }

    /// <summary>
    /// The fee shown counts only headhunter candidates who have not expired. GetCost is read as a
    /// percentage of wages, so wages 5000 with cost 20 give a rate of 0.2 and a fee of 1000,
    /// truncated per person.
    /// </summary>
    public void OneZhaoPing()
    {
        List<CellDataInfo> allPeople;
        GetCurSelPeopleList(out allPeople);
        var count = allPeople.Count;
        if (count == 0)
        {
            return;
        }

        ZhaoPinInfo info = GetZhaoPinInfo(ZhaoPingType.ZhaoPingType_lietou);
        float rate = info.GetCost() / 100f;
        int money = 0;
        for (int i = 0; i < count; ++i)
        {
            PeopleInfo data = (PeopleInfo)allPeople[i];
            if (data.ZhaoPinType == ZhaoPingType.ZhaoPingType_lietou && !data.IsOutTime())
            {
                money += (int)(data.GetWages() * rate);
            }
        }

        string moneyStr = LgManager.GetMoneyStr(money);
        // The count here covers every filtered candidate, including free and expired ones that the
        // fee above ignores.
        string desStr = string.Format(LgManager.GetLgById(219), count, moneyStr);
        
        PopBoxInfo pop = new PopBoxInfo(string.Empty);
        pop.title = string.Empty;
        pop.des = desStr;
        pop.btnTitle[0] = LgManager.GetLgById(34);
        pop.btnTitle[1] = LgManager.GetLgById(35);
        pop.isShowMoney = true;
        pop.isReport = false;
        pop.onClickEvent = OneZhaoPingBoxClick;
        Game.Instance.PopBox.Show(pop);
    }

    /// <summary>
    /// Type 0 is the confirm button and any other value only closes. The list and fee are rebuilt
    /// here because the candidates may have changed since the popup opened.
    /// </summary>
    public int OneZhaoPingBoxClick(int type)
    {
        if (type == 0)
        {
            //判断一下钱是否够
            List<CellDataInfo> allPeople;
            GetCurSelPeopleList(out allPeople);
            var count = allPeople.Count;
            ZhaoPinInfo info = GetZhaoPinInfo(ZhaoPingType.ZhaoPingType_lietou);
            float rate = info.GetCost() / 100f;
            int totalMoney = 0;
            for (int i = 0; i < count; ++i)
            {
                PeopleInfo data = (PeopleInfo)allPeople[i];
                if (data.ZhaoPinType == ZhaoPingType.ZhaoPingType_lietou && !data.IsOutTime())
                {
                    totalMoney += (int)(data.GetWages() * rate);
                }
            }
            
            long haveMoney = Game.GameDataManager.HotelMoney;
            // Returning 1 when money is short leaves every candidate untouched.
            if (haveMoney < totalMoney)
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
                return 1;
            }
            //可以招聘
            int num = 0;
            // Iterates the new local list from GetCurSelPeopleList, so removing candidates from
            // game data does not shift these indexes. Only headhunter candidates are charged, one
            // at a time, and the DeductMoney result is not checked because the total was compared
            // with HotelMoney above.
            for (int i = count - 1; 0 <= i; --i)
            {
                PeopleInfo data = (PeopleInfo)allPeople[i];
                //此人超时未处理
                if (data.IsOutTime())
                {
                }
                else
                {
                    if (data.ZhaoPinType == ZhaoPingType.ZhaoPingType_lietou)
                    {
                        int cost = (int)(data.GetWages() * rate);
                        Game.GameDataManager.DeductMoney(cost);         
                    }
                    Game.GameDataManager.ZhaoPinPeople(data);
                    ++num;
                }
                // Every filtered candidate leaves the recruitment list, whether hired or expired,
                // so num can be smaller than count.
                Game.GameDataManager.RemoveZhaoPingPeople(data); 
                
            }
            
            string descInfo = string.Format(LgManager.GetLgById(220), num);
            Game.Instance.LogTextUI.Show(descInfo, LogType.LogType_good);
            Game.GameDataManager.AddReport(descInfo);
            // Cleared because the single selected candidate may just have been removed.
            curpeopleInfo = null;
            UpdateList();
            UpdateFuncList();
        }

        return 0;
    }

    /// <summary>
    /// Refusing costs nothing, so unlike OneZhaoPing no fee is computed. The popup still sets
    /// isShowMoney.
    /// </summary>
    public void OneRefuse()
    {
        List<CellDataInfo> allPeople;
        GetCurSelPeopleList(out allPeople);
        var count = allPeople.Count;
        if (count == 0)
        {
            return;
        }

        string desStr = string.Format(LgManager.GetLgById(221), count);
        PopBoxInfo pop = new PopBoxInfo(string.Empty);
        pop.title = string.Empty;
        pop.des = desStr;
        pop.btnTitle[0] = LgManager.GetLgById(34);
        pop.btnTitle[1] = LgManager.GetLgById(35);
        pop.isShowMoney = true;
        pop.isReport = false;
        pop.onClickEvent = OneRefuseBoxClick;
        Game.Instance.PopBox.Show(pop);
    }

    public int OneRefuseBoxClick(int type)
    {
        if (type == 0)
        {
            List<CellDataInfo> allPeople;
            GetCurSelPeopleList(out allPeople);
            var count = allPeople.Count;
            // Removes every filtered candidate, expired or not, so the reported number equals
            // count.
            for (int i = count - 1; 0 <= i; --i)
            {
                PeopleInfo data = (PeopleInfo) allPeople[i];
                Game.GameDataManager.RemoveZhaoPingPeople(data);
            }

            curpeopleInfo = null;
            UpdateList();
            UpdateFuncList();
            
            string descInfo = string.Format(LgManager.GetLgById(222), count);
            Game.Instance.LogTextUI.Show(descInfo, LogType.LogType_good);
            Game.GameDataManager.AddReport(descInfo);
        }
        return 0;
    }
    /// <summary>
    /// Called from Show, so the panel always opens with every department selected.
    /// </summary>
    public void SelAllDep()
    {
        allToggle.isOn = true;
        ToggleAllClick();
    }
    /// <summary>
    /// Copies the "all" state onto each department toggle and then refreshes the list once.
    /// </summary>
    public void ToggleAllClick()
    {
        bool isAll = allToggle.isOn;
        Debug.Log("all ison:" + isAll);
        for (int i = 0; i < depToggle.Length; i++)
        {
            depToggle[i].isOn = isAll;
        }
        UpdateList();
    }

    /// <summary>
    /// Keeps the "all" toggle consistent: it turns on only when every department toggle is on, and
    /// a single off toggle turns it off.
    /// </summary>
    public void ToggleClick()
    {
        bool isAll = true;
        for (int i = 0; i < depToggle.Length; i++)
        {
            if (!depToggle[i].isOn)
            {
                isAll = false;
            }
        }

        allToggle.isOn = isAll;
        Debug.Log("ToggleClick");
        UpdateList();
    }

    /// <summary>
    /// The buttons btn1, btn2 and btn3 map to ZhaoPingType values 0, 1 and 2 by a plain cast of the
    /// loop index.
    /// </summary>
    private void UpdateFuncList()
    {
        var parent = transform.Find("Panel").transform;
        //更新招聘按钮
        for (int i = 0; i < 3; ++i)
        {
            Button btn = parent.Find("btn" + (i + 1).ToString()).GetComponent<Button>();
            UpdateZhaoPinFuncBtn(btn, (ZhaoPingType)i);
        }
    }

    private ZhaoPinInfo GetZhaoPinInfo(ZhaoPingType type)
    {
        ZhaoPinInfo info = Game.GameDataManager.GetZhaoPinInfo(type);
        return info;
    }

    /// <summary>
    /// The label shows current candidates against the GetZhaopinSaveCount cap. When info.Time is
    /// above zero the remaining-time text comes first, so Time 3 gives "( time text )  ( cur/max
    /// )". At zero only the count is shown.
    /// </summary>
    private void UpdateZhaoPinFuncBtn(Button btn, ZhaoPingType type)
    {
        Text name = btn.transform.Find("Text").GetComponent<Text>();
        Text lastTime = btn.transform.Find("leave").GetComponent<Text>();

        ZhaoPinInfo info = GetZhaoPinInfo(type);
        int curNum = info.GetCurPeopleCount();
        int totalNum = ZhaoPinInfo.GetZhaopinSaveCount();
        string numstr = LgManager.GetCurAndMax(curNum, totalNum);
        name.text = info.GetName();
        if (0 < info.Time)
        {
            string timeStr = string.Format(LgManager.GetLgById(42), info.Time.ToString());
            lastTime.text = string.Format("( {0} )  ( {1} )", timeStr, numstr);
        }
        else
        {
            lastTime.text = string.Format("( {0} )", numstr);
        }
    }
    

    /// <summary>
    /// The cast assumes every cell holds a PeopleInfo. Ability is rounded to a whole number for
    /// display only.
    /// </summary>
    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        PeopleInfo info = (PeopleInfo)dataInfo;
        Text name = cell.transform.Find("name").GetComponent<Text>();
        Text department = cell.transform.Find("bumen").GetComponent<Text>();
        Text xueli = cell.transform.Find("xueli").GetComponent<Text>();
        Text age = cell.transform.Find("age").GetComponent<Text>();
        Text sex = cell.transform.Find("sex").GetComponent<Text>();
        Text wages = cell.transform.Find("wages").GetComponent<Text>();
        Text nengli = cell.transform.Find("nengli").GetComponent<Text>();
        Text laiyuan = cell.transform.Find("laiyuan").GetComponent<Text>();
        Text time = cell.transform.Find("time").GetComponent<Text>();

        name.text = info.GetName();
        department.text = LgManager.GetDepartmentName(info.DepType);
        xueli.text = LgManager.GetXueLitName(info.XueLi);
        age.text = string.Format("{0}", info.Age);
        sex.text = LgManager.GetSex(info.Sex);
        wages.text = LgManager.GetMoneyStr(info.BaseWages);
        nengli.text = string.Format("{0}", Mathf.Round(info.Ability));
        laiyuan.text = LgManager.GetZhaoPingType(info.ZhaoPinType);
        time.text = string.Format(LgManager.GetLgById(66), info.GetJianLiHaveTime());
    }
    
    /// <summary>
    /// Clicking a row opens the single-candidate popup for that person.
    /// </summary>
    private void OnClickCell(CellDataInfo data)
    {
        ZhaoPingPeopleBox((PeopleInfo) data);
    }

    /// <summary>
    /// SelAllDep already refreshes the list through ToggleAllClick, and the list is refreshed again
    /// after the object is activated.
    /// </summary>
    public void Show()
    {
        SelAllDep();
        gameObject.SetActive(true);
        UpdateList();
        UpdateFuncList();
    }
    /// <summary>
    /// Builds a new list, so callers may remove people from game data while looping over it. It
    /// returns the size of the full unfiltered list, not of the filtered result. Each candidate is
    /// kept only if the toggle whose index, cast to DepType, equals the candidate's DepType is on.
    /// A DepType outside 0 to 5 matches no toggle, so that candidate appears only when "all" is on.
    /// </summary>
    private int GetCurSelPeopleList(out List<CellDataInfo> cellDataList)
    {
        cellDataList = new List<CellDataInfo>();
        List<CellDataInfo> allPeople;
        Game.GameDataManager.GetZhaoPingList(out allPeople);
        bool isAll = allToggle.isOn;
        if (isAll)
        {
            for (int i = 0; i < allPeople.Count; i++)
            {
                cellDataList.Add(allPeople[i]);
            }
        }
        else
        {
            for (int i = 0; i < allPeople.Count; i++)
            {
                PeopleInfo pe = (PeopleInfo)allPeople[i];
                bool isSel = false;
                for (int j = 0; j < depToggle.Length; j++)
                {
                    DepType depType = (DepType)j;
                    if (pe.DepType == depType)
                    {
                        isSel = depToggle[j].isOn;
                        break;
                    }
                }
                if (isSel)
                {
                    cellDataList.Add(pe);
                }
            }
        }
        return allPeople.Count;
    }
    /// <summary>
    /// The empty-list text depends on the unfiltered total, while the bulk buttons depend on the
    /// filtered count. If the filter hides everyone, the list is empty, no message shows and both
    /// buttons are disabled.
    /// </summary>
    private void UpdateList()
    {
        List<CellDataInfo> cellDataList;
        var allPeopleCount = GetCurSelPeopleList(out cellDataList);
        scroViewList.UpdateShow(cellDataList, true);
        if (allPeopleCount == 0)
        {
            noPeopleText.gameObject.SetActive(true);
        }
        else
        {
            noPeopleText.gameObject.SetActive(false);
        }
        UpdateOneBtnState(cellDataList.Count);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void Start()
    {
        

    }
    void Update()
    {
        
        
    }
    
    /// <summary>
    /// Hides every list cell before hiding the panel and switching the game back to the function UI
    /// state.
    /// </summary>
    public void BackClick()
    {
        scroViewList.HideAllCell();
        Hide();
        Game.Instance.SetGameState(GameState.GameState_funcUI);
    }

    public void HelpClick()
    {
        string title = string.Empty;
        string desc = string.Format(LgManager.GetLgById(65), ZhaoPinInfo.GetZhaopinSaveCount(), LgManager.GetZhaoPingType(ZhaoPingType.ZhaoPingType_shehui));
       
        Game.Instance.TipsUI.Show(title, desc);
    }
    
    #region 招聘员工

    /// <summary>
    /// curpeopleInfo is stored before the null check, so passing null also clears the selection.
    /// The headhunter fee uses integer math: BaseWages 1999 with cost 15 gives 29985 / 100 = 299.
    /// </summary>
    public void ZhaoPingPeopleBox(PeopleInfo data)
    {
        PeopleInfo peopleInfo = data;
        curpeopleInfo = data;

        if (peopleInfo == null)
        {
            return;
        }

        PopBoxInfo pop = new PopBoxInfo(string.Empty);
        pop.title = LgManager.GetLgById(36);
        if (peopleInfo.ZhaoPinType == ZhaoPingType.ZhaoPingType_lietou)
        {
            ZhaoPinInfo info = GetZhaoPinInfo(peopleInfo.ZhaoPinType);
            int cost = peopleInfo.BaseWages * info.GetCost() / 100;
            string costStr = LgManager.GetMoneyStr(cost);
            
            pop.isShowMoney = true;
            pop.des = string.Format(LgManager.GetLgById(70), peopleInfo.GetName(), LgManager.GetDepartmentName(peopleInfo.DepType), costStr);
        }
        else
        {
            pop.isShowMoney = false;
            pop.des = string.Format(LgManager.GetLgById(37), peopleInfo.GetName(), LgManager.GetDepartmentName(peopleInfo.DepType));
        }
        // The three buttons are hire, refuse and cancel, which match callback types 0, 1 and any
        // other value.
        pop.btnTitle[0] = LgManager.GetLgById(32);
        pop.btnTitle[1] = LgManager.GetLgById(33);
        pop.btnTitle[2] = LgManager.GetLgById(35);
        pop.isReport = false;
        pop.onClickEvent = ZhaoPingPeopleBoxCallBack;
        Game.Instance.PopBox.Show(pop);
    }

    /// <summary>
    /// Removes the candidate from game data and redraws the list, but it does not refresh the
    /// campaign buttons, so callers do that themselves.
    /// </summary>
    void RemovePeoPleInfo(PeopleInfo info)
    {
        Game.GameDataManager.RemoveZhaoPingPeople(info);
        UpdateList();
    }

    /// <summary>
    /// Type 0 hires and type 1 refuses. Any other value returns 0 and leaves curpeopleInfo set.
    /// </summary>
    private int ZhaoPingPeopleBoxCallBack(int nType)
    {
        if (nType == 0)
        {
            int result = 0;
            //此人超时
            if (curpeopleInfo.IsOutTime())
            {
                PopBoxInfo pop = new PopBoxInfo(string.Empty);
                pop.title = LgManager.GetLgById(68);
                pop.des = LgManager.GetLgById(67);
                pop.btnTitle[0] = LgManager.GetLgById(34);
                pop.btnTitle[1] = string.Empty;
                pop.btnTitle[2] = string.Empty;
                pop.onClickEvent = null;
                Game.Instance.PopBox.Show(pop);
                result = 1;
            }
            else
            {
                // Cost stays 0 for types other than headhunter, so DeductMoney is still called,
                // with zero.
                int cost = 0;
                ZhaoPinInfo info = GetZhaoPinInfo(curpeopleInfo.ZhaoPinType);
                if (curpeopleInfo.ZhaoPinType == ZhaoPingType.ZhaoPingType_lietou)
                {
                    //猎头是要钱的
                    cost = curpeopleInfo.BaseWages * info.GetCost() / 100;
                }
            
                //判断金钱是否足够
                if (Game.GameDataManager.DeductMoney(cost))
                {
                    Game.GameDataManager.ZhaoPinPeople(curpeopleInfo);
                    string desc = string.Format(LgManager.GetLgById(71), curpeopleInfo.GetName());
                    Game.Instance.LogTextUI.Show(desc, LogType.LogType_good);
                
                    string strReport = string.Format(LgManager.GetLgById(178), curpeopleInfo.GetName(), info.GetName());
                    Game.GameDataManager.AddReport(strReport);
                }
                else
                {
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
                    // Returning here skips the removal, so the candidate stays listed and
                    // curpeopleInfo remains set.
                    return 1;
                }

                // The school-recruitment achievement counter only grows after a successful hire.
                if (curpeopleInfo.ZhaoPinType == ZhaoPingType.ZhaoPingType_xuexiao)
                {
                    Game.GameDataManager.ChengJiuM.AddXiaoZhaoYGCount();
                }
            }
            
            
            // Reached both after a hire and after the expired notice, so the candidate leaves the
            // list in both cases.
            RemovePeoPleInfo(curpeopleInfo);
            curpeopleInfo = null;
            UpdateFuncList();
            return result;
        }
        else if (nType == 1)
        {
            // Refusing removes the candidate without any charge, message or report.
            RemovePeoPleInfo(curpeopleInfo);
            curpeopleInfo = null;
            UpdateFuncList();
        }
        return 0;
    }

    #endregion


    #region 招聘功能

    /// <summary>
    /// Set by ZhaoPinFunClick and read by ZhaoPingBoxClick, so it carries the campaign type across
    /// the popup.
    /// </summary>
    private ZhaoPingType curZhaoPinType;

    private Toggle allToggle;
    private Toggle[] depToggle;
    private ScroViewList scroViewList;
    private Button zhaoPinFuncBtn;

    private Button oneZhaoPin;
    private Button oneRefuse;

    /// <summary>
    /// The int from the button is cast straight to ZhaoPingType. School and social campaigns use
    /// one description, and the other type uses a second description that repeats the campaign
    /// name. GetCost is formatted as money for every type here.
    /// </summary>
    public void ZhaoPinFunClick(int type)
    {
        curZhaoPinType = (ZhaoPingType) type;
        ZhaoPinInfo info = GetZhaoPinInfo(curZhaoPinType);
        int time = info.GetContinueTime();
        int cost = info.GetCost();
        
        PopBoxInfo pop = new PopBoxInfo(string.Empty);
        
        if (curZhaoPinType == ZhaoPingType.ZhaoPingType_xuexiao || curZhaoPinType == ZhaoPingType.ZhaoPingType_shehui)
        {
            pop.des = string.Format(LgManager.GetLgById(56), info.GetName(), time, LgManager.GetMoneyStr(cost));
        }
        else
        {
            pop.des = string.Format(LgManager.GetLgById(57), info.GetName(), time, info.GetName(), LgManager.GetMoneyStr(cost));    
        }
        
        pop.title = info.GetName();
        pop.btnTitle[0] = LgManager.GetLgById(34);
        pop.btnTitle[1] = LgManager.GetLgById(35);
        pop.btnTitle[2] = string.Empty;
        pop.isShowMoney = true;
        pop.isReport = false;
        pop.onClickEvent = ZhaoPingBoxClick;
        Game.Instance.PopBox.Show(pop);
    }


    /// <summary>
    /// A headhunter campaign starts free because its GetCost is charged later as a percentage of
    /// each hired candidate's wages. If the deduction fails, 1 is returned and BeginZhaoPin is not
    /// called.
    /// </summary>
    private int ZhaoPingBoxClick(int type)
    {
        if (type == 0)
        {
            //是否有钱
            ZhaoPinInfo info = GetZhaoPinInfo(curZhaoPinType);
            int cost = info.GetCost();
            if (curZhaoPinType == ZhaoPingType.ZhaoPingType_lietou)
            {
                cost = 0;
            }
            if (Game.GameDataManager.DeductMoney(cost))
            {
                string title = string.Format(LgManager.GetLgById(75), info.GetName());

                Game.Instance.LogTextUI.Show(title, LogType.LogType_good);
                Game.GameDataManager.AddReport(title);
                Game.GameDataManager.BeginZhaoPin(curZhaoPinType);
                UpdateFuncList();
            }
            else
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
                return 1;
            }
        }
        return 0;
    }
    #endregion

   
}
