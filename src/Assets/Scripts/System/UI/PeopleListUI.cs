/*
 * Scrolling list of people. Show(list, title) copies the PeopleInfo items into a CellDataInfo
 * list, passes it to the scroll list and sets the title, using a localized default when none is
 * given. It shows a placeholder text when the list is empty, then raises the panel. The registered
 * callback OnUpdateCellInfo fills each cell's three text columns with label/value lines.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PeopleListUI : MonoBehaviour, IUIManager
{
    private Text titleText;
    private Text nopeopleText;
    private ScroViewList scroViewList;
    public void Init()
    {
        titleText= transform.Find("title").GetComponent<Text>();
        nopeopleText = transform.Find("nopeople").GetComponent<Text>();

        scroViewList = transform.Find("list").GetComponent<ScroViewList>();
        scroViewList.InitInfo();
        scroViewList.onUpdateDelegate = this.OnUpdateCellInfo;
        Hide();
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        // Every item handed in by Show is a PeopleInfo, so this cast holds.
        PeopleInfo info = (PeopleInfo)dataInfo;
        Text text1 = cell.transform.Find("text1").GetComponent<Text>();
        Text text2 = cell.transform.Find("text2").GetComponent<Text>();
        Text text3 = cell.transform.Find("text3").GetComponent<Text>();

        string showStr = LgManager.GetLgById(46);

        string title1 = string.Format(showStr, LgManager.GetLgById(61), info.GetName());
        string title2 = string.Format(showStr, LgManager.GetLgById(62), LgManager.GetDepartmentName(info.DepType));
        // Ability is rounded for display. Mathf.Round sends halves to the even number, so 7.5
        // becomes 8 and 6.5 becomes 6.
        string title3 = string.Format(showStr, LgManager.GetLgById(78), (int)Mathf.Round(info.Ability));
        string title4 = string.Format(showStr, LgManager.GetLgById(79), info.GetWages());
        string title5 = string.Format(showStr, LgManager.GetLgById(80), LgManager.GetXueLitName(info.XueLi));
        string title6 = string.Format(showStr, LgManager.GetLgById(81), info.Age);
        string title7 = string.Format(showStr, LgManager.GetLgById(82), LgManager.GetSex(info.Sex));

        string title8 = string.Format(showStr, LgManager.GetLgById(84), info.GetEntryYearStr());
        string title9 = string.Format(showStr, LgManager.GetLgById(190), info.GetBirthStr());

        // Columns: name, department, ability and wages; then education, age and sex; then entry
        // year and birth.
        string str1 = string.Format("{0}\n{1}\n{2}\n{3}",title1,title2,title3,title4);
        text1.text = str1;
        string str2 = string.Format("{0}\n{1}\n{2}",title5,title6,title7);
        text2.text = str2;
        string str3 = string.Format("{0}\n{1}",title8,title9);
        text3.text = str3;
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }
    public void Show(List<PeopleInfo> cellList,string title="")
    {
        if (title==string.Empty)
        {
            titleText.text = LgManager.GetLgById(121); 
        }
        else
        {
            titleText.text = title; 
        }
        List<CellDataInfo> list = new List<CellDataInfo>();
        // Copied one item at a time, because a List<PeopleInfo> cannot be passed where a
        // List<CellDataInfo> is expected; generic lists in C# are not covariant.
        for (int i = 0; i < cellList.Count; i++)
        {
            list.Add(cellList[i]);
        }
        scroViewList.UpdateShow(list, true);
        nopeopleText.gameObject.SetActive(list.Count == 0);
        Show();
    } 
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    public void BackClick()
    {
        // Back hides all list cells as well as the panel, which Hide alone does not do.
        scroViewList.HideAllCell();
        Hide();
    }
}
