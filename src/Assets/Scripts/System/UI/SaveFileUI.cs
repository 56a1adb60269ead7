/*
 * Save/load panel listing save slots. Show(SaveType) sets the title and mode, then UpdateList
 * builds one entry per opened slot, read through OpenFileHeader, plus one locked entry while fewer
 * than maxFileCount slots exist. A cell click opens a new slot, saves into the slot, or loads it,
 * depending on the lock state and saveType. Deletion goes through a confirm PopBox whose callback
 * receives only a button index, so the slot waiting for deletion is kept in curDelInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 存档界面 保存和读取
public class SaveFileUI : MonoBehaviour, IUIManager
{
    private const int maxFileCount = 20;

    private Text titleText;
    private ScroViewList scroViewList;
    private SaveType saveType;
    private FileInfo curDelInfo;//待删除的存档

    public void Init()
    {
        titleText = transform.Find("title").GetComponent<Text>();
        scroViewList = transform.Find("Scroll View").GetComponent<ScroViewList>();
        scroViewList.InitInfo();
        scroViewList.onUpdateDelegate = OnUpdateCellInfo;
        scroViewList.onClickDelegate = OnClickCell;
        Hide();
    }

    private string GetFileName(FileInfo info)
    {
        // Slot indices start at 0 but names count from 1, so index 0 is shown as slot 1.
        return string.Format(LgManager.GetLgById(322), info.Index + 1);
    }

    private void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        FileInfo info = (FileInfo)dataInfo;
        Text nameText = cell.transform.Find("title").GetComponent<Text>();
        Text infoText = cell.transform.Find("info").GetComponent<Text>();
        Button deleteBtn = cell.transform.Find("delete").GetComponent<Button>();

        nameText.text = GetFileName(info);

        // There are three states: a locked slot, an opened but empty slot, or a saved game whose
        // header gives the name, level, money, date and play time.
        if (!info.isUnLock)
        {
            infoText.text = LgManager.GetLgById(324);
        }
        else if (info.IsNull)
        {
            infoText.text = LgManager.GetLgById(323);
        }
        else
        {
            string showStr = LgManager.GetLgById(46);
            string lvlStr = string.Format(showStr, LgManager.GetLgById(21), LgManager.GetHotelLvlStr(info.lvl));
            string moneyStr = string.Format(showStr, LgManager.GetLgById(19), LgManager.GetMoneyStr(info.money));
            TimeInfo t = GlobaleData.GetTimeInfo(info.day);
            string dayStr = string.Format(LgManager.GetLgById(7), t.year, t.month, t.day, t.totalDay);
            string timeStr = string.Format(showStr, LgManager.GetLgById(329), info.time);
            infoText.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}", Game.GameDataManager.GetHotleFullName(info.hotleName), lvlStr, moneyStr, dayStr, timeStr);
        }

        // 有存档才能删除
        bool isCanDelete = info.isUnLock && !info.IsNull;
        deleteBtn.gameObject.SetActive(isCanDelete);
        deleteBtn.transform.Find("Text").GetComponent<Text>().text = LgManager.GetLgById(325);
        // The list reuses cells, so old listeners are removed first; otherwise a reused cell would
        // also delete the slot it showed before.
        deleteBtn.onClick.RemoveAllListeners();
        if (isCanDelete)
        {
            deleteBtn.onClick.AddListener(() => {
                DeleteClick(info);
            });
        }
    }

    private void OnClickCell(CellDataInfo dataInfo)
    {
        FileInfo info = (FileInfo)dataInfo;
        // The locked entry is always the last in the list; clicking it opens one more slot and
        // redraws without jumping back to the top.
        if (!info.isUnLock)
        {
            // 开启新的存档位
            Game.GameDataManager.AddFileCount();
            UpdateList(false);
            return;
        }

        // Saving also writes achievements, then redraws so the slot's header shows the new save,
        // and logs a success message.
        if (saveType == SaveType.saveFile)
        {
            Game.GameDataManager.SaveFile(info.Index);
            Game.GameDataManager.SaveChengJiu();
            UpdateList(false);
            string str = string.Format(LgManager.GetLgById(328), GetFileName(info));
            Game.Instance.LogTextUI.Show(str, LogType.LogType_good);
        }
        else
        {
            // Loading an empty slot does nothing; otherwise the cells and the panel are hidden
            // before LoadGame takes over.
            if (info.IsNull)
            {
                return;
            }
            scroViewList.HideAllCell();
            Hide();
            Game.Instance.LoadGame(info.Index);
        }
    }

    private void DeleteClick(FileInfo info)
    {
        curDelInfo = info;
        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.title = LgManager.GetLgById(326);
        boxInfo.des = string.Format(LgManager.GetLgById(327), GetFileName(info));
        boxInfo.btnTitle[0] = LgManager.GetLgById(34);
        boxInfo.btnTitle[1] = LgManager.GetLgById(35);
        boxInfo.isReport = false;
        boxInfo.onClickEvent = DeletePopBoxClick;
        Game.Instance.PopBox.Show(boxInfo);
    }

    private int DeletePopBoxClick(int type)
    {
        // Button 0 confirms the deletion; any other index only closes the box, and the return
        // value is always 0.
        if (type == 0)
        {
            Game.GameDataManager.DeleteFile(curDelInfo.Index);
            UpdateList(false);
        }
        return 0;
    }

    /// <summary>
    /// 刷新存档列表
    /// </summary>
    private void UpdateList(bool isTop)
    {
        // For example, with 3 opened slots the list holds slots 0, 1 and 2 from their headers plus
        // a locked slot 3; at 20 slots no locked entry is added.
        List<CellDataInfo> list = new List<CellDataInfo>();
        int count = Game.GameDataManager.GetFileCount();
        for (int i = 0; i < count; i++)
        {
            FileInfo info = new FileInfo();
            info.Index = i;
            info.isUnLock = true;
            Game.GameDataManager.OpenFileHeader(info);
            list.Add(info);
        }

        if (count < maxFileCount)
        {
            // 未开启的存档位
            FileInfo lockInfo = new FileInfo();
            lockInfo.Index = count;
            lockInfo.isUnLock = false;
            lockInfo.IsNull = true;
            list.Add(lockInfo);
        }
        scroViewList.UpdateShow(list, isTop);
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        // Moving the panel to last sibling draws it in front of the other panels.
        transform.SetAsLastSibling();
    }

    public void Show(SaveType type)
    {
        // The title and the list are filled before the panel becomes active.
        saveType = type;
        if (saveType == SaveType.saveFile)
        {
            titleText.text = LgManager.GetLgById(320);
        }
        else
        {
            titleText.text = LgManager.GetLgById(321);
        }
        UpdateList(true);
        Show();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void BackClick()
    {
        scroViewList.HideAllCell();
        Hide();
    }
}
