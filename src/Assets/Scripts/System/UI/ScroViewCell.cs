using UnityEngine;

/// <summary>
/// 滚动列表中的一个格子
/// </summary>
public class ScroViewCell : MonoBehaviour
{
    public CellDataInfo CellData { get; set; }
}
