/*
 * Modal tip panel. Init caches the title and body texts under the "plane" child and hides the
 * panel; Show(title, des) fills both texts and raises it above the rest.
 */
using UnityEngine;
using UnityEngine.UI;

// 提示说明界面
public class TipsUI : MonoBehaviour, IUIManager
{
    private Text titleText;
    private Text desText;

    public void Init()
    {
        Transform plane = transform.Find("plane").transform;
        titleText = plane.Find("title").GetComponent<Text>();
        desText = plane.Find("des").GetComponent<Text>();
        Hide();
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        // Moving to the last sibling makes Unity UI draw this panel over its siblings.
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// 显示提示 标题为空时用默认标题
    /// </summary>
    public void Show(string title, string des)
    {
        // Only an exactly empty title gets the default id 64; a null title is passed through as it
        // is.
        if (title == string.Empty)
        {
            title = LgManager.GetLgById(64);
        }
        titleText.text = title;
        desText.text = des;
        Show();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void BackClick()
    {
        Hide();
    }
}
