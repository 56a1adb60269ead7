/// <summary>
/// Settings for a pop-up box. The constructor fills every field: an empty description, btnSize
/// empty button titles, no handlers, and the number picker hidden with a range of 1 to 99 starting
/// at 1. isReport starts as true. The btnTitle length comes from the static btnSize at construction
/// time.
/// </summary>
public struct PopBoxInfo
{
    public string title;
    public string des;
    public string[] btnTitle;
    public PopBoxDelegate onClickEvent;
    public bool isShowMoney;
    public bool IsShowNumBtn;
    public int curNum;
    public int minNum;
    public int maxNum;
    public PopBoxDelegate onNumClickEvent;
    public bool isReport;

    public PopBoxInfo(string _title)
    {
        title = _title;
        des = string.Empty;
        btnTitle = new string[btnSize];
        for (int i = 0; i < btnSize; i++)
        {
            btnTitle[i] = string.Empty;
        }
        onClickEvent = null;
        isShowMoney = false;
        IsShowNumBtn = false;
        minNum = 1;
        curNum = minNum;
        maxNum = 99;
        onNumClickEvent = null;
        isReport = true;
    }

    public static int btnSize = 3;
}
