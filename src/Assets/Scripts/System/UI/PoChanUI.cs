/*
 * Dialog whose Show fills a localized message with the hotel's full name and the current year,
 * month and day. Its confirm action, PoChangClick, adds one to a counter in ChengJiuM, saves that
 * data, then quits the game. CloseClick only hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class PoChanUI : MonoBehaviour, IUIManager
{
    private Text titleText;
    private Text contextText;

    public void Init()
    {
        Transform plane = transform.Find("plane").transform;
        titleText = plane.Find("title").GetComponent<Text>();
        contextText = plane.Find("des").GetComponent<Text>();
        Transform btnNode = plane.Find("btnlist").transform;
        Text text1 = btnNode.Find("0").Find("Text").GetComponent<Text>();
        text1.text = LgManager.GetLgById(153);
        Text text2 = btnNode.Find("1").Find("Text").GetComponent<Text>();
        text2.text = LgManager.GetLgById(154);
        Hide();
    }

    public void Show()
    {
        titleText.text = LgManager.GetLgById(151);
        string hoteleName = Game.GameDataManager.GetHotleFullName();
        TimeInfo time = Game.GameDataManager.GetTimeInfo();
        string str = string.Format(LgManager.GetLgById(152),
            hoteleName, time.year, time.month, time.day);
        contextText.text = str;
        this.gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void PoChangClick()
    {
        // The counter is saved before QuitGame, so the increment is stored before the game exits.
        Game.GameDataManager.ChengJiuM.AddPoChangCount();
        Game.GameDataManager.SaveChengJiu();
        GlobaleData.QuitGame();
    }

    public void CloseClick()
    {
        Hide();
    }
}
