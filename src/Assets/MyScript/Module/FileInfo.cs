/// <summary>
/// 存档信息
/// </summary>
public class FileInfo : CellDataInfo
{
    /// <summary>
    /// 酒店名称
    /// </summary>
    public string hotleName;
    /// <summary>
    /// 酒店等级
    /// </summary>
    public int lvl;
    /// <summary>
    /// 酒店钱
    /// </summary>
    public long money;
    /// <summary>
    /// 酒店声望值
    /// </summary>
    public int shengwang;
    /// <summary>
    /// 当前天数
    /// </summary>
    public int day;
    /// <summary>
    /// 保存时间
    /// </summary>
    public string time;
    /// <summary>
    /// 保存时间long
    /// </summary>
    public long timeLong;
    /// <summary>
    /// 是否有新场次
    /// </summary>
    public bool isNew;

    /// <summary>
    /// Like the other public fields, this is filled in by whoever builds the slot. Being an
    /// uninitialized bool, it reads false until then.
    /// </summary>
    public bool isUnLock;

    /// <summary>
    /// 是否是空
    /// </summary>
    public bool IsNull { get; set; }
    /// <summary>
    /// 文件号
    /// </summary>
    public int Index { get; set; }
}
