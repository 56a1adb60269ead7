/*
 * Builds and shows a monthly settlement list. Each Show makes a fresh list of StringInfo rows and
 * hands it to the scroll list. The registered per-cell callback copies a row's three strings into
 * three Text children. Rows come in a fixed order: one row per open department, a divider, the
 * department totals, a divider, one row per open room, a divider, and the room totals. Closed
 * departments and rooms are left out of both the rows and the totals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MonthSettleUI : MonoBehaviour, IUIManager
{
    private ScroViewList scroViewList;
    public void Init()
    {
        scroViewList = transform.Find("Scroll View").GetComponent<ScroViewList>();
        scroViewList.InitInfo();
        scroViewList.onUpdateDelegate = this.OnUpdateCellInfo;
        Hide();
    }
    
    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        // Every row InitDataList adds is a StringInfo, so this cast holds for all cells in this
        // list.
        StringInfo info = (StringInfo)dataInfo;
        Text text1 = cell.transform.Find("text1").GetComponent<Text>();
        Text text2 = cell.transform.Find("text2").GetComponent<Text>();
        Text text3 = cell.transform.Find("text3").GetComponent<Text>();
        text1.text= info.str1;
        text2.text = info.str2;
        text3.text = info.str3;
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        // The list is rebuilt on every Show and not cached, so the figures come from the current
        // department and room data.
        UpdateList();
        transform.SetAsLastSibling();
    }

    private void UpdateList()
    {
        List<CellDataInfo> cellList = new List<CellDataInfo>();
        InitDataList(cellList);
        scroViewList.UpdateShow(cellList, true);
    }

    private void InitDataList(List<CellDataInfo> list)
    {
        // One format string, text id 46, is used for every label/value pair. It is given the
        // localized label as argument 0 and the value as argument 1.
        string showStr =LgManager.GetLgById(46);

        // Running sums over open departments only. They feed the totals row after the first
        // divider.
        int depPay = 0;
        int depIc = 0;
        int depwage = 0;
        List<CellDataInfo> depList;
        Game.GameDataManager.GetDepartmentList(out depList);
        for (int i = 0; i < depList.Count; i++)
        {
            DepInfo dep = (DepInfo)depList[i];
            if (!dep.IsOpen)
            {
                continue;
            }
            int curPay = dep.MonthPay;
            int curIc = dep.MonthIncome;
            int wage = dep.GetMonthTotalWages();
            depPay += curPay;
            depIc += curIc;
            depwage += wage;
            // Each department row shows two label/value lines per column: name and level, monthly
            // pay and income, then wages and head count.
            string title1 = string.Format(showStr, LgManager.GetLgById(3), dep.GetName());
            string title2 = string.Format(showStr, LgManager.GetLgById(45), dep.Level);
            string title3 = string.Format(showStr, LgManager.GetLgById(94), LgManager.GetMoneyStr(curPay));
            string title4 = string.Format(showStr, LgManager.GetLgById(95), LgManager.GetMoneyStr(curIc));
            string title5 = string.Format(showStr, LgManager.GetLgById(6), LgManager.GetMoneyStr(wage));
            string title6 = string.Format(showStr, LgManager.GetLgById(5), dep.PeopleCount());
            StringInfo info = new StringInfo();
            info.str1 = string.Format("{0}\n{1}", title1, title2);
            info.str2 = string.Format("{0}\n{1}", title3, title4);
            info.str3 = string.Format("{0}\n{1}", title5, title6);
            list.Add(info);
        }

        // Two-line divider string reused for every separator row. It always sits in the middle
        // column, with both side columns empty.
        string cutLinestr = "++++++++++\n++++++++++";
        StringInfo info1 = new StringInfo();
        info1.str1 = string.Empty;
        info1.str2 = cutLinestr;
        info1.str3 = string.Empty;
        list.Add(info1);

        string depPayStr = string.Format(showStr, LgManager.GetLgById(96), LgManager.GetMoneyStr(depPay));
        string depIncomeStr = string.Format(showStr, LgManager.GetLgById(97), LgManager.GetMoneyStr(depIc));
        string depWagesStr = string.Format(showStr, LgManager.GetLgById(98), LgManager.GetMoneyStr(depwage));
        StringInfo info2 = new StringInfo();
        // The totals row puts everything in the first column: pay and income on one line and wages
        // on the next, each line prefixed with ###. For example, two open departments paying 100
        // and 200 give a depPay of 300.
        info2.str1 = string.Format("### {0}     {1}\n### {2}", depPayStr, depIncomeStr, depWagesStr);
        info2.str2 = string.Empty;
        info2.str3 = string.Empty;
        list.Add(info2);

        StringInfo info3 = new StringInfo();
        info3.str1 = string.Empty;
        info3.str2 = cutLinestr;
        info3.str3 = string.Empty;
        list.Add(info3);

        int roomPay = 0;
        int roomIc = 0;
        List<CellDataInfo> roomList;
        Game.GameDataManager.GetRoomList(out roomList);
        for (int i = 0; i < roomList.Count; i++)
        {
            RoomInfo room = (RoomInfo)roomList[i];
            if (!room.IsOpen)
            {
                continue;
            }
            int curPay = room.MonthPay;
            int curIc = room.MonthIncome;
            roomPay += curPay;
            roomIc += curIc;
            string title1 = string.Format(showStr, LgManager.GetLgById(0), room.GetName());
            string title2 = string.Format(showStr, LgManager.GetLgById(45), room.Level);
            string title3 = string.Format(showStr, LgManager.GetLgById(94), LgManager.GetMoneyStr(curPay));
            string title4 = string.Format(showStr, LgManager.GetLgById(95), LgManager.GetMoneyStr(curIc));
            string title5 = string.Format(showStr, LgManager.GetLgById(1), room.RoomCount);
            string title6 = string.Format(showStr, LgManager.GetLgById(2), LgManager.GetMoneyStr(room.Price));
            StringInfo info = new StringInfo();
            info.str1 = string.Format("{0}\n{1}", title1, title2);
            info.str2 = string.Format("{0}\n{1}", title3, title4);
            // Room rows put the price before the room count in the third column, the reverse of
            // the order the titles are built in.
            info.str3 = string.Format("{0}\n{1}", title6, title5);
            list.Add(info);
        }

        StringInfo info4 = new StringInfo();
        info4.str1 = string.Empty;
        info4.str2 = cutLinestr;
        info4.str3 = string.Empty;
        list.Add(info4);

        string roomPayStr = string.Format(showStr, LgManager.GetLgById(99), LgManager.GetMoneyStr(roomPay));
        string roomIncomeStr = string.Format(showStr, LgManager.GetLgById(100), LgManager.GetMoneyStr(roomIc));
        StringInfo info5 = new StringInfo();
        // Room totals show pay and income only. No wage sum is kept for rooms.
        info5.str1 = string.Format("### {0}\n### {1}", roomPayStr, roomIncomeStr);
        info5.str2 = string.Empty;
        info5.str3 = string.Empty;
        list.Add(info5);


    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    public void BackClick()
    {
        Hide();
    }

}
