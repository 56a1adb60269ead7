/*
 * Static PlayerPrefs helpers for settings that persist between sessions: sound on or off (default
 * 1), the current icon id (default 0), and per-icon unlock flags.
 */
using UnityEngine;

public static class GameData
{
    public static string GetSoundKey()
    {
        return "sound";
    }

    // 得到是否开启音乐0关闭 1开启
    public static int GetSoundState()
    {
        int state = PlayerPrefs.GetInt(GetSoundKey(), 1);
        return state;
    }

    public static string GetCurIconIdKey()
    {
        return "curIconId";
    }

    public static int GetCurIconId()
    {
        int id = PlayerPrefs.GetInt(GetCurIconIdKey(),0);
        return id;
    }

    public static void SetCurIconId( int iconid)
    {
        PlayerPrefs.SetInt(GetCurIconIdKey(), iconid);
    }

    // type 0 off 1 on
    public static void SetSoundState(int type)
    {
        PlayerPrefs.SetInt(GetSoundKey(), type);
    }

    public static string GetIconKey(int iconId)
    {
        // Each icon gets its own key, e.g. "icon3" for id 3.
        return "icon" + iconId;
    }

    public static int GetBgCellIsUnLock(int iconId)
    {
        int unlock = PlayerPrefs.GetInt(GetIconKey(iconId),0);
        // Ids 0 and 1 always report unlocked whatever is stored; other ids read 0 until
        // SetBgCellIsUnLock stores a state.
        if (iconId == 0 || iconId == 1)
            unlock = 1;
        return unlock;
    }

    public static void SetBgCellIsUnLock(int iconId , int state)
    {
        PlayerPrefs.SetInt(GetIconKey(iconId), state);
    }
}
