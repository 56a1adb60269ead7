/*
 * Central MonoBehaviour that wires the game together. RequireComponent makes Unity add
 * GameDataManager and TurnBased, so Awake can fetch them, store itself in the static Instance, set
 * up the data, and then initialize every UI panel. Start shows the main menu. Events reach panels,
 * data and the turn clock through these static accessors, and SetGameState switches the visible
 * panels and pauses the clock on management screens. BeginGame and LoadGame prepare the data,
 * reset the clock while paused, and then enter the function screen.
 */
using System;
using UnityEngine;
using DG.Tweening;

// Game脚本需要同时挂接GameDataManager和TurnBased脚本
[RequireComponent(typeof(GameDataManager))]
[RequireComponent(typeof(TurnBased))]
public class Game : MonoBehaviour 
{
    /// <summary>
    /// The panels below are assigned in the Inspector, and Awake calls Init on each of them.
    /// </summary>
    [SerializeField]
    // UI对象
    private MainUI mainUI;
    [SerializeField]
    private DepartmentUI departmentUI;
    [SerializeField]
    private FuncUI funcUI;
    [SerializeField]
    private RoomUI roomUI;
    [SerializeField]
    private PopBox popBox;
    [SerializeField]
    private ZhaoPingUI zhaoPingUI;
    [SerializeField]
    private TipsUI tipsUI;
    [SerializeField]
    private LogTextUI logTextUI;
    [SerializeField]
    private MonthSettleUI monthSettleUI;
    [SerializeField]
    private SaveFileUI savefileUI;
    [SerializeField]
    private PeopleListUI peopleListUI;
    [SerializeField]
    private ChengJiuUI chengjiuUI;
    [SerializeField]
    private SetUI setUI;
    [SerializeField]
    private OtherUI otherUI;
    [SerializeField]
    private PoChanUI pochanUI;
    [SerializeField]
    private InputUI inputUI;
    [SerializeField]
    private ReportUI reportUI;
    /// <summary>
    /// Set in Awake, so it is null until this object's Awake has run.
    /// </summary>
    public static Game Instance;
    public static GameDataManager GameDataManager { get; private set; }
    public static TurnBased TurnBased { get; private set; }
    /// <summary>
    /// Written only by SetGameState and read through GetGameState.
    /// </summary>
    private GameState gameState;

    public GameState GetGameState()
    {
        return gameState;
    }

    /// <summary>
    /// Set once in Awake to Platform_haouyou; the setter is private.
    /// </summary>
    public MyPlatformType PlatformType { get; private set; }

    // 初始化数据和UI
    private void Awake()
    {
        // Builds a string of ten random floats joined by dashes and writes it to the log before
        // any other setup.
        string randomStr = string.Empty;
        for (int i = 0; i < 10; i++)
        {
            randomStr = String.Format("{0}-{1}", randomStr, UnityEngine.Random.Range(0f,1f));
        }
        Debug.Log(randomStr);
        // 默认平台类型
        PlatformType = MyPlatformType.Platform_haouyou;

        // Instance is set before any Init call, so Init code that reads Game.Instance sees this
        // object.
        Instance = this;
        GameDataManager = GetComponent<GameDataManager>();
        // Data and achievements are set up before TurnBased and before the panels.
        GameDataManager.InitInfo();
        GameDataManager.ChengJiuM.InitInfo();
        GameDataManager.OpenGameBaseInfo();
        TurnBased = GetComponent<TurnBased>();
        TurnBased.InitInfo();
        MainUI.Init();
        DepartmentUI.Init();
        FuncUI.Init();
        RoomUI.Init();
        PopBox.Init();
        ZhaoPingUI.Init();
        tipsUI.Init();
        LogTextUI.Init();
        MonthSettleUI.Init();
        SaveFileUI.Init();
        PeopleListUI.Init();
        ChengJiuUI.Init();
        SetUI.Init();
        OtherUI.Init();
        PoChanUI.Init();
        InputUI.Init();
        ReportUI.Init();
       
    }


    public void SetGameState(GameState state)
    {
        gameState = state;
        // Each state shows one panel and hides some others. The room, department, achievement and
        // settings states also set IsPause, while the main and function states leave the pause
        // flag unchanged.
        switch (state)
        {
            // Only the main menu state hides PopBox, InputUI, PoChanUI and OtherUI.
            case GameState.GameState_mainUI:
                MainUI.Show();
                FuncUI.Hide();
                DepartmentUI.Hide();
                RoomUI.Hide();
                PopBox.Hide();
                InputUI.Hide();
                PoChanUI.Hide();
                SetUI.Hide( );
                OtherUI.Hide();
                break;
            case GameState.GameState_funcUI:
                MainUI.Hide();
                FuncUI.Show();
                RoomUI.Hide();
                DepartmentUI.Hide();
                ChengJiuUI.Hide();
                SetUI.Hide();
                break;
            case GameState.GameState_roomUI:
                MainUI.Hide();
                RoomUI.Show();
                DepartmentUI.Hide();
                ChengJiuUI.Hide();
                SetUI.Hide();
                TurnBased.IsPause=true;
                break;
            case GameState.GameState_departmentUI:
                MainUI.Hide();
                RoomUI.Hide();
                DepartmentUI.Show();
                ChengJiuUI.Hide();
                SetUI.Hide();
                TurnBased.IsPause = true;
                break;
            case GameState.GameState_chengJiuUI:
                MainUI.Hide();
                RoomUI.Hide();
                DepartmentUI.Hide();
                ChengJiuUI.Show();
                SetUI.Hide();
                TurnBased.IsPause = true;
                break;
            case GameState.GameState_settUI:
                MainUI.Hide();
                RoomUI.Hide();
                DepartmentUI.Hide();
                ChengJiuUI.Hide();
                SetUI.Show();
                TurnBased.IsPause = true;
                break;
        }
    }

    // 返回主界面
    public void BackToMainUI()
    {
        // Pausing comes first, so the clock is stopped while the data is reset.
        TurnBased.IsPause = true;
        GameDataManager.Reset();
        SetGameState(GameState.GameState_mainUI);
    }


    public MainUI MainUI
    {
        get { return mainUI; }
    }

    public FuncUI FuncUI
    {
        get { return funcUI; }
    }

    public DepartmentUI DepartmentUI
    {
        get { return departmentUI; }
    }

    public RoomUI RoomUI
    {
        get { return roomUI; }
    }

    public PopBox PopBox
    {
        get { return popBox; }
    }

    public ZhaoPingUI ZhaoPingUI
    {
        get { return zhaoPingUI; }
    }

    public TipsUI TipsUI 
    { 
        get 
        { 
            return tipsUI; 
        } 
    }

    public LogTextUI LogTextUI
    {
        get 
        { 
            return logTextUI; 
        }
    }

    public MonthSettleUI MonthSettleUI
    {
        get 
        { 
            return monthSettleUI; 
        }
    }

    public SaveFileUI SaveFileUI
    {
        get { return savefileUI; }
    }

    public PeopleListUI PeopleListUI
    {
        get { return peopleListUI; }
    }

    public ChengJiuUI ChengJiuUI
    {
        get { return chengjiuUI; }
    }

    public SetUI SetUI
    {
        get { return setUI; }
    }

    public OtherUI OtherUI
    {
        get { return otherUI; }
    }

    public PoChanUI PoChanUI
    {
        get { return pochanUI; }
    }

    public InputUI InputUI
    {
        get { return inputUI; }
    }

    public ReportUI ReportUI
    {
        get { return reportUI; }
    }

    // 每日结算
    public void DailySettlement()
    {
        // The data settles first, so the refreshed time, line chart and recruit count show the new
        // values.
        GameDataManager.DailySettlement();
        FuncUI.UpdateTime();
        FuncUI.UpdateLineChatList();
        funcUI.UpdateZhaoPinNum();
    }


    // 进入到下一天
    public void NextDay()
    {
        // The turn clock advances before the data's own NextDay, and then the time display is
        // refreshed.
        TurnBased.NextDay();
        GameDataManager.NextDay();
        FuncUI.UpdateTime();
    }

    /// <summary>
    /// Refreshes the time display without advancing anything.
    /// </summary>
    public void PauseDay()
    {
        FuncUI.UpdateTime();
    }

	// Use this for initialization
	void Start () 
    {
        // Runs after Awake, when every panel has already been initialized.
        SetGameState(GameState.GameState_mainUI);
	}

    public void GamesUrl()
    {
        // Opens a fixed web page in the browser through Application.OpenURL.
        string url="https://www.taptap.com/developer/00000/apps";
        Application.OpenURL(url);
    }
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void UpdateHotleShowInfo()
    {
        FuncUI.UpdateHotleInfo();
    }

    public void BeginGame(string hotelName)
    {
        GameDataManager.NewGame(hotelName);
        // Pausing comes before Reset, and the game enters the function screen still paused;
        // UpdateTime then shows the reset clock.
        TurnBased.IsPause = true;
        TurnBased.Reset();// 重新开始游戏
        SetGameState(GameState.GameState_funcUI);
        FuncUI.UpdateTime();
    }

    public void LoadGame(int index)
    {
        // Loads save slot index, then follows the same pause, reset and screen switch as
        // BeginGame.
        GameDataManager.OpenFile(index);
        TurnBased.IsPause = true;
        TurnBased.Reset();
        SetGameState(GameState.GameState_funcUI);
        FuncUI.UpdateTime();
    }

    // 显示弹出对话框，回调函数
    public void ShowPopBoxUI()
    {
        // Shows a fixed two-button box; either button calls BoxCallBack, which unpauses the turn
        // clock.
        PopBoxInfo info=new PopBoxInfo(string.Empty);
        info.title="Title 001";
        info.des="dskdbscbdscsdcjksdjbcsdibcdjksbcsdkcbdskjcsdc";
        info.btnTitle[0]="ok";
        info.btnTitle[1]="cancel";
        info.onClickEvent=new PopBoxDelegate(BoxCallBack);
        PopBox.Show(info);
    }

    /// <summary>
    /// Ignores the button index.
    /// </summary>
    private int BoxCallBack(int type)
    {
        TurnBased.IsPause = false;
        return 0;
    }



}
