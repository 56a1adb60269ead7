/*
 * Runs the main game screen. It holds the top bar (date, pause state, hotel name, money, level,
 * reputation), five bottom buttons that switch game state, a run/pause button and a scroll list of
 * line charts. UpdateTime is the periodic refresh: it redraws the date and pause text, clears the
 * monthly reward flag on day 1, sets the reward button's visibility and rewrites the hotel info.
 * Renaming the hotel and claiming the monthly reward both go through a confirm box, then an ad,
 * then an ad callback. The pending value waits in tempEditName or tempMoney until that callback
 * applies it. Most buttons pause turn-based time before opening another screen.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// 功能界面
public class FuncUI : MonoBehaviour, IUIManager
{
    /// <summary>
    /// Cycles 0–3 on each UpdateTime while paused, which gives the pause text its steps.
    /// </summary>
    private int pauseIndex = 0;

    private Transform topNode;
    private Transform downNode;
    private Transform uiNode;

    private Text timeText;
    private Text weekText;
    private Text pauseText;
    /// <summary>
    /// Assigned in the Inspector, since Init does not look it up.
    /// </summary>
    [SerializeField]
    private Text zhaoPinNumText;

    private Text hotelNameText;
    private Text totolMoneyText;
    private Text hotelLvlText;
    private Text hotelShengWangText;

    private Button runBtn;
    private Text runtext;

    /// <summary>
    /// Number of bottom buttons, which must be named fun0 to fun4. Both Init and UpdateFunState
    /// loop over exactly this many.
    /// </summary>
    private const int funSize = 5;
    private Button[] funcBtn;//功能按钮

    private Button zhanzhuBtn;//站住按钮
    //线图
    private ScroViewList scroViewList;
    private ScrollRect uirect;
    private string tempEditName;//修改名称的时候暂存的名称

    /// <summary>
    /// Index of the highlighted bottom button, set by UpdateFunState.
    /// </summary>
    private int showIndex;//当前显示的界面

    /// <summary>
    /// Set once the monthly reward has been claimed, and cleared on day 1 by UpdateTime.
    /// </summary>
    bool isUseZhanZhu;//占住功能使用状态
    /// <summary>
    /// Reward worked out in ZhanZhuClick before the ad plays, and added only in
    /// ZhanzhuPlayAdsCallBack.
    /// </summary>
    int tempMoney;//广告结束后 产生金钱

    public void UpdateMoney()
    {
        string labStr = LgManager.GetLgById(46);
        string moneyStr = string.Format(labStr, LgManager.GetLgById(19), Game.GameDataManager.GetHotelMoneyStr());
        totolMoneyText.text = moneyStr;
    }
    public void UpdateShengWang()
    {
        string labStr = LgManager.GetLgById(46);
        string hotelShengWanStr = string.Format(labStr, LgManager.GetLgById(112), Game.GameDataManager.HotelShengWang);
        hotelShengWangText.text = hotelShengWanStr;
    }

    /// <summary>
    /// 更新hotel信息
    /// </summary>
    public void UpdateHotleInfo()
    {
        hotelNameText.text = Game.GameDataManager.GetHotleFullName();
        string labStr = LgManager.GetLgById(46);
        string hotelLvlStr = string.Format(labStr, LgManager.GetLgById(21), Game.GameDataManager.GetHotelLvlStr());
        hotelLvlText.text = hotelLvlStr;

        UpdateMoney();
        UpdateShengWang();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {

        topNode = transform.Find("top");
        downNode = transform.Find("down");
        uiNode = transform.Find("ui");

        timeText = topNode.Find("time").GetComponent<Text>();
        weekText = topNode.Find("week").GetComponent<Text>();
        pauseText = topNode.Find("pause").GetComponent<Text>();
        hotelNameText = topNode.Find("hotel").GetComponent<Text>();

        Button hotelNameEditBtn = hotelNameText.transform.Find("editname").GetComponent<Button>();

        totolMoneyText = topNode.Find("totalMoney").GetComponent<Text>();
        hotelLvlText = topNode.Find("level").GetComponent<Text>();
        hotelShengWangText = topNode.Find("shengwang").GetComponent<Text>();

        uirect = uiNode.GetComponent<ScrollRect>();
        Transform content = uirect.content;
        runBtn = content.Find("run").GetComponent<Button>();
        
        runtext = runBtn.transform.Find("Text").GetComponent<Text>();

        funcBtn = new Button[funSize];

        // Each funN child must exist, otherwise GetComponent is called on a missing transform and
        // throws.
        for (int i = 0; i < funSize; ++i)
        {
            Button btn = downNode.Find(string.Format("fun{0}", i)).GetComponent<Button>();
            funcBtn[i] = btn;
        }

        zhanzhuBtn = topNode.Find("zhanzhu").GetComponent<Button>();

        scroViewList = transform.Find("Scroll View").GetComponent<ScroViewList>();
        scroViewList.InitInfo();
        scroViewList.SpaceRow = 40;
        scroViewList.onUpdateDelegate = OnUpdateCellInfo;

    }

    public void UpdateZhanZhuState()
    {
        // The reward button shows only on day 30 of a month, and only if the reward is unused. On
        // day 30 after a claim, it stays hidden.
        if(Game.GameDataManager.GetTimeInfo().day == 30 && isUseZhanZhu == false)
        {
            zhanzhuBtn.gameObject.SetActive(true);
        }
        else
        {
            zhanzhuBtn.gameObject.SetActive(false);
        }
    }

    public void UpdateZhaoPinNum()
    {
        zhaoPinNumText.text = Game.GameDataManager.ZhaoPinManager.GetZhaoPinInfoString();
    }

    /// <summary>
    /// Pauses time and opens the input box with the current name. The two-argument overload below
    /// becomes the callback that receives the typed name.
    /// </summary>
    public void EditNameClick()
    {
        Game.TurnBased.IsPause = true;
        string hotleName = Game.GameDataManager.HotleName;
        Game.Instance.InputUI.Show(hotleName);
        Game.Instance.InputUI.clickEvent = EditNameClick;
    }

    /// <summary>
    /// On confirm (type 0), the name is only stored, and a second box asks for confirmation. The
    /// rename itself waits for the ad. This path returns 1, while other types return 0.
    /// </summary>
    public int EditNameClick(int type, string newName)
    {
        if (type == 0)
        {
            tempEditName = newName;
            PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
            boxInfo.title = LgManager.GetLgById(64);//填写内容确认
            boxInfo.des = LgManager.GetLgById(156);
            boxInfo.btnTitle[0] = LgManager.GetLgById(34);
            boxInfo.btnTitle[1] = LgManager.GetLgById(35);
            boxInfo.btnTitle[2] = string.Empty;
            boxInfo.isReport = false;
            boxInfo.onClickEvent = EditNamePopBoxClick;
            Game.Instance.PopBox.Show(boxInfo);
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Confirming plays an ad instead of renaming. PlayAdsCallBack applies tempEditName only if the
    /// ad finished.
    /// </summary>
    private int EditNamePopBoxClick(int type)
    {
        if (type == 0)
        {
            //播放广告
            PalyAdsInfo info  ;
            info= new PalyAdsInfo();
            info.palyAdsCallBack = PlayAdsCallBack;
            AdsManager.Instance.PlayAds(info);
            return 1;
        }

        return 0;

    }

    private void PlayAdsCallBack(PalyAdsInfo info)
    {
        Debug.Log("PlayAdsCallBack 1");
        // Only a fully played ad renames the hotel, closes both boxes and counts the ad. Any other
        // ad state leaves everything unchanged.
        if (info.asdState == AdsState.AdsState_playOk)
        {
            Debug.Log("PlayAdsCallBack 2");
            Game.GameDataManager.EditHotleName(tempEditName);
            Game.Instance.PopBox.Hide();
            Game.Instance.InputUI.Hide();
            Game.GameDataManager.ChengJiuM.AddPalyAdsCount();
            UpdateHotleInfo();//刷新界面上的名字
            Debug.Log("PlayAdsCallBack 3");
        }
        Debug.Log("PlayAdsCallBack 4");
    }

    void OnUpdateCellInfo(ScroViewCell cell, CellDataInfo dataInfo)
    {
        LineChatinfo info = (LineChatinfo)dataInfo;
        LineChat linechat = cell.transform.Find("linechat").GetComponent<LineChat>();

        Text text = cell.transform.Find("title").GetComponent<Text>();
        text.text = info.title;


        Vector2[] arr;
        // GetDataArr returns the point count and fills arr.
        int count = info.GetDataArr(out arr);

        // The chart is cleared first so a reused cell drops points from its previous data. With
        // zero points it stays empty.
        linechat.Clear();
        if (0 < count)
        {
            linechat.AddDatas(arr);
        }

    }
    /// <summary>
    /// 刷新线图列表
    /// </summary>
    public void UpdateLineChatList()
    {
        List<CellDataInfo> lineChats;
        Game.GameDataManager.GetLineChatList(out lineChats);
        scroViewList.UpdateShow(lineChats, false);
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        transform.gameObject.SetActive(true);

        UpdateFunState(0);

        UpdateLineChatList();

        UpdateZhaoPinNum();

        // (0,0) scrolls the ui content to its bottom-left corner each time the screen opens.
        uirect.normalizedPosition = new Vector2(0, 0);
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }
    /// <summary>
    /// 更新时间
    /// </summary>
    public void UpdateTime()
    {
        TimeInfo tInfo = Game.GameDataManager.GetTimeInfo();

        timeText.text = string.Format(LgManager.GetLgById(7), tInfo.year, tInfo.month, tInfo.day, tInfo.totalDay);//年-月-日

        weekText.text = LgManager.GetWeekName(tInfo.weekDay);

        // While paused, the pause text steps through four strings, for example index 3 → 4 → 0.
        // The time, week and pause text all turn the red UI colour.
        if (Game.TurnBased.IsPause)
        {
            pauseText.gameObject.SetActive(true);
            pauseIndex++;
            pauseIndex = pauseIndex % 4;

            pauseText.text = LgManager.GetPauseStr(pauseIndex);

            Color c = GlobaleData.GetUIColor(UIColor.hongse1);
            timeText.color = c;
            weekText.color = c;
            pauseText.color = c;
        }
        else
        {
            // Only time and week are recoloured here, because the pause text is hidden while
            // running.
            pauseText.gameObject.SetActive(false);
            Color c = GlobaleData.GetUIColor(UIColor.biaotibai);
            timeText.color = c;
            weekText.color = c;
        }

        // Day 1 makes the reward available again, and UpdateZhanZhuState below shows it on day 30.
        if (tInfo.day == 1)
        {//每月一日 重置开启状态
            isUseZhanZhu = false;
        }
        UpdateZhanZhuState();

        UpdateHotleInfo();

        UpdateRunState(Game.TurnBased.IsPause);

    }

    public void UpdateRunState(bool isPause)
    {
        if (isPause)
        {
            runtext.text = LgManager.GetLgById(29);
        }
        else
        {
            runtext.text = LgManager.GetLgById(28);
        }
    }

    public void RunClick()
    {
        // Flips pause, updates the run button label and moves the highlight back to button 0.
        Game.TurnBased.IsPause = !Game.TurnBased.IsPause;
        UpdateRunState(Game.TurnBased.IsPause);
        UpdateFunState(0);
    }

    public void ZhaoPingClick()
    {
        Game.TurnBased.IsPause = true;
        Game.Instance.ZhaoPingUI.Show();
    }

    public void SaveFileClick()
    {
        Game.TurnBased.IsPause = true;
        Game.Instance.SaveFileUI.Show(SaveType.saveFile);
    }

    public void FetchFileClick()
    {
        Game.TurnBased.IsPause = true;
        Game.Instance.SaveFileUI.Show(SaveType.fetchFile);
    }

    public void ReportClick()
    {
        Game.TurnBased.IsPause = true;
        Game.Instance.ReportUI.Show();
    }

    public void OtherClick()
    {
        Game.TurnBased.IsPause = true;
        Game.Instance.OtherUI.Show();
    }
    /// <summary>
    /// 站住 点击
    /// </summary>
    public void ZhanZhuClick()
    {
        int hotelLvl = Game.GameDataManager.HotelLvl;
        int minCount = 20000;
        int maxCount = 800000;
        int minRandom = 20;
        int maxRandom = 10;//随机算个大概值
        long money = Game.GameDataManager.HotelMoney;
        // The rate lies between 1/20 = 0.05 and 1/10 = 0.1 of current money. The names minRandom
        // and maxRandom are the divisors of those two rates.
        float minRate = 1.0f / minRandom;
        float maxRate = 1.0f / maxRandom;

        float value = UnityEngine.Random.Range(minRate, maxRate);

        // The money × rate result is clamped to 20,000–800,000. For example, money 1,000,000 at
        // rate 0.07 gives 70,000, which is kept. Money 100,000 gives at most 10,000, which is
        // raised to 20,000. Money 20,000,000 at 0.05 gives 1,000,000, which is cut to 800,000.
        tempMoney = (int)(money * value);
        tempMoney = Mathf.Max(minCount, tempMoney);
        tempMoney = Mathf.Min(tempMoney, maxCount);

        // This value is used only in the description text. The actual reputation chance is decided
        // in ZhanzhuPlayAdsCallBack.
        int shengWangPercent = 10;

        Game.TurnBased.IsPause = true;
        PopBoxInfo boxInfo = new PopBoxInfo(string.Empty);
        boxInfo.title = LgManager.GetLgById(212);//战住
        boxInfo.des = string.Format(LgManager.GetLgById(211), minRandom, maxRandom, LgManager.GetMoneyStr(minCount), LgManager.GetMoneyStr(maxCount), shengWangPercent);
        boxInfo.btnTitle[0] = LgManager.GetLgById(34);
        boxInfo.btnTitle[1] = LgManager.GetLgById(35);
        boxInfo.isShowMoney = true;
        boxInfo.onClickEvent = Zhanzhubox;
        Game.Instance.PopBox.Show(boxInfo);
    }
    /// <summary>
    /// 占住弹框的回调
    /// </summary>
    private int Zhanzhubox(int type)
    {
        // Confirming plays an ad and returns 1. The reward is paid only from the ad callback.
        if (type == 0)
        {
            //播放广告
            PalyAdsInfo info;
            info = new PalyAdsInfo();
            info.palyAdsCallBack = ZhanzhuPlayAdsCallBack;
            AdsManager.Instance.PlayAds(info);

            return 1;
        }
        return 0;
    }

    /// <summary>
    /// 播放广告回调
    /// </summary>
    private void ZhanzhuPlayAdsCallBack(PalyAdsInfo info)
    {
        // A finished ad marks the reward used and hides its button. It then adds tempMoney, may
        // add reputation, closes the boxes, counts the ad and writes a report and log line. Any
        // other ad state changes nothing.
        if (info.asdState == AdsState.AdsState_playOk)
        {
            isUseZhanZhu = true;//表示已经使用了占住功能
            UpdateZhanZhuState();

            int addShengwang = 0;
            // The integer Random.Range excludes its maximum, so random is 0–99. The ten values 0–9
            // give a 10% chance of +1 reputation.
            int random = Random.Range(0, 100);
            if (random <= 9) //10%概率 让声望 + 1
            {
                addShengwang = 1;
                Game.GameDataManager.AddShengWang(addShengwang);
            }
            Game.GameDataManager.AddMoney(tempMoney);
            Game.Instance.PopBox.Hide();
            Game.Instance.InputUI.Hide();

            Game.GameDataManager.ChengJiuM.AddPalyAdsCount();

            UpdateHotleInfo();//刷新界面上的名字
            string str = string.Format(LgManager.GetLgById(213), LgManager.GetMoneyStr(tempMoney), addShengwang);
            Game.GameDataManager.AddReport(str);
            Game.Instance.LogTextUI.Show(str, LogType.LogType_good);


        }

    }

    /// <summary>
    /// Highlights only the button at index and clears the rest. An index outside 0–4 leaves every
    /// button unhighlighted.
    /// </summary>
    private void UpdateFunState(int index)
    {
        showIndex = index;

        for (int i = 0; i < funSize; ++i)
        {
            Button b = funcBtn[i];

            if (showIndex == i)
            {
                GlobaleData.SetBtnSelState(b, true);
            }
            else
            {
                GlobaleData.SetBtnSelState(b, false);

            }
        }

    }
    /// <summary>
    /// 点击功能
    /// </summary>
    /// <param name="type"></param>
    public void ClickFunc(int type)
    {
        // Every call pauses time and highlights the button. Types 0–4 map to the function, room,
        // department, achievement and settings states, and any other type changes no state.
        UpdateFunState(type);

        Game.TurnBased.IsPause = true;
        if (type == 0)
        {
            Game.Instance.SetGameState(GameState.GameState_funcUI);

        }
        else if (type == 1)
        {
            Game.Instance.SetGameState(GameState.GameState_roomUI);

        }
        else if (type == 2)
        {
            Game.Instance.SetGameState(GameState.GameState_departmentUI);

        }
        else if (type == 3)
        {
            Game.Instance.SetGameState(GameState.GameState_chengJiuUI);
        }
        else if (type == 4)
        {
            Game.Instance.SetGameState(GameState.GameState_settUI);
        }
    }
}
