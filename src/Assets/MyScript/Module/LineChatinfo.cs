using UnityEngine;

public class LineChatinfo : CellDataInfo
{
    /// <summary>
    /// 标题
    /// </summary>
    public string title;
    /// <summary>
    /// 有效数据数量
    /// </summary>
    public int count;
    /// <summary>
    /// 数据
    /// </summary>
    public Vector2[] vec = new Vector2[30];

    /// <summary>
    /// 取得数据用于显示
    /// </summary>
    /// <param name="vecArr"></param>
    /// <returns></returns>
    public int GetDataArr(out Vector2[] vecArr)
    {
        // With no data, one zero point is returned so the array is never empty. The return value
        // is still 0.
        if (count == 0)
        {
            vecArr = new Vector2[1];
            vecArr[0] = Vector2.zero;

            return count;
        }



        // count must not exceed the 30 slots of vec, or the copy throws.
        vecArr = new Vector2[count];

        for (int i = 0; i < count; i++)
        {
            vecArr[i] = vec[i];
        }

        return count;
    }
}
