/*
 * Vertical list that lays cells from top to bottom in its ScrollRect's content and reuses them by
 * position, so cell i always shows item i of the latest list. InitInfo must run before UpdateShow,
 * since it fetches the ScrollRect. Owners set onUpdateDelegate to fill a cell and onClickDelegate
 * to react to a click, which passes that cell's current data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 列表刷新一个格子
public delegate void ScroViewUpdateDelegate(ScroViewCell cell, CellDataInfo data);
// 点击列表中的格子
public delegate void ScroViewClickDelegate(CellDataInfo data);

/// <summary>
/// 滚动列表：每条数据一个格子，格子重复使用，从上往下排列
/// </summary>
public class ScroViewList : MonoBehaviour
{
    [SerializeField]
    private ScroViewCell cellPrefab;

    public ScroViewUpdateDelegate onUpdateDelegate;
    public ScroViewClickDelegate onClickDelegate;

    /// <summary>
    /// 格子之间的间距
    /// </summary>
    public int SpaceRow { get; set; }

    private ScrollRect scrollRect;
    private List<ScroViewCell> cellList = new List<ScroViewCell>();

    public void InitInfo()
    {
        scrollRect = GetComponent<ScrollRect>();
    }

    public void UpdateShow(List<CellDataInfo> list, bool isTop)
    {
        RectTransform content = scrollRect.content;
        // Each cell is placed at posy, which then drops by the cell's height plus SpaceRow; e.g.
        // three cells 100 high with SpaceRow 10 land at 0, -110 and -220, and the content gets
        // height 330.
        float posy = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            ScroViewCell cell = GetCell(i, content);
            cell.gameObject.SetActive(true);
            cell.CellData = list[i];

            RectTransform rect = cell.GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, posy);
            posy = posy - rect.rect.height - SpaceRow;

            if (onUpdateDelegate != null)
            {
                onUpdateDelegate(cell, list[i]);
            }
        }
        // Cells beyond the new list's length are hidden, not destroyed, so a later longer list
        // reuses them.
        for (int j = list.Count; j < cellList.Count; ++j)
        {
            cellList[j].gameObject.SetActive(false);
        }

        content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, -posy);
        if (isTop)
        {
            scrollRect.normalizedPosition = new Vector2(0, 1);
        }
    }

    private ScroViewCell GetCell(int index, RectTransform content)
    {
        if (index < cellList.Count)
        {
            return cellList[index];
        }
        // New cells are cloned from the prefab into the content, and each cell's click listener is
        // bound once here; the listener passes the cell itself, so a click reports whatever data
        // the cell holds at that moment.
        ScroViewCell cell = Object.Instantiate(cellPrefab);
        cell.transform.SetParent(content);
        cell.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        cell.GetComponent<Button>().onClick.AddListener(delegate { OnClickCell(cell); });
        cellList.Add(cell);
        return cell;
    }

    private void OnClickCell(ScroViewCell cell)
    {
        if (onClickDelegate != null)
        {
            onClickDelegate(cell.CellData);
        }
    }

    public void HideAllCell()
    {
        for (int j = 0; j < cellList.Count; ++j)
        {
            cellList[j].gameObject.SetActive(false);
        }
    }
}
