/*
 * Holds four public strings on a CellDataInfo, each starting empty.
 */
using UnityEngine;

public class StringInfo : CellDataInfo
{
#pragma warning disable 0414
    public string str1 = string.Empty;
    public string str2 = string.Empty;
    public string str3 = string.Empty;
    public string str4 = string.Empty;
#pragma warning restore 0414
}
