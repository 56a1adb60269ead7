/*
 * Static helpers shared across screens: straight-line and parabola interpolation, a normally
 * distributed random value, and conversion of a running day count into a date and weekday. There
 * are also fixed UI colors and button label coloring through a child named Text. UpdateBtnState
 * sets the label color from the final interactable value, so greyed text matches a disabled
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

// 全局公用的函数：曲线、随机、日期、颜色和按钮状态
public static class GlobaleData
{
    /// <summary>
    /// 过(x1,y1)和(x2,y2)的直线在x处的值（不截断）
    /// </summary>
    public static float LinearFunc(float x1, float x2, float y1, float y2, float x)
    {
        // There is no clamping: x1=0, x2=10, y1=0, y2=100 at x=15 gives 150. Equal x1 and x2
        // divide by zero and give infinity or NaN.
        return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
    }

    /// <summary>
    /// 抛物线：x1和x2处为y1，两者中点为顶点y2
    /// </summary>
    public static float ParabolaFunc(float x1, float x2, float y1, float y2, float x)
    {
        float mid = (x1 + x2) * 0.5f;
        float half = (x2 - x1) * 0.5f;
        // t is -1 at x1, 0 at the midpoint and 1 at x2. For example, x1=0, x2=10, y1=0, y2=5 at
        // x=2 gives t=-0.6 and 5-5*0.36=3.2.
        float t = (x - mid) / half;
        return y2 + (y1 - y2) * t * t;
    }

    public static float Fun_Line(float x1, float x2, float y2, float x)
    {
        // This is the line from (x1, 1) to (x2, y2); x1=0, x2=10, y2=3 at x=5 gives 2.
        return LinearFunc(x1, x2, 1, y2, x);
    }

    /// <summary>
    /// 正态分布随机数（Box-Muller）
    /// </summary>
    public static float NormalRand(float mean, float sigma)
    {
        float u1 = Random.Range(0f, 1f);
        float u2 = Random.Range(0f, 1f);
        // The float Random.Range can return 0, and Log(0) is negative infinity. The floor keeps z
        // finite and caps its size near sqrt(-2 ln 1e-7), about 5.68.
        if (u1 <= 0f)
        {
            u1 = 1e-7f;
        }
        double z = System.Math.Sqrt(-2.0 * System.Math.Log(u1)) * System.Math.Cos(2.0 * System.Math.PI * u2);
        return mean + sigma * (float)z;
    }

    /// <summary>
    /// 第totalDay天的日期：每月30天，每年12个月，第1天是1年1月1日星期一
    /// </summary>
    public static TimeInfo GetTimeInfo(int totalDay)
    {
        // Day 1 gives d=0: year 1, month 1, day 1, weekDay 0 (Monday). Day 361 gives d=360: year
        // 2, month 1, day 1, weekDay 3. A total of 0 or less gives negative remainders, so counts
        // start at 1.
        int d = totalDay - 1;
        TimeInfo info = new TimeInfo();
        info.totalDay = totalDay;
        info.year = d / 360 + 1;
        info.month = (d % 360) / 30 + 1;
        info.day = d % 30 + 1;
        info.weekDay = d % 7;
        return info;
    }

    // 星期六和星期日
    public static bool IsWeekend(TimeInfo info)
    {
        // Under GetTimeInfo's Monday=0 mapping, weekDay 5 and 6 are Saturday and Sunday.
        return info.weekDay == 5 || info.weekDay == 6;
    }

    public static Color GetUIColor(UIColor type)
    {
        switch (type)
        {
            case UIColor.hongse1:
                return new Color(1f, 0f, 0f, 1f);
            default:
                return new Color(1f, 1f, 1f, 1f);
        }
    }

    public static void QuitGame()
    {
        Application.Quit();
    }

    // 玩家QQ群号（占位）
    public static string GetQQString()
    {
        return "123456789";
    }

    public static void SetBtnTextState(Button btn, BtnState state)
    {
        // A button without a child named Text makes Find return null and the GetComponent call
        // throw.
        Text text = btn.transform.Find("Text").GetComponent<Text>();
        if (state == BtnState.BtnState_n)
        {
            text.color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            text.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }

    // 底部页签选中状态
    public static void SetBtnSelState(Button btn, bool isSel)
    {
        // Selected and unselected reuse the normal and disabled colors without touching
        // interactable.
        SetBtnTextState(btn, isSel ? BtnState.BtnState_n : BtnState.BtnState_d);
    }

    // 顶部页签选中状态
    public static void SetBtnSelState2(Button btn, bool isSel)
    {
        Text text = btn.transform.Find("Text").GetComponent<Text>();
        if (isSel)
        {
            text.color = new Color(1f, 0.85f, 0.3f, 1f);
        }
        else
        {
            text.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }

    /// <summary>
    /// 倒计时按钮：time大于0时显示剩余时间且不可点，否则显示lgId的文字
    /// </summary>
    public static void UpdateBtnState(Button btn, int time, int lgId, int timeLgId, bool isDisable = false)
    {
        Text text = btn.transform.Find("Text").GetComponent<Text>();
        if (time > 0)
        {
            // For example, time 3 with a template such as id 39 shows 升级中(3天).
            text.text = string.Format(LgManager.GetLgById(timeLgId), time);
            btn.interactable = false;
        }
        else
        {
            text.text = LgManager.GetLgById(lgId);
            // A running countdown wins over isDisable; isDisable only matters once time is 0 or
            // less.
            btn.interactable = !isDisable;
        }
        // The label color follows whichever interactable value was just set.
        SetBtnTextState(btn, btn.interactable ? BtnState.BtnState_n : BtnState.BtnState_d);
    }
}
