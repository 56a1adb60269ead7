/*
 * Drives one reusable modal dialog. Init finds the child widgets once and hides the dialog. Each
 * Show(PopBoxInfo) call stores the caller's settings in popBoxInfo and rebuilds the title,
 * description, buttons, money line and number picker from them. Button and number clicks go back
 * through the delegates held in popBoxInfo, so the caller decides whether a click closes the box.
 * Every handler reads popBoxInfo, so none of them should run before the first Show(PopBoxInfo).
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//弹框类
public class PopBox : MonoBehaviour, IUIManager
{
    private Text titletext;
    private Text destext;
    private Text moneyText;

    private Transform numNode;

    Text             numText;
    private Button   addBtn;
    private Button   reduceBtn;
    private Button[] funcBtn = new Button[PopBoxInfo.btnSize];

    private PopBoxInfo popBoxInfo;

    private Button pochan;

    /// <summary>
    /// Must run before any Show(PopBoxInfo), because every widget field is found here by child
    /// name. If a child is missing, Find returns null and the GetComponent call after it throws.
    /// </summary>
    public void Init()
    {
        Transform plane = transform.Find("plane").transform;
        titletext = plane.Find("title").GetComponent<Text>();
        destext   = plane.Find("des").GetComponent<Text>();

        Transform btnList = plane.Find("btnlist").transform;
        for (int i = 0; i < PopBoxInfo.btnSize; ++i) {
            funcBtn[i] = btnList.Find(i.ToString()).GetComponent<Button>();
        }

        moneyText = plane.Find("money").GetComponent<Text>();

        numNode = plane.Find("num").transform;
        numText = numNode.Find("num").GetComponent<Text>();
        addBtn     = numNode.Find("add").GetComponent<Button>();
        reduceBtn  = numNode.Find("reduce").GetComponent<Button>();

        pochan = plane.Find("pochan").GetComponent<Button>();

        Hide();
    }

    /// <summary>
    /// The text shown is popBoxInfo.des, not the argument. strDes is only what gets added to the
    /// game report when isReport is set, so callers store the same text in des first.
    /// </summary>
    private void UpdateDesText(string strDes)
    {
        destext.text = popBoxInfo.des;
        
        if (popBoxInfo.isReport) {
            Game.GameDataManager.AddReport(strDes);
        }
    }

    public void UpdateDes(string strDes)
    {
        popBoxInfo.des = strDes;
        UpdateDesText(strDes);
    }

    private void UpdateNum()
    {
        numText.text = popBoxInfo.curNum.ToString();
    }

    public int GetCurNum()
    {
        return popBoxInfo.curNum;
    }

    public bool IsShowIng()
    {
        return transform.gameObject.activeSelf;
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// nType is a signed step added to curNum, and the result is then clamped to [minNum, maxNum].
    /// For example, curNum 100 with maxNum 100 and nType +1 gives 101, which is clamped back to
    /// 100. If minNum were above maxNum, the later Min would leave maxNum.
    /// </summary>
    public void NumClickEvent(int nType)
    {
        popBoxInfo.curNum += nType;
        popBoxInfo.curNum =  Mathf.Max(popBoxInfo.curNum, popBoxInfo.minNum);
        popBoxInfo.curNum =  Mathf.Min(popBoxInfo.curNum, popBoxInfo.maxNum);
        UpdateNum();

        if (null != popBoxInfo.onNumClickEvent) {
            popBoxInfo.onNumClickEvent(popBoxInfo.curNum);
        }
    }

    /// <summary>
    /// The caller's onClickEvent decides the outcome. A return of 0, or no callback at all, hides
    /// the box; any other value keeps it open, as the room callbacks do when a money deduction
    /// fails.
    /// </summary>
    public void BtnClickEvent(int nType)
    {
        int nRet = 0;

        if (null != popBoxInfo.onClickEvent) {
            nRet = popBoxInfo.onClickEvent(nType);
        }

        if (nRet == 0) {
            Hide();
        }
    }

    public void MinClickEvent()
    {
        popBoxInfo.curNum = popBoxInfo.minNum;
        UpdateNum();

        if (null != popBoxInfo.onNumClickEvent) {
            popBoxInfo.onNumClickEvent(popBoxInfo.curNum);
        }
    }

    public void MaxClickEvent()
    {
        popBoxInfo.curNum = popBoxInfo.maxNum;
        UpdateNum();

        if (null != popBoxInfo.onNumClickEvent) {
            popBoxInfo.onNumClickEvent(popBoxInfo.curNum);
        }
    }

    /// <summary>
    /// An empty title is replaced with language string 64. Buttons with an empty title are hidden,
    /// so giving fewer titles shortens the button row.
    /// </summary>
    public void Show(PopBoxInfo info)
    {
        if (info.title == string.Empty) {
            info.title = LgManager.GetLgById(64);
        }

        popBoxInfo = info;

        titletext.text = info.title;

        UpdateDesText(info.des);

        for (int i = 0; i < PopBoxInfo.btnSize; ++i) {
            Button btn = funcBtn[i];
            Text titleText = btn.transform.Find("Text").GetComponent<Text>();
            if (info.btnTitle[i] == string.Empty) {
                btn.gameObject.SetActive(false);
            }
            else
            {
                btn.gameObject.SetActive(true);
                titleText.text = info.btnTitle[i];
            }
        }

        moneyText.gameObject.SetActive(info.isShowMoney);

        if (info.isShowMoney) {
            string moneystr = LgManager.GetLgById(46);

            moneyText.text = string.Format(moneystr, LgManager.GetLgById(19), Game.GameDataManager.GetHotelMoneyStr());
        }

        numNode.gameObject.SetActive(info.IsShowNumBtn);

        if (info.IsShowNumBtn) {
            UpdateNum();
        }

        // The pochan button is turned off on every show, and only ShowPoChan turns it on again for
        // the box being shown.
        pochan.gameObject.SetActive(false);
        Show();
    }

    public void ShowPoChan()
    {
        pochan.gameObject.SetActive(true);
    }

    public void PoChanClick()
    {
        Game.Instance.PoChanUI.Show();
    }
}
