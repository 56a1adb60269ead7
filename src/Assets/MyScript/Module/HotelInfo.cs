/// <summary>
/// 酒店的数据
/// </summary>
public class HotelInfo   
{
    /// <summary>
    /// 酒店等级
    /// </summary>
    public int level;
    /// <summary>
    /// 酒店名称
    /// </summary>
    public string name;
    /// <summary>
    /// 酒店钱
    /// </summary>
    public long money;
    /// <summary>
    /// 酒店声望值
    /// </summary>
    public int shengwang;

    /// <summary>
    /// 客流增加比例
    /// </summary>
    public float keliuAddRate = 1;
}
