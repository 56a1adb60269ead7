/*
 * Shows a short colored message that hides itself after 2.5 seconds. Show(des, type) sets the
 * text, picks one color for LogType_good and another for any other type, and raises the panel. It
 * then starts a DOTween sequence with id "showId" whose callback calls Hide.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LogTextUI : MonoBehaviour, IUIManager
{
    private Text desText;

    public void Init()
    {
        desText = transform.Find("des").GetComponent<Text>();
        Hide();
    }

    public void Show(string des, LogType type )
    {
        desText.text = des;
        if (type==LogType.LogType_good)
        {
            desText.color = GlobaleData.GetUIColor(UIColor.biaotibai);
        }
        else
        {
            desText.color = GlobaleData.GetUIColor(UIColor.hongse1);
        }

        Show();
        string tag = "showId";
        // Any running sequence with the same id is killed first. A new message therefore restarts
        // the 2.5 s timer instead of being hidden early by the previous one.
        DOTween.Kill(tag);
        Sequence sequence = DOTween.Sequence();
        sequence.AppendInterval(2.5f);
        sequence.AppendCallback(() => {
            Hide();
        });
        //设置id属性
        sequence.SetId(tag);
    }
    public void Show()
    {
        this.gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
