/*
 * Base for list-cell data, with overridable name and daily-settlement hooks.
 */
using UnityEngine;


public class CellDataInfo
{
    public CellDataInfo()
    {
    }

    public virtual string GetName()
    {
        return "XXX";
    }

    public virtual void DailySettlement()
    {
    }
}
