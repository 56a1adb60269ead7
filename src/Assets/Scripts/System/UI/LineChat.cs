/*
 * Holds the data points of one line chart; callers Clear and then AddDatas to replace the curve.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 线图：一种房间的使用率曲线的数据点（画线由显示部分负责）
/// </summary>
public class LineChat : MonoBehaviour
{
    private List<Vector2> pointList = new List<Vector2>();

    public void Clear()
    {
        pointList.Clear();
    }

    public void AddDatas(Vector2[] datas)
    {
        pointList.AddRange(datas);
    }
}
