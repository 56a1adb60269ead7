/*
 * Runs a text-input dialog. Init caches the title, prompt and input field from child objects,
 * labels the two buttons with localized text and hides the panel. Show(defaultStr) fills the field
 * and remembers the starting text. The caller must assign clickEvent after Show, because both
 * Show(string) and Hide clear it. BtnClickEvent cleans the typed text and turns a confirm with
 * unchanged text into type 1. It passes the type and text to clickEvent and hides the dialog
 * unless the handler returns nonzero.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputUI : MonoBehaviour, IUIManager
{
    private Text titleText;
    private Text contextText;
    private InputField inputfield;
    public InputInfoBoxDelegate clickEvent;
    /// <summary>
    /// Starting text from the last Show(string). BtnClickEvent compares the cleaned input with it
    /// to detect an unchanged entry.
    /// </summary>
    private string oldStr;

    public void Init()
    {
        Transform plane = transform.Find("plane").transform;
        titleText = plane.Find("title").GetComponent<Text>();
        Transform infoNode = plane.Find("inputNode").transform;
        contextText= infoNode.Find("des").GetComponent<Text>();
        inputfield = infoNode.Find("InputField").GetComponent<InputField>();
        Transform btnNode = plane.Find("btnlist").transform;
        Text text1 = btnNode.Find("0").Find("Text").GetComponent<Text>();
        text1.text = LgManager.GetLgById(34);
        Text text2 = btnNode.Find("1").Find("Text").GetComponent<Text>();
        text2.text = LgManager.GetLgById(35);
        Hide();
    }
    public void Show()
    {
        this.gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }
    public void Show(string defaultStr)
    {
        oldStr = defaultStr;
        titleText.text = LgManager.GetLgById(157);
        contextText.text = LgManager.GetLgById(158);
        // Cleared so a handler from an earlier use cannot fire. Callers set clickEvent after this
        // call, as MainUI.Begin does.
        clickEvent = null;
        inputfield.text = defaultStr;
        Show();
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
        clickEvent = null;
    }

    public void CloseClick()
    {
        Hide();
    }

    // Start is called before the first frame update
    void Start()
    {       
    }

    // 替换掉部分特殊字符
    private string GetNewStr(string inputStr)
    {
        // Each of ' " & < > becomes a full-width question mark, so the length is kept: "a<b"
        // returns "a？b".
        inputStr = inputStr.Replace("'", "？");
        inputStr = inputStr.Replace("\"", "？");
        inputStr = inputStr.Replace("&", "？");
        inputStr = inputStr.Replace("<", "？");
        inputStr = inputStr.Replace(">", "？");
        return inputStr;
    }
    
    public static string FilteSQLStr(string Str)
    {
        // & is replaced before < and >, so the & inside the inserted &lt and &gt is not replaced
        // again. Word removal is case-sensitive, so only the lowercase delete, update and insert
        // are dropped.
        Str = Str.Replace("'", string.Empty);
        Str = Str.Replace("\"", string.Empty);
        Str = Str.Replace("&", "&amp");
        Str = Str.Replace("<", "&lt");
        Str = Str.Replace(">", "&gt");
        Str = Str.Replace("delete", string.Empty);
        Str = Str.Replace("update", string.Empty);
        Str = Str.Replace("insert", string.Empty);
        return Str;
    }

    public void BtnClickEvent(int nType)
    {
        // Button 0 with an empty field does nothing and keeps the dialog open. Any other button
        // goes on even when the field is empty.
        if (nType==0 && inputfield.text==string.Empty)
        {
            return;
        }
        string inputStr = GetNewStr(inputfield.text);
        // Text equal to the default is reported as type 1. For example, after Show("abc"),
        // confirming "abc" reaches clickEvent as (1, "abc").
        if (inputStr.Equals(oldStr))
        {
            nType = 1;
        }
        int result = 0;
        if (clickEvent != null)        
        {
            result = clickEvent(nType, inputStr); 
        }
        // With no handler, result stays 0 and the dialog closes. A handler returns nonzero to keep
        // the dialog open.
        if (result==0)
        {
            Hide();
        }
    }
}
