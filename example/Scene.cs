/*
 * Builds, in code, the object tree the game expects: a Canvas with one child per UI class, a Game
 * object outside it, list components with cell prefabs, and private serialized fields filled by
 * name through reflection. Each UI child is named after its class, which becomes the first segment
 * of the paths used by Program's commands. All wiring must be done before the final frame, because
 * that frame runs Awake and Start on everything created here.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 场景：搭出Unity场景里本该有的对象（画布、各个界面、Game对象、预制体），
/// 按字段名填好序列化字段，再跑一帧让Awake和Start执行
/// </summary>
public class Scene
{
    public GameObject Canvas { get; private set; }
    public GameObject GameRoot { get; private set; }
    public Game Game { get; private set; }

    public static Scene Build()
    {
        PlayerLoop.Clear();

        Scene scene = new Scene();
        scene.Canvas = new GameObject("Canvas");

        // Creation order is sibling order under the Canvas: later panels sit in front and are
        // printed last by screen, and ReportUI is last of the seventeen.
        MainUI mainUI = AddUI<MainUI>(scene.Canvas);
        FuncUI funcUI = AddUI<FuncUI>(scene.Canvas);
        RoomUI roomUI = AddUI<RoomUI>(scene.Canvas);
        DepartmentUI departmentUI = AddUI<DepartmentUI>(scene.Canvas);
        PopBox popBox = AddUI<PopBox>(scene.Canvas);
        ZhaoPingUI zhaoPingUI = AddUI<ZhaoPingUI>(scene.Canvas);
        TipsUI tipsUI = AddUI<TipsUI>(scene.Canvas);
        LogTextUI logTextUI = AddUI<LogTextUI>(scene.Canvas);
        MonthSettleUI monthSettleUI = AddUI<MonthSettleUI>(scene.Canvas);
        SaveFileUI savefileUI = AddUI<SaveFileUI>(scene.Canvas);
        PeopleListUI peopleListUI = AddUI<PeopleListUI>(scene.Canvas);
        ChengJiuUI chengjiuUI = AddUI<ChengJiuUI>(scene.Canvas);
        SetUI setUI = AddUI<SetUI>(scene.Canvas);
        OtherUI otherUI = AddUI<OtherUI>(scene.Canvas);
        PoChanUI pochanUI = AddUI<PoChanUI>(scene.Canvas);
        InputUI inputUI = AddUI<InputUI>(scene.Canvas);
        ReportUI reportUI = AddUI<ReportUI>(scene.Canvas);

        // Game对象，RequireComponent会挂上GameDataManager和TurnBased
        scene.GameRoot = new GameObject("Game");
        scene.Game = scene.GameRoot.AddComponent<Game>();
        // Each name must match a field of Game exactly, since SetField looks it up by that string.
        SetField(scene.Game, "mainUI", mainUI);
        SetField(scene.Game, "departmentUI", departmentUI);
        SetField(scene.Game, "funcUI", funcUI);
        SetField(scene.Game, "roomUI", roomUI);
        SetField(scene.Game, "popBox", popBox);
        SetField(scene.Game, "zhaoPingUI", zhaoPingUI);
        SetField(scene.Game, "tipsUI", tipsUI);
        SetField(scene.Game, "logTextUI", logTextUI);
        SetField(scene.Game, "monthSettleUI", monthSettleUI);
        SetField(scene.Game, "savefileUI", savefileUI);
        SetField(scene.Game, "peopleListUI", peopleListUI);
        SetField(scene.Game, "chengjiuUI", chengjiuUI);
        SetField(scene.Game, "setUI", setUI);
        SetField(scene.Game, "otherUI", otherUI);
        SetField(scene.Game, "pochanUI", pochanUI);
        SetField(scene.Game, "inputUI", inputUI);
        SetField(scene.Game, "reportUI", reportUI);

        // 功能界面：顶栏在前；招聘人数显示在界面里的招聘入口旁；线图列表的格子带linechat
        funcUI.transform.Find("top");
        Transform funcContent = funcUI.transform.Find("ui").GetComponent<ScrollRect>().content;
        SetField(funcUI, "zhaoPinNumText", funcContent.Find("zhaoping/num").GetComponent<Text>());
        // The prefab returned by AddList gets a LineChat on its linechat child before any cell is
        // cloned from it, so the list's cells carry a chart for screen to print.
        ScroViewCell lineCell = AddList(funcUI.transform, "Scroll View");
        lineCell.transform.Find("linechat").gameObject.AddComponent<LineChat>();

        // 各界面的列表（格子上的按钮由各界面刷新格子时自己挂监听）
        AddList(roomUI.transform, "Scroll View");
        AddList(departmentUI.transform, "Scroll View");
        AddList(departmentUI.transform, "fireUI/fireList");
        AddList(zhaoPingUI.transform, "Scroll View");
        AddList(monthSettleUI.transform, "Scroll View");
        AddList(savefileUI.transform, "Scroll View");
        AddList(peopleListUI.transform, "list");
        AddList(chengjiuUI.transform, "Scroll View");

        // 历史报告：列表可见区域的高度（报告按它决定显示哪几行）
        SetField(reportUI, "desText", reportUI.transform.Find("des").GetComponent<Text>());
        RectTransform reportRect = reportUI.transform.Find("list0").GetComponent<RectTransform>();
        // A fixed height of 1000 gives the report a known visible area to fit its rows into.
        reportRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 1000);
        // The prefab is created outside the Canvas, so screen never prints it.
        Text celltext = new GameObject("celltext").AddComponent<Text>();
        SetField(reportUI, "celltextPrefab", celltext);

        // 其他界面：其他游戏列表，格子上的按钮打开游戏地址
        OtherGameCell gameCell = new GameObject("gamecell").AddComponent<OtherGameCell>();
        gameCell.gameObject.AddComponent<Button>().onClick.AddListener(gameCell.ClickEvent);
        Transform otherContent = otherUI.transform.Find("list0").GetComponent<ScrollRect>().content;
        OtherGame otherGame = otherContent.Find("elm1/games").gameObject.AddComponent<OtherGame>();
        // 星级页：每个星级一行，达到的星级显示“已完成”（场景里是图片）
        int[] starLvls = { 2, 3, 4, 5, 8 };
        for (int i = 0; i < starLvls.Length; i++)
        {
            Transform starNode = otherContent.Find(string.Format("elm0/{0}", starLvls[i]));
            starNode.GetComponent<Text>().text = LgManager.GetHotelLvlStr(starLvls[i]);
            starNode.Find("ok").GetComponent<Text>().text = LgManager.GetLgById(330);
        }
        SetField(otherGame, "cellPrefab", gameCell);

        // Awake、Start
        PlayerLoop.Frame(0.1f);
        return scene;
    }

    private static T AddUI<T>(GameObject canvas) where T : Component
    {
        // Named after the class, e.g. SaveFileUI, so 'call SaveFileUI Show' and paths such as
        // SaveFileUI/title reach it.
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.SetParent(canvas.transform);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// 在界面的节点上挂列表，配一个格子预制体（放在画布外）
    /// </summary>
    private static ScroViewCell AddList(Transform ui, string path)
    {
        // The cell prefab is a bare object outside the Canvas; ScroViewList clones it under its
        // content, and returning the prefab lets the caller add components before the first clone.
        ScroViewList list = ui.Find(path).gameObject.AddComponent<ScroViewList>();
        ScroViewCell cell = new GameObject("cell").AddComponent<ScroViewCell>();
        SetField(list, "cellPrefab", cell);
        return cell;
    }

    /// <summary>
    /// 按字段名填序列化字段，如同Unity读场景
    /// </summary>
    private static void SetField(object target, string fieldName, object value)
    {
        // Looks up public and non-public instance fields on the runtime type. If no field has that
        // name, GetField returns null and SetValue throws, so a wrong name stops Build.
        FieldInfo field = target.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        field.SetValue(target, value);
    }
}
