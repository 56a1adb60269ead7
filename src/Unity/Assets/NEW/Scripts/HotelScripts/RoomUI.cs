/*
 * Runs the room list screen. Init hooks OnUpdateCellInfo into the ScroViewList so each visible
 * cell is filled from its RoomInfo, and UpdateList reloads the rooms and the total room count.
 * Clicks on a cell's upgrade, expand, help or unlock button go through FuncBox, which stores the
 * action in curType and the room in curRoomInfo, then opens the shared PopBox or TipsUI. The
 * PopBox callbacks later read that same curType and curRoomInfo to deduct money, start the action
 * and rebuild the list.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//房间界面
public class RoomUI : MonoBehaviour, IUIManager
{
    Text roomNumText;

    /// <summary>
    /// Holds the action chosen in FuncBox: 0 upgrade, 1 expand, 2 help, 3 unlock. BoxClickCallBack
    /// reads it to decide which action to carry out.
    /// </summary>
    int curType;

    RoomInfo curRoomInfo;

    ScroViewList scroViewList;

    public void Init()
    {
        scroViewList = transform.Find("Scroll View").GetComponent<ScroViewList>();
        scroViewList.InitInfo();
        scroViewList.onUpdateDelegate = OnUpdateCellInfo;
        roomNumText = transform.Find("num").GetComponent<Text>();
    }

    /// <summary>
    /// Runs for every cell the list fills, including reused cells, so each listener is removed
    /// before being added again to keep one subscription per button. Language id 46 is used as the
    /// label/value format for each line of the text.
    /// </summary>
    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        RoomInfo info = (RoomInfo)dataInfo;

        Text infoText = cell.transform.Find("text1").GetComponent<Text>();

        string roomDes = LgManager.GetLgById(46);
        string name    = string.Format(roomDes, LgManager.GetLgById(0), info.GetName());

        string countDes = string.Format(roomDes, LgManager.GetLgById(1), info.RoomCount);
        string lvDes    = string.Format(roomDes, LgManager.GetLgById(45), info.Level);
        string priceDes = LgManager.GetLgById(2);
        string price    = LgManager.GetMoneyStr(info.Price);
        priceDes = string.Format(roomDes, priceDes, price);
        string roomInfoDes = string.Format("<size=34><i>{0}</i></size>\n{1}\n{2}\n{3}", name, countDes, lvDes, priceDes);
        infoText.text = roomInfoDes;

        Transform panel = cell.transform.Find("Panel");
        Button    btn1  = panel.transform.Find("btn1").GetComponent<Button>();
        btn1.onClick.RemoveListener(UpgradeClick);
        btn1.onClick.AddListener(UpgradeClick);

        Button btn2 = panel.transform.Find("btn2").GetComponent<Button>();
        btn2.onClick.RemoveListener(ExpendClick);
        btn2.onClick.AddListener(ExpendClick);

        Button helpBtn = cell.transform.Find("help").GetComponent<Button>();
        helpBtn.onClick.RemoveListener(HelpClick);
        helpBtn.onClick.AddListener(HelpClick);

        // When both timers are running, the upgrade wins: expandtime is zeroed first, so the
        // second check fails. Example: upgrade 30 and expand 10 leave upgrade 30 and expand 0, so
        // btn2 gets its idle state and is then disabled below.
        int upgradeTime = info.UpgradeTime;
        int expandtime  = info.ExpandTime;

        //任一按钮处于倒计时， 另外一个按钮禁用
        if (0 < upgradeTime) {
            expandtime = 0;
        }

        if (0 < expandtime) {
            upgradeTime = 0;
        }

        //btn1  对应升级按钮   38      btn2 对应扩充按钮  40
        GlobaleData.UpdateBtnState(btn1, upgradeTime, 38, 39, false);
        GlobaleData.UpdateBtnState(btn2, expandtime, 40, 41, false);

        //任一按钮处于倒计时 另外一个按钮禁用
        if (0 < upgradeTime) {
            btn2.interactable = false;
            GlobaleData.SetBtnTextState(btn2, BtnState.BtnState_d);
        }

        if (0 < expandtime) {
            btn1.interactable = false;
            GlobaleData.SetBtnTextState(btn1, BtnState.BtnState_d);
        }

        // Locked rooms show the noopen overlay, and its button opens the unlock box for this room.
        Transform noOpenNode = cell.transform.Find("noopen").transform;
        noOpenNode.gameObject.SetActive(!info.IsOpen);
        Button unlockBtn = noOpenNode.Find("btn").GetComponent<Button>();
        unlockBtn.onClick.RemoveListener(UnLockClick);
        unlockBtn.onClick.AddListener(UnLockClick);
        Text   unlockBtnText = unlockBtn.transform.Find("Text").GetComponent<Text>();
        string str           = string.Format("{0}{1}", LgManager.GetLgById(204), info.GetName());
        unlockBtnText.text = str;
    }

    public void UpdateRoomNum()
    {
        int roomCount = Game.GameDataManager.GetTotalRoomCount();
        string roomCountDes = LgManager.GetLgById(46);
        string roomDes      = string.Format(roomCountDes, LgManager.GetLgById(202), roomCount);
        roomNumText.text = roomDes;
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        UpdateList();
    }

    private void UpdateList()
    {
        List<CellDataInfo> dataList;
        Game.GameDataManager.GetRoomList(out dataList);
        scroViewList.UpdateShow(dataList, true);
        UpdateRoomNum();
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    public void UpgradeClick()
    {
        FuncBox(0);
    }

    /// <summary>
    /// PopBox callback for the upgrade box (curType 0) and the expand box. nType 0 is the confirm
    /// button; any other button does nothing here and the box closes. Costs are worked out again
    /// here instead of being taken from the text shown. Returning 1 after a failed deduction keeps
    /// the box open, and the list is rebuilt only after a confirm that succeeds.
    /// </summary>
    private int BoxClickCallBack(int nType)
    {
        RoomInfo info = curRoomInfo;

        if (curType == 0) {
            if (nType == 0) {
                int finalCost        = 0;
                int upgradeNeedTimes = 0;
                info.GetUpgradeFinalCost(ref finalCost, ref upgradeNeedTimes);

                if (Game.GameDataManager.DeductMoney(finalCost)) {
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(73), LogType.LogType_good);
                    info.BeginUpgrade();
                }
                else {
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
                    return 1;
                }
            }
        }
        else {
            if (nType == 0) {
                int finalCost = 0;
                int expandTime   = 0;
                // Read from PopBox at confirm time, so it is the last clamped value set with the
                // number buttons.
                int expandNum   = Game.Instance.PopBox.GetCurNum();
                info.GetExpandFinalCost(ref finalCost, ref expandTime, expandNum);

                if (Game.GameDataManager.DeductMoney(finalCost)) {
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(74), LogType.LogType_good);
                    info.BeginExpand(expandNum, expandTime);
                }
                else {
                    Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
                    return 1;
                }
            }
        }

        if (nType == 0 ) { 
            UpdateList();
        }
        
        return 0;
    }

    public void ExpendClick()
    {
        FuncBox(1);
    }

    public void HelpClick()
    {
        FuncBox(2);
    }

    public void UnLockClick()
    {
        FuncBox(3);
    }

    /// <summary>
    /// Finds the clicked cell from the selected UI object. btn1, btn2 and the unlock button sit two
    /// levels below the cell (under Panel or noopen), while the help button sits one level below,
    /// which is why the direct parent is tried next.
    /// </summary>
    private void FuncBox(int type)
    {
        curType = type;
        GameObject selectObj = EventSystem.current.currentSelectedGameObject;
        ScroViewCell cell    = selectObj.transform.parent.parent.GetComponent<ScroViewCell>();
        if (!cell) {
            cell = selectObj.transform.parent.GetComponent<ScroViewCell>();
        }
        RoomInfo roomInfo = (RoomInfo)cell.CellData;
        curRoomInfo = roomInfo;

        if (roomInfo == null) {
            Debug.Log("curRoomInfo == null");
            return;
        }
        PopBoxInfo popBoxInfo = new PopBoxInfo(string.Empty);

        if (curType == 0) {
            int finalCost        = 0;
            int upgradeNeedTimes = 0;
            roomInfo.GetUpgradeFinalCost(ref finalCost, ref upgradeNeedTimes);

            popBoxInfo.title    = LgManager.GetLgById(38);
            popBoxInfo.des      = string.Format(LgManager.GetLgById(43), roomInfo.GetName(), upgradeNeedTimes, LgManager.GetMoneyStr(finalCost));
            popBoxInfo.btnTitle[0] = LgManager.GetLgById(38);
            popBoxInfo.btnTitle[1] = LgManager.GetLgById(35);
            popBoxInfo.btnTitle[2] = string.Empty;
            popBoxInfo.isShowMoney = true;
            popBoxInfo.isReport    = false;
            popBoxInfo.onClickEvent =  BoxClickCallBack;
            Game.Instance.PopBox.Show(popBoxInfo);
        }
        else if (curType == 1) {
            int finalCost  = 0;
            int expendTime = 0;
            // The expand box opens with 5 selected, adjustable from 1 to 100. Each change goes
            // through PopBox.NumClickEvent, which calls ExpendNumClick to rewrite the description
            // for the new amount.
            int expNum     = 5;
            roomInfo.GetExpandFinalCost(ref finalCost, ref expendTime, expNum);

            popBoxInfo.title    = LgManager.GetLgById(40);
            popBoxInfo.des      =GetExpendDes(expNum);
            popBoxInfo.btnTitle[0] = LgManager.GetLgById(40);
            popBoxInfo.btnTitle[1] = LgManager.GetLgById(35);
            popBoxInfo.btnTitle[2] = string.Empty;
            popBoxInfo.isShowMoney = true;
            popBoxInfo.IsShowNumBtn = true;

            popBoxInfo.curNum = expNum;
            popBoxInfo.minNum = 1;
            popBoxInfo.maxNum = 100;
            popBoxInfo.isReport = false;
            popBoxInfo.onClickEvent = BoxClickCallBack;
            popBoxInfo.onNumClickEvent = ExpendNumClick;
            Game.Instance.PopBox.Show(popBoxInfo);
        }
        else if (curType == 2) {
            // Help only opens the tips panel; no PopBox is opened for it.
            string tipRoom = string.Empty;
            string desTitle     = LgManager.GetLgById(46);
            string desTitleName = string.Format(desTitle, LgManager.GetLgById(0), roomInfo.GetName());
            
            tipRoom = string.Format("<size=36><i>{0}</i></size>\n\n{1}\n\n({2})", desTitleName, LgManager.GetRoomDes(roomInfo.RoomType), LgManager.GetLgById(72));
            Game.Instance.TipsUI.Show(string.Empty, tipRoom);
        }
        else if (curType == 3 ) {
            // An empty title makes PopBox use its default title string.
            popBoxInfo.title    = string.Empty;
            int cost = curRoomInfo.GetUnLockCost();
            string money = LgManager.GetMoneyStr(cost);
            popBoxInfo.des = string.Format(LgManager.GetLgById(203), money, curRoomInfo.GetName());
            popBoxInfo.btnTitle[0] = LgManager.GetLgById(34);
            popBoxInfo.btnTitle[1]= LgManager.GetLgById(35);
            popBoxInfo.isShowMoney = true;
            popBoxInfo.isReport = false;
            popBoxInfo.onClickEvent = UnLockPopBoxCLick;
            Game.Instance.PopBox.Show(popBoxInfo);
        }
    }

    /// <summary>
    /// Callback for the unlock box. On confirm with enough money, the room is unlocked, the result
    /// is logged and added to the report, and the list is rebuilt. Without enough money, it shows
    /// the error, turns on the pochan button in the box and returns 1 so the box stays open. Any
    /// other button returns 0 and closes it.
    /// </summary>
    int UnLockPopBoxCLick(int type)
    {
        if (type == 0) {
            int cost = curRoomInfo.GetUnLockCost();
            if (Game.GameDataManager.DeductMoney(cost)) {
                curRoomInfo.UnLockRoom();
                string unlockDesTitle = LgManager.GetLgById(144);
                string unlockDes      = string.Format(unlockDesTitle, curRoomInfo.GetName());
                Game.Instance.LogTextUI.Show(unlockDes, LogType.LogType_good);
                Game.GameDataManager.AddReport(unlockDes);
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
    /// Used by both FuncBox and ExpendNumClick, so the expand text always matches the cost and time
    /// worked out for num rooms of curRoomInfo.
    /// </summary>
    string GetExpendDes(int num)
    {
        int finalCost = 0;
        int expendTime = 0;
        curRoomInfo.GetExpandFinalCost(ref finalCost, ref expendTime, num);

        
        string desStrTitle = LgManager.GetLgById(44);

        string desStr = string.Format(desStrTitle, num, curRoomInfo.Level, curRoomInfo.GetName(), expendTime, LgManager.GetMoneyStr(finalCost));
        return desStr;
    }

    /// <summary>
    /// PopBox does not read the value returned from onNumClickEvent.
    /// </summary>
    int ExpendNumClick(int num)
    {
        Game.Instance.PopBox.UpdateDes(GetExpendDes(num));
        return 0;
    }


    /// <summary>
    /// Hides the pooled cells before leaving, then switches the game state to GameState_funcUI.
    /// </summary>
    public void BackClick()
    {
        scroViewList.HideAllCell();
        Hide();
        Game.Instance.SetGameState(GameState.GameState_funcUI);
    }
}
