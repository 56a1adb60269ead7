/*
 * Shows the department list, where each cell lists a department's name, level, staff count,
 * tiredness and total salary, with buttons to upgrade, recruit, fire, view staff, get help and
 * unlock. Every cell button goes through FuncClick. It finds the clicked cell from the currently
 * selected UI object, stores its department in curdepInfo and an action code in curType, and then
 * opens a pop box, a tip or another screen. The pop box callbacks read those fields later, so they
 * act on whatever department was clicked last. Firing uses a second list inside fireUI, whose rows
 * set curpeopleInfo before FireBoxClick removes that person. Init must run before Show or any
 * refresh, because it caches the lists and the count label.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// 部门界面
public class DepartmentUI : MonoBehaviour, IUIManager
{
    /// <summary>
    /// Total staff count across all departments, written by UpdatePeoNum.
    /// </summary>
    private Text peoNumText;
    /// <summary>
    /// Action code last chosen in FuncClick: 0 upgrade, 1 recruit, 2 fire list, 3 help, 4 staff
    /// list, 5 unlock. UpgradeBoxCallBack acts only while it is still 0.
    /// </summary>
    private int curType;
    /// <summary>
    /// Department of the last clicked cell. UpdateFireList and the pop box callbacks all act on it,
    /// so it must be set by FuncClick before they run.
    /// </summary>
    private DepInfo curdepInfo;
    /// <summary>
    /// Person chosen in the fire list. FireBoxClick removes this person from curdepInfo.
    /// </summary>
    private PeopleInfo curpeopleInfo;

    private ScroViewList scroViewList;

    private Transform fireUI;//解雇界面
    private ScroViewList fireScroViewList;//解雇界面列表
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        scroViewList = transform.Find("Scroll View").GetComponent<ScroViewList>();
        // Fills each visible cell from its DepInfo whenever the list redraws.
        scroViewList.onUpdateDelegate = OnUpdateCellInfo;
        scroViewList.InitInfo();

        fireUI = transform.Find("fireUI");

        fireScroViewList = fireUI.Find("fireList").GetComponent<ScroViewList>();
        fireScroViewList.InitInfo();
        fireScroViewList.onUpdateDelegate = OnUpdateFireCellInfo;

        peoNumText = transform.Find("num").GetComponent<Text>();
    }

    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        // The cast holds because UpdateList feeds this list only the department list. Any other
        // item type would throw here.
        DepInfo info = (DepInfo)dataInfo;
        Text text1 = cell.transform.Find("text1").GetComponent<Text>();
        
        // Text 46 is a two-argument pattern that every label/value line below reuses, with the
        // label text first and the value second.
        string labStr = LgManager.GetLgById(46);
        string str1 = string.Format(labStr, LgManager.GetLgById(3), info.GetName());
        string str2 = string.Format(labStr, LgManager.GetLgById(45), info.Level);
        string str3 = string.Format(labStr, LgManager.GetLgById(5), info.PeopleCount());
        string str4 = string.Format(labStr, LgManager.GetLgById(4), info.GetTiredStr());
        string str5 = string.Format(labStr, LgManager.GetLgById(6), info.GetTotalSalaryStr());
        string text1Str = string.Format("{0}\n{1}\n{2}\n{3}\n{4}", str1, str2, str3, str4, str5);
        text1.text = text1Str;


        Button help = cell.transform.Find("help").GetComponent<Button>();
        // Cells are reused on every refresh, so the listener is removed before it is added.
        // Without the removal, each redraw would stack another call and one click would fire the
        // action several times.
        help.onClick.RemoveListener(HelpClick);
        help.onClick.AddListener(HelpClick);


        Transform panel = cell.transform.Find("Panel").transform;

        int upTime = info.UpgradeTime;

        Button btn0 = panel.transform.Find("btn1").GetComponent<Button>();
        btn0.onClick.RemoveListener(UpgradeClick);
        btn0.onClick.AddListener(UpgradeClick);
        // The upgrade button's state comes from UpgradeTime. When the department has no staff,
        // this call is overridden below by a later call with the extra true argument.
        GlobaleData.UpdateBtnState(btn0, upTime, 49, 50);

        Button btn1 = panel.transform.Find("btn2").GetComponent<Button>();
        btn1.onClick.RemoveListener(ZhaoPingClick);
        btn1.onClick.AddListener(ZhaoPingClick);
        GlobaleData.UpdateBtnState(btn1, 0 , 32,0);

        Button btn2 = panel.transform.Find("btn3").GetComponent<Button>();
        btn2.onClick.RemoveListener(ShowFireListClick);
        btn2.onClick.AddListener(ShowFireListClick);

        Button btn3 = panel.transform.Find("btn4").GetComponent<Button>();
        btn3.onClick.RemoveListener(YuanGongClick);
        btn3.onClick.AddListener(YuanGongClick);


        // An empty department gets a second upgrade-button call and passes 1 instead of 0 for the
        // fire button. Because these calls come after the earlier setup, they decide the final
        // state.
        if (info.PeopleCount() == 0)
        {
            GlobaleData.UpdateBtnState(btn0, upTime, 49, 49,true);
            GlobaleData.UpdateBtnState(btn2, 1, 51,51);
        }
        else
        {
            GlobaleData.UpdateBtnState(btn2, 0, 51,51);
        }


        Transform noOpenTransform = cell.transform.Find("noopen").transform;
        // The "noopen" overlay covers the whole cell while the department is locked.
        noOpenTransform.gameObject.SetActive(!info.IsOpen);
        Button unlockBtn = noOpenTransform.Find("btn").GetComponent<Button>();
        unlockBtn.onClick.RemoveListener(UnLockClick);
        unlockBtn.onClick.AddListener(UnLockClick);

        Text text = unlockBtn.transform.Find("Text").GetComponent<Text>();
        text.text = string.Format("{0}{1}", LgManager.GetLgById(204), info.GetName());

        // For a locked department, the overlay shows either the hotel-level requirement text or
        // the unlock button, never both. For example, with hotel level 2 and unlock level 3 the
        // text shows and the button hides; with hotel level 3 the button shows.
        if (info.IsOpen == false)
        {
            int hotelLvl = Game.GameDataManager.HotelLvl;
            int unlockLvl = info.GetUnLockLvl();

            Text unlockDesText = noOpenTransform.Find("unlock").GetComponent<Text>();

            if (hotelLvl < unlockLvl)
            {
                unlockDesText.gameObject.SetActive(true);
                unlockBtn.gameObject.SetActive(false);

                string str = string.Format(LgManager.GetLgById(209), LgManager.GetHotelLvlStr(unlockLvl), info.GetName());
                unlockDesText.text = str;
            }
            else 
            {
                unlockDesText.gameObject.SetActive(false);
                unlockBtn.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Help sits directly under the cell rather than under Panel, and FuncClick's parent lookup has
    /// a fallback for exactly this case.
    /// </summary>
    public void HelpClick()
    {
        FuncClick(3);
    }

    void OnUpdateFireCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        // The items here come from UpdateFireList, which passes curdepInfo's people list.
        PeopleInfo info = (PeopleInfo)dataInfo;
        Text text1 = cell.transform.Find("text1").GetComponent<Text>();
        Text text2 = cell.transform.Find("text2").GetComponent<Text>();
        Text text3 = cell.transform.Find("text3").GetComponent<Text>();

        string labStr = LgManager.GetLgById(46);
        //名字 部门 能力   工资  学力  年龄  性别  收费  入职时间
        string str0_0 = string.Format(labStr, LgManager.GetLgById(61), info.GetName());
        string str0_1 = string.Format(labStr, LgManager.GetLgById(62), LgManager.GetDepartmentName(info.DepType));
        string str0_2 = string.Format(labStr, LgManager.GetLgById(78), (int)Mathf.Round(info.Ability));
        string str0_3 = string.Format(labStr, LgManager.GetLgById(79), info.GetWages());
        string topStr = string.Format("{0}\n{1}\n{2}\n{3}", str0_0, str0_1, str0_2, str0_3);
        text1.text = topStr;

        //学历、年龄性别   补偿
        string str1_0 = string.Format(labStr, LgManager.GetLgById(80), LgManager.GetXueLitName(info.XueLi));
        string str1_1 = string.Format(labStr, LgManager.GetLgById(81), info.Age);
        string str1_2 = string.Format(labStr, LgManager.GetLgById(82), LgManager.GetSex(info.Sex));

        int month = 0;
        // FireWages returns the total severance and sets the month count through ref. The line
        // below lays this out as "total = wage * months".
        int fireWages = info.FireWages(ref month);

        string str = LgManager.GetMoneyStr(fireWages);
        string str2 = LgManager.GetMoneyStr(info.GetWages());
        string str3 = string.Format("{0} = {1} * {2} ", str, str2, month);// 总计 = 工资 * 月;
        string str1_3 = string.Format(labStr, LgManager.GetLgById(83), str3);

        string centerStr = string.Format("{0}\n{1}\n{2}\n{3}", str1_0, str1_1, str1_2, str1_3);
        text2.text = centerStr;

        string entryStr = string.Format(labStr, LgManager.GetLgById(84), info.GetEntryYearStr());
        string bottomStr = string.Format("{0}", entryStr);
        text3.text = bottomStr;

        Button fireBtn = cell.transform.Find("fireBtn").GetComponent<Button>();
        fireBtn.onClick.RemoveListener(FireListFireEvent);
        fireBtn.onClick.AddListener(FireListFireEvent);
    }

    void FireListFireEvent()
    {
        // The selected object is the clicked fireBtn, and its direct parent must be the row's
        // ScroViewCell.
        GameObject cur = EventSystem.current.currentSelectedGameObject;
        ScroViewCell cell = cur.transform.parent.GetComponent<ScroViewCell>();
        PeopleInfo info = (PeopleInfo)cell.CellData;
        curpeopleInfo = info;

        int month = 0;
        int fireWages = info.FireWages(ref month);
        string str = LgManager.GetMoneyStr(fireWages);
        string str2 = LgManager.GetMoneyStr(info.GetWages());
        string str3 = string.Format("{0} = {1} * {2} ", str, str2, month);// 总计 = 工资 * 月;

        // The box has three buttons, mapped in FireBoxClick as 0 = pay severance, 1 = fire without
        // paying, 2 = no action.
        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.title = LgManager.GetLgById(51);
        boxInfo.des = string.Format(LgManager.GetLgById(58), info.GetName(), str3);
        boxInfo.btnTitle[0] = LgManager.GetLgById(59);
        boxInfo.btnTitle[1] = LgManager.GetLgById(60);
        boxInfo.btnTitle[2] = LgManager.GetLgById(35);
        boxInfo.isShowMoney = true;
        boxInfo.onClickEvent = FireBoxClick;
        Game.Instance.PopBox.Show(boxInfo);
    }

    /// <summary>
    /// Type 0 fires the person only if DeductMoney succeeds, and otherwise logs an error and
    /// returns 1. Type 1 always fires, costs reputation and adds a report entry. Any other type
    /// only returns 0. Both firing paths refresh the fire list from curdepInfo.
    /// </summary>
    int FireBoxClick(int type)
    {
        if (type == 0)
        {
            // 自动扣减
            int month = 0;
            int fireWages = curpeopleInfo.FireWages(ref month);

            if (Game.GameDataManager.DeductMoney(fireWages))
            {
                Game.Instance.LogTextUI.Show(string.Format(LgManager.GetLgById(76), curpeopleInfo.GetName()), LogType.LogType_good);
                curdepInfo.DelPeople(curpeopleInfo);
                UpdateFireList();

                return 0;
            }

            Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);

            return 1;
        }
        else if (type == 1)
        {
            // Firing without severance always costs exactly 1 reputation.
            int delShengWang = 1;

            string str1 = string.Format(LgManager.GetLgById(77), curpeopleInfo.GetName(), delShengWang);
            Game.Instance.LogTextUI.Show(str1, LogType.LogType_good);
            curdepInfo.DelPeople(curpeopleInfo);
            Game.GameDataManager.AddShengWang(-delShengWang);
            Game.GameDataManager.AddReport(str1);
            UpdateFireList();

        }

        return 0;

    }

    void UpgradeClick()
    {
        FuncClick(0);
    }
    void ZhaoPingClick()
    {
        FuncClick(1);
    }

    void ShowFireListClick()
    {
        FuncClick(2);
    }

    void YuanGongClick()
    {
        FuncClick(4);
    }

    public void UnLockClick()
    {
        FuncClick(5);
    }

    /// <summary>
    /// Buttons inside Panel sit two levels below the cell (btn → Panel → cell), and so does the
    /// unlock button (btn → noopen → cell). The help button sits one level below, so for it the
    /// grandparent has no ScroViewCell and the direct parent is used instead. curType is stored
    /// even when the method returns early because of null data.
    /// </summary>
    void FuncClick(int type)
    {
        curType = type;

        GameObject cur = EventSystem.current.currentSelectedGameObject;
        ScroViewCell cell = cur.transform.parent.parent.GetComponent<ScroViewCell>();
        if (cell == null)
        {
            cell = cur.transform.parent.GetComponent<ScroViewCell>();
        }

        DepInfo info = (DepInfo)cell.CellData;
        curdepInfo = info;
        if (info == null)
        {
            return;
        }
        if (curType == 0)
        {
            int day = 0;
            int cost = 0;
            // UpgradeCost fills both cost and day through ref. The confirm callback calls it again
            // instead of reusing these values.
            info.UpgradeCost(ref cost, ref day);
            
            PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
            boxInfo.title = LgManager.GetLgById(49);
            boxInfo.des = string.Format(LgManager.GetLgById(52),info.GetName(),day, LgManager.GetMoneyStr(cost));//升级将花费xx天和xx金钱
            boxInfo.btnTitle[0] = LgManager.GetLgById(49);
            boxInfo.btnTitle[1] = LgManager.GetLgById(35);
            boxInfo.btnTitle[2] = string.Empty;
            boxInfo.isShowMoney = true;
            boxInfo.onClickEvent = UpgradeBoxCallBack;
            Game.Instance.PopBox.Show(boxInfo);
        }
        else if (curType == 1)
        {
            Game.Instance.ZhaoPingUI.Show();
        }
        else if (curType == 2)
        {
            ShowFireList();
        }
        else if (curType == 3)
        {
            string title = info.GetName();
            string str = string.Format("{0}\n\n{1}", LgManager.GetDepartmentDes(info.DepType), LgManager.GetLgById(85));
            Game.Instance.TipsUI.Show(title, str);
        }
        else if (curType == 4)
        {
            // PeopleListUI takes PeopleInfo, so each CellDataInfo is cast one by one. A
            // non-PeopleInfo item would throw.
            List<CellDataInfo> peopleList;

            info.GetPeopleList(out peopleList);

            List<PeopleInfo> outlist = new List<PeopleInfo>();

            foreach (var item in peopleList)
            {
                outlist.Add( (PeopleInfo)item);
            }

            var title = string.Format("{0}{1}", info.GetName(), LgManager.GetLgById(149));

            Game.Instance.PeopleListUI.Show(outlist, title);

        }
        else if (curType == 5)
        {
            PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
            boxInfo.title = string.Empty;
            int cost = info.GetUnLockCost();
            string str = LgManager.GetMoneyStr(cost);
            boxInfo.des = string.Format(LgManager.GetLgById(155), str, info.GetName());
            boxInfo.btnTitle[0] = LgManager.GetLgById(34);
            boxInfo.btnTitle[1] = LgManager.GetLgById(35);
            boxInfo.isShowMoney = true;
            boxInfo.isReport = false;
            boxInfo.onClickEvent = UnLockPopBoxCLick;
            Game.Instance.PopBox.Show(boxInfo);

        }
    }

    /// <summary>
    /// On confirm, the department opens only if DeductMoney succeeds. On failure, the method shows
    /// an error, calls ShowPoChan and returns 1. Any other button returns 0 with no change.
    /// </summary>
    int UnLockPopBoxCLick(int type)
    {
        if (type == 0)
        {
            int cost = curdepInfo.GetUnLockCost();
            if (Game.GameDataManager.DeductMoney(cost))
            {
                // The department is opened only after the money is taken, and UpdateList then
                // redraws the cell without its overlay.
                curdepInfo.IsOpen = true;
                string str = string.Format(LgManager.GetLgById(144), curdepInfo.GetName());
                Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
                Game.GameDataManager.AddReport(str);
                UpdateList();
                return 0;
            }
            Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
            Game.Instance.PopBox.ShowPoChan();
            return 1;
        }

        return 0;
    }



    /// <summary>
    /// The upgrade starts only when the confirm button (0) is pressed while curType is still the
    /// upgrade code, and only after the cost is deducted.
    /// </summary>
    int UpgradeBoxCallBack(int nType)
    {
        DepInfo info = curdepInfo;

        if (curType == 0 && nType == 0)
        {
            int day = 0;
            int cost = 0;
            info.UpgradeCost(ref cost, ref day);
            //扣钱
            if (Game.GameDataManager.DeductMoney(cost))
            {
                info.BeginUpgrade();
                UpdateList();
            }
            else
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
                return 1;
            }

        }
        return 0;
    }

    /// <summary>
    /// Reloads every department, hides the fire panel and refreshes the total staff count, so
    /// changes from hiring, firing or unlocking show up.
    /// </summary>
    void UpdateList()
    {
        List<CellDataInfo> depInfos;
        Game.GameDataManager.GetDepartmentList(out depInfos);
        SetIsShowFireList(false);
        scroViewList.UpdateShow(depInfos, true);
        UpdatePeoNum();
    }

    public void UpdatePeoNum()
    {
        int peopleNum = Game.GameDataManager.GetTotalPeoPleCount();
        string labStr = LgManager.GetLgById(46);
        string str = string.Format(labStr, LgManager.GetLgById(217), peopleNum);
        peoNumText.text = str;
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        UpdateList();
    }
    //关闭解雇界面
    public void CloseFireList()
    {
        // Reloading here makes the departments' staff counts reflect anyone fired while the fire
        // list was open.
        UpdateList();
        SetIsShowFireList(false);
    }

    void ShowFireList()
    {
        SetIsShowFireList(true);
        UpdateFireList();
    }

    void SetIsShowFireList(bool b)
    {
        fireUI.gameObject.SetActive(b);
    }

    // 刷新解雇界面
    void UpdateFireList()
    {
        // Uses the department stored by FuncClick when the fire list was opened. The method is
        // called again after each firing so the removed person disappears.
        DepInfo info = curdepInfo;

        List<CellDataInfo> depInfos;
        info.GetPeopleList(out depInfos);
        fireScroViewList.UpdateShow(depInfos, true);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    void Start()
    {

    }

    void Update()
    {

    }
    //=============================================
    // 点击返回
    //=============================================
    public void BackClick()
    {
        // Hides the list cells before leaving, then hands control back to the main function screen
        // through the game state.
        scroViewList.HideAllCell();
        Hide();
        Game.Instance.SetGameState(GameState.GameState_funcUI);
    }
}
