/*
 * Tabbed panel with four tab buttons, top/fun0 to fun3, and matching content nodes elm0 to elm3
 * inside one scroll view. ClickFunc highlights the chosen tab, shows only its content node and
 * scrolls back to the top. It refreshes tab 0 (level markers checked against HotelLvl) or tab 1
 * (the list of other games). Show always opens on tab 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtherUI : MonoBehaviour, IUIManager
{
    private Text titleText;
    private Transform topNode;
    private const int funSize = 4;
    private Button[] funcBtn;
    private int showIndex; //当前显示界面

    private ScrollRect scroview;

    public void Init()
    {
        titleText = transform.Find("title").GetComponent<Text>();
        topNode = this.transform.Find("top");
        funcBtn = new Button[funSize];
        for (int i = 0; i < funSize; i++)
        {
            Button btn = topNode.Find(string.Format("fun{0}", i)).GetComponent<Button>();
            funcBtn[i] = btn; 
        }
        scroview = transform.Find("list0").GetComponent<ScrollRect>();
        Hide();
    }
    private void UpdateFunState(int index)
    {
        showIndex = index;
        for (int i = 0; i < funSize; i++)
        {
            Button btn = funcBtn[i];

            if (showIndex== i)
            {
                GlobaleData.SetBtnSelState2(btn, true);
            }
            else
            {
                GlobaleData.SetBtnSelState2(btn, false);
            }

            Transform funcNode = GetElmNode(i);
            // Missing elm nodes are skipped, so fewer than four content nodes is allowed.
            if (funcNode)
            {
                funcNode.gameObject.SetActive(i == showIndex);
            }

        }    
    }

    public void ClickFunc(int type)
    {
        UpdateFunState(type);
        // (0, 1) is the top-left of the scroll area, so each tab opens scrolled to the top.
        scroview.normalizedPosition = new Vector2(0, 1);
        if (type==0)
        {
            UpdateStarLvlUI();
        }
        else if (type == 1)
        {
            UpdateOtherGameUI();
        }
    }

    private Transform GetElmNode(int index)
    {
        string nodeStr = string.Format("elm{0}", index);
        Transform funcNode = scroview.content.transform.Find(nodeStr);
        return funcNode;
    }

    private void UpdateStarLvlUI()
    {
        Transform funcNode = GetElmNode(0);
        // Each value names a child of elm0. Its ok marker shows once HotelLvl reaches that value:
        // HotelLvl 4 shows ok on 2, 3 and 4 but not on 5 or 8.
        int[] starLvls = { 2, 3, 4, 5, 8 };
        int lvl = Game.GameDataManager.HotelLvl;
        for (int i = 0; i < starLvls.Length; i++)
        {
            string lvlStr = starLvls[i].ToString();
            Transform btnNode = funcNode.Find(lvlStr);
            Transform ok = btnNode.Find("ok");
            ok.gameObject.SetActive(starLvls[i] <= lvl);
        }
    }

    private void UpdateOtherGameUI()
    {
        Transform funcNode = GetElmNode(1);
        OtherGame games = funcNode.Find("games").GetComponent<OtherGame>();
        // Runs on every visit to tab 1. OtherGame.InitInfo builds its cells only the first time.
        games.InitInfo();
    }

 
    public void Show()
    {
        this.gameObject.SetActive(true);
        ClickFunc(0);
        UpdateFunState(0);
        transform.SetAsLastSibling();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    public void BackClick()
    {
        Hide();
    }

    /// <summary>
    /// The store buttons open fixed URLs through Application.OpenURL.
    /// </summary>
    public void TapClick()
    {
        Application.OpenURL("https://www.taptap.com/app/TAP_APP_ID");
    }

    public void HaoYouClick()
    {
        Application.OpenURL("https://www.3839.com/a/HAOYOU_APP_ID.htm");
    }

    public void AppStoreClick()
    {
        Application.OpenURL("https://apps.apple.com/cn/app/idIOS_APP_ID");
    }
}
