/*
 * One promotional game entry. UpdateInfo shows the name and loads the icon sprite from Resources
 * at othergame/ plus iconfile. ClickEvent opens the store URL that matches
 * Game.Instance.PlatformType.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtherGameCell : MonoBehaviour
{
    private GameType gametype;
    public string gamename;
    public string iconfile;
    public string url_tap;
    public string url_haoyou;
    public string url_ios;

    public void UpdateInfo()
    {
        Text nameTxt = transform.Find("name").GetComponent<Text>();
        nameTxt.text = gamename;

        // For example, iconfile "icon-9" loads the Resources path "othergame/icon-9". If no sprite
        // is found, the Image gets a null sprite.
        string spritePath = string.Format("{0}{1}", "othergame/", iconfile);
        Sprite sprite = Resources.Load(spritePath, typeof(Sprite)) as Sprite;
        Image icon = this.transform.Find("icon").GetComponent<Image>();
        icon.sprite= sprite;

    }

    public void ClickEvent()
    {
        MyPlatformType type = Game.Instance.PlatformType;
        string url = string.Empty;

        switch (type)
        {
            case MyPlatformType.Platform_Tap:
                url = url_tap;
                break;
            case MyPlatformType.Platform_Ios:
                url = url_ios;
                break;
            case MyPlatformType.Platform_haouyou:
                url = url_haoyou;
                break;
            case MyPlatformType.Platform_4399:
                url = url_tap;
                break;        
        }
        // Falls back to url_tap for any platform the switch does not list, and also when the
        // chosen URL field is empty.
        if (url== string.Empty)
        {
            url = url_tap;
        }
        Application.OpenURL(url);
    }
}
