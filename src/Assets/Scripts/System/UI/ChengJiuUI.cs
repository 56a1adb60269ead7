/*
 * Achievement panel: Init binds a cell-filling callback to its scroll list and hides the panel,
 * and each Show rebuilds the list from GameDataManager and scrolls to the top. No click callback
 * is set, so cells react to nothing here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 成就界面
public class ChengJiuUI : MonoBehaviour, IUIManager
{
    private ScroViewList scroViewList;

    public void Init()
    {
        scroViewList = transform.Find("Scroll View").GetComponent<ScroViewList>();
        scroViewList.InitInfo();
        scroViewList.onUpdateDelegate = OnUpdateCellInfo;
        Hide();
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        ChengJiuInfo info = (ChengJiuInfo)dataInfo;
        Text nameText = cell.transform.Find("name").GetComponent<Text>();
        Text desText = cell.transform.Find("des").GetComponent<Text>();
        Text progressText = cell.transform.Find("progress").GetComponent<Text>();
        Text stateText = cell.transform.Find("state").GetComponent<Text>();

        nameText.text = info.GetName();
        desText.text = info.GetDes();
        // GetCurValue 先调用 会设置MaxValue
        int curValue = info.GetCurValue();
        // Progress shows the current and maximum values; the state text is id 330 when the
        // achievement is finished and 331 otherwise.
        progressText.text = LgManager.GetCurAndMax(curValue, info.MaxValue);
        if (info.IsFinish)
        {
            stateText.text = LgManager.GetLgById(330);
        }
        else
        {
            stateText.text = LgManager.GetLgById(331);
        }
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        UpdateList();
    }

    private void UpdateList()
    {
        List<CellDataInfo> list = new List<CellDataInfo>();
        Game.GameDataManager.GetChengJiuList(list);
        scroViewList.UpdateShow(list, true);
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }
}
