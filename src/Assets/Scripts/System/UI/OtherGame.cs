/*
 * Fills a container with one promotional cell per GameType value, each cloned from a prefab.
 * InitInfo builds the cells once: later calls return early while cellList holds cells, so
 * reopening the page adds no duplicates. BuilderGameCell gives each cell its display name, icon
 * file name and three store URLs. The cell is then parented under this object, has its scale
 * reset, and draws itself with UpdateInfo.
 */
using UnityEngine;

public class OtherGame : MonoBehaviour
{
    /// <summary>
    /// Prefab assigned in the Inspector. Each AddCell clones it.
    /// </summary>
    [SerializeField]
    private OtherGameCell cellPrefab;

    /// <summary>
    /// Every cell created so far. Its count is the only check against building the list twice.
    /// </summary>
    private System.Collections.Generic.List<OtherGameCell> cellList = new System.Collections.Generic.List<OtherGameCell>();

    public void InitInfo()
    {
        if (0 < cellList.Count)
        {
            return;
        }
        GameType type = GameType.GameType_kjxxl;
        // Walks the enum from GameType_kjxxl up to, but not including, GameType_count, one step at
        // a time with ++type. A value in that range that BuilderGameCell has no case for still
        // gets a cell, holding whatever field values the prefab had.
        for (GameType i = GameType.GameType_count; type < i; ++type)
        {
            AddCell(type);
        }
        
    }

    void AddCell(GameType type)
    {
        OtherGameCell cell = Object.Instantiate(cellPrefab);
        this.BuilderGameCell(type,cell);
        // SetParent keeps the world transform by default, so the local scale can change to make up
        // for the parent's scale. It is forced back to 1 on the next line.
        cell.transform.SetParent(transform);
        cell.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        // Must run after BuilderGameCell, because UpdateInfo reads gamename and iconfile to set
        // the label and load the sprite.
        cell.UpdateInfo();
        cellList.Add(cell);

    }

    /// <summary>
    /// Writes the metadata for one GameType into the cell. The default case leaves the cell
    /// untouched.
    /// </summary>
    public void BuilderGameCell(GameType type, OtherGameCell cell)
    {
        // Each case sets the same five fields: a name, an icon file name found under the othergame
        // resources folder, and one store page URL per platform. OtherGameCell.ClickEvent picks
        // the URL to open when the cell is clicked.
        switch (type)
        {
            case GameType.GameType_kjxxl:
                cell.gamename = "空间想象力";
                cell.iconfile = "icon";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_1";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_1.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_1";
                break;
            case GameType.GameType_kjxxl2:
                cell.gamename = "空间想象力2";
                cell.iconfile = "icon";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_2";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_2.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_2";
                break;
            case GameType.GameType_yibixiao:
                cell.gamename = "一笔消";
                cell.iconfile = "icon-9";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_3";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_3.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_3";
                break;
            case GameType.GameType_litijihe6:
                cell.gamename = "立体几何6";
                cell.iconfile = "icon-8";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_4";
                cell.url_haoyou = "https://m.3839.com/a/HAOYOU_APP_ID_4.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_4";
                break;
            case GameType.GameType_lifangqishi:
                cell.gamename = "立方骑士";
                cell.iconfile = "icon-7";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_5";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_5.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_5";
                break;
            case GameType.GameType_heibaidiedai:
                cell.gamename = "黑白迭代";
                cell.iconfile = "icon-6";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_6";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_6.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_6";
                break;
            case GameType.GameType_liusemipan:
                cell.gamename = "六色谜盘";
                cell.iconfile = "icon-5";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_7";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_7.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_7";
                break;
            case GameType.GameType_renshengzhilu:
                cell.gamename = "人生之路";
                cell.iconfile = "icon-4";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_8";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_8.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_8";
                break;
            case GameType.GameType_fanhkuaiguiwei:
                cell.gamename = "方块归位";
                cell.iconfile = "icon-10";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_6";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_9.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_9";
                break;
            case GameType.GameType_zhixingyingjkiu:
                cell.gamename = "智行营救";
                cell.iconfile = "icon-3";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_10";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_10.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_10";
                break;
            case GameType.GameType_shuzimiti:
                cell.gamename = "数字谜题";
                cell.iconfile = "icon-2";
                cell.url_tap = "https://www.taptap.com/app/TAP_APP_ID_11";
                cell.url_haoyou = "https://www.3839.com/a/HAOYOU_APP_ID_11.htm";
                cell.url_ios = "https://apps.apple.com/cn/app/idIOS_APP_ID_11";
                break;
                
            default:
                break;
        }
    }
}
