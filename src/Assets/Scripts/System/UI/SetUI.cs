/*
 * Settings panel with one sound on/off toggle. Init caches the toggle and its label, then hides
 * the panel. Show makes it visible and re-reads the stored sound state. SoundClick flips that
 * state in GameData and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

// 设置界面
public class SetUI : MonoBehaviour, IUIManager
{
    private Toggle soundToggle;
    private Text soundText;

    public void Init()
    {
        soundToggle = transform.Find("sound").GetComponent<Toggle>();
        soundText = soundToggle.transform.Find("Label").GetComponent<Text>();
        Hide();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        UpdateSound();
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新声音开关 0关闭 1开启
    /// </summary>
    private void UpdateSound()
    {
        // Only a stored 1 counts as on; any other value shows the toggle off.
        bool isOn = GameData.GetSoundState() == 1;
        soundToggle.isOn = isOn;
        string stateStr = isOn ? LgManager.GetLgById(333) : LgManager.GetLgById(334);
        // With id 46 as "{0}：{1}", id 332 and id 333 or 334, this produces 声音：开 or 声音：关.
        soundText.text = string.Format(LgManager.GetLgById(46), LgManager.GetLgById(332), stateStr);
    }

    /// <summary>
    /// 点击声音开关
    /// </summary>
    public void SoundClick()
    {
        // Any stored value other than 1 becomes 1, so an unexpected value switches sound on.
        int state = GameData.GetSoundState() == 1 ? 0 : 1;
        GameData.SetSoundState(state);
        UpdateSound();
    }
}
