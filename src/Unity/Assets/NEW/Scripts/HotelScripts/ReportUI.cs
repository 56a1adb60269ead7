/*
 * Shows the game's report log as a scrolling list that reuses a small pool of Text cells instead
 * of making one per entry. Show measures every report with celltextPrefab to fill posyList with
 * each row's top y, and sizes the scroll content to fit. Each scroll change then hides all pooled
 * cells and places only the rows inside the viewport. posyList and the report list are read by the
 * same index, so they match only while no report is added between Show and scrolling.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReportUI : MonoBehaviour, IUIManager
{
    private Text       titleText;
    [SerializeField]
    private Text          desText;
    private ScrollRect scroview;
    private RectTransform _scroviewRect;
    private RectTransform _contentRect;
    private float totalHeight ;
    [SerializeField]
    private Text       celltextPrefab;
    private RectTransform celltextPrefabRect;
    private int spaceY = 25;
    /// <summary>
    /// Holds the top anchoredPosition y of each row; the values are negative and decrease. Row 0 is
    /// at -10, and each later row is lower by the previous row's height plus spaceY.
    /// </summary>
    private List<float> posyList                = new List<float>();
    private List<Text>     cellList                = new List<Text>();

    public void Init()
    {
        titleText             = transform.Find("title").GetComponent<Text>();
        scroview              = transform.Find("list0").GetComponent<ScrollRect>();
        _contentRect          = scroview.content.GetComponent<RectTransform>();
        scroview.onValueChanged.AddListener(OnScrollRectValueChange);
        _scroviewRect = scroview.GetComponent<RectTransform>();
        celltextPrefabRect = celltextPrefab.GetComponent<RectTransform>();

        Hide();
    }

    void OnScrollRectValueChange(Vector2 vect)
    {
        float posY =  _contentRect.anchoredPosition.y;
        UpdateScroView(posY);
    }

    public void Show()
    {
        InintData();
        // A normalized y of 0 is the bottom of the content, so the list opens scrolled to its last
        // rows. The handler is then called directly so the cells are placed for this position.
        scroview.normalizedPosition  = new Vector2(0, 0);
        OnScrollRectValueChange(Vector2.zero);
        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    private void HideAllCell()
    {
        for (int j = 0; j < cellList.Count; ++j) {
            cellList[j].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the first inactive pooled cell and leaves setting its text to the caller. A new cell
    /// is cloned under the content only when every pooled cell is active. Its scale is reset to 1
    /// because reparenting keeps the world scale.
    /// </summary>
    private Text Getcell(string str)
    {
        Text cellInfo = null;

        for (int j = 0; j < cellList.Count; ++j) {
            if (!cellList[j].gameObject.activeSelf) {
                cellInfo = cellList[j];
                return cellInfo;
            }
        }

        cellInfo      = Instantiate(celltextPrefab);
        cellInfo.text = str;
        cellInfo.transform.SetParent(scroview.content.transform);
        cellInfo.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        cellList.Add(cellInfo);
        cellInfo.gameObject.SetActive(true);
        return cellInfo;
    }

    /// <summary>
    /// Uses the prefab itself to measure each report: its text is set and its layout forced so
    /// preferredHeight is current. With heights 40 and 60, row 0 sits at -10 and row 1 at -10-40-25
    /// = -75, leaving posy at -160. The content height is then 160 unless the viewport is taller.
    /// </summary>
    private int InintData()
    {
        List<string> reportList   = Game.GameDataManager.GetReportStr();
        posyList.Clear();
        int reportCount =  reportList.Count;
        Debug.Log("reportList size = " + reportCount);
        totalHeight = 0;
        int nSize = reportList.Count;

        float posy = 0;

        for (int i = 0; i < nSize; ++i) {
            celltextPrefab.text = reportList[i];
            LayoutRebuilder.ForceRebuildLayoutImmediate(celltextPrefabRect);
            float celltextHeight = celltextPrefab.preferredHeight;

            if (0 == i) {
                float outPos = -10;
                posyList.Add(outPos);
                posy = outPos - celltextHeight - spaceY;
            }
            else {
                posyList.Add(posy);
                posy = posy - celltextHeight - spaceY;
            }
        }

        totalHeight = -posy;
        totalHeight = Mathf.Max(totalHeight, _scroviewRect.rect.height);
        _contentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, totalHeight);
        LayoutRebuilder.ForceRebuildLayoutImmediate(_contentRect);
        return reportCount;
    }

    /// <summary>
    /// y is the content's anchoredPosition.y, so -y is the row coordinate at the viewport top and
    /// maxY is the one at its bottom. The first loop finds the first row at or below the top and
    /// steps back one, so a row cut off at the top still gets drawn. Example: y 100 gives minY
    /// -100; with rows at -10, -70 and -130, k is 2 and drawing starts at row 1.
    /// </summary>
    public void UpdateScroView(float y)
    {
        HideAllCell();
        float minY = -y;
        float scroHeight = _scroviewRect.rect.height;
        float maxY = minY - scroHeight;
        List<string> reportList   = Game.GameDataManager.GetReportStr();
        int nSize = reportList.Count;
        int i = 0;
        for (int k = 0; k < nSize; ++k) {
            float curPosY = posyList[k];

            if (minY < curPosY) {
                continue;
            }
            i = k - 1;
            break;
        }

        i = Mathf.Min(i, nSize-1);
        i = Mathf.Max(i, 0);

        float posx = 10;
        for (int j = i; j < nSize; ++j) {
            float posy = posyList[j];

            // Row positions only decrease, so every later row would also fall below the viewport.
            if (posy < maxY) {
                break;
            }
            Text cellInfo = Getcell(reportList[j]);
            cellInfo.text = reportList[j];
            RectTransform cellRect = cellInfo.GetComponent<RectTransform>();
            LayoutRebuilder.ForceRebuildLayoutImmediate(cellRect);
            cellInfo.gameObject.SetActive(true);
            cellRect.anchoredPosition  = new Vector2(posx, posy);
        }
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    public void BackClick()
    {
        Hide();
    }
}
