/*
 * Runs an event over a list of people that Game.GameDataManager.BirthdayEvent fills. If the list
 * is empty, Update finishes the event at once. Otherwise it opens a three-button pop-up. BoxClick
 * then either shows the list, charges a per-person amount tied to hotel level, or skips and may
 * lower loyalty. The list and amount are kept in fields because BoxClick runs later and reads the
 * values Update set.
 */
using System.Collections.Generic;
using UnityEngine;

public class OtherBirthdayEvent : GameEvent
{
    /// <summary>
    /// Filled in Update and read by BoxClick after the pop-up is answered.
    /// </summary>
    List<PeopleInfo> birthdayList = new List<PeopleInfo>();
    int money;

    //constructed
    public OtherBirthdayEvent(int beginTime)
        : base(beginTime)
    {
        EventType = GameEventType.event_otherBirthday;
    }
    public OtherBirthdayEvent()
    {
        EventType = GameEventType.event_otherBirthday;
    }

    public override bool Update(int day)
    {
        base.Update(day);

        Game.GameDataManager.BirthdayEvent(birthdayList);

        if (birthdayList.Count == 0)
        {
            IsDone = true;
            return true;
        }

        int hotelLvl = Game.GameDataManager.HotelLvl;
        // Per-person amount. Hotel level 3 gives 300, and BoxClick multiplies it by the list size,
        // so 4 people cost 1200.
        money = hotelLvl * 100;

        string des = string.Format(LgManager.GetLgById(193),birthdayList.Count, LgManager.GetMoneyStr(money));

        PopBoxInfo info = new PopBoxInfo(string.Empty);
        info.title = LgManager.GetLgById(192);
        info.des = des;
        info.btnTitle[0] = LgManager.GetLgById(194);
        info.btnTitle[1] = LgManager.GetLgById(186);
        info.btnTitle[2] = LgManager.GetLgById(116);
        info.onClickEvent = new PopBoxDelegate(BoxClick);
        Game.Instance.PopBox.Show(info);

        return true;
    }
    protected int BoxClick(int type)
    {
        if (type == 0)
        {
            // First button only shows the list and returns 1; the event is not finished here.
            Game.Instance.PeopleListUI.Show(birthdayList, LgManager.GetLgById(194));
            return 1;
        }
        else if (type == 1)
        {
            int totalMoney = money * birthdayList.Count;
            // The follow-up pop-up appears only when DeductMoney reports success; otherwise an
            // error line is logged and IsDone is left unset.
            bool isEnough = Game.GameDataManager.DeductMoney(totalMoney);
            if (isEnough)
            {
                string str = LgManager.GetOtehrPeopleBirthday();
                PopBoxInfo info = new PopBoxInfo(string.Empty);
                info.title = LgManager.GetLgById(195);
                info.des = str;
                info.btnTitle[0] = LgManager.GetLgById(34);
                info.isShowMoney = true;
                info.onClickEvent = new PopBoxDelegate(this.BoxClick2);
                Game.Instance.PopBox.Show(info);
            }
            else
            {
                Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
            }
            return 1;
        }
        else
        {
            // Third button: each person rolls separately and may lose 1 to 3 loyalty, since
            // integer Random.Range excludes the upper bound 4. The base chance of 0.3 is scaled by
            // GlobaleData.LinearFunc of the person's entry year.
            for (int i = 0;i < birthdayList.Count; i++)
            {
                PeopleInfo p = birthdayList[i];
                int entryYear = p.EntryYear();
                float yearRate = GlobaleData.LinearFunc(1, 2, 1, 0.8f, entryYear);
                float probability = 0.3f*yearRate;
                if (Random.Range(0,1f) < probability)
                {
                    p.Loyal-=Random.Range(1,4);
                }
            }

            IsDone = true;
        }
        return 0;
    }
    /// <summary>
    /// Finishes the event once the follow-up pop-up is acknowledged.
    /// </summary>
    protected int BoxClick2(int type)
    {
        IsDone = true;
        return 0;
    }
    
}
