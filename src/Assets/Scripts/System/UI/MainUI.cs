/*
 * Start-screen panel. Begin opens the shared input dialog to ask for a name and installs
 * BeginEvent as its handler. Load opens the save-file screen in fetch mode. Both first call
 * AdsManager.Instance.Ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUI : MonoBehaviour, IUIManager
{
    private Button loadBtn;
    public void Init()
    {
        loadBtn = transform.Find("load").GetComponent<Button>();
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

    public void Begin()
    {
        AdsManager.Instance.Ready();

        Game.Instance.InputUI.Show(string.Empty);
        // Assigned after Show(string.Empty), because that Show clears clickEvent.
        Game.Instance.InputUI.clickEvent = BeginEvent;
    }


    private int BeginEvent(int type, string inputStr)
    {
        if(type==0)
        {
            string playName = string.Format("{0}{1}", inputStr, LgManager.GetLgById(20));
            string reportInfo = string.Format(LgManager.GetLgById(175), playName);
            Game.GameDataManager.AddReport(reportInfo);
            Game.Instance.BeginGame(inputStr);
        }    
        // Returns 0 for every type, so the input dialog always closes. Only type 0 (confirm with
        // non-empty text) adds a report and starts the game with the input text.
        return 0;
    }
        
    public void Load()
    {
        AdsManager.Instance.Ready();

         Game.Instance.SaveFileUI.Show(SaveType.fetchFile);
    }
}
