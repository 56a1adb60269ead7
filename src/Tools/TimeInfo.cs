// 游戏日期：每月30天，每年12个月
public class TimeInfo
{
    public int year;
    public int month;
    public int day;
    public int totalDay;
    public int weekDay;//0 星期一 ... 6 星期日
}
