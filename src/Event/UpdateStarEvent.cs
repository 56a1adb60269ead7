/*
 * Checks whether the hotel can rise one star. Update picks requirements by the current HotelLvl:
 * every level has a room total and money threshold, and levels 3 to 5 add department and room
 * rules. If everything holds, it offers the upgrade through BoxClick; otherwise it shows a notice
 * wired to BoxClick2. Only BoxClick changes the level and reputation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 提示升星
public class UpdateStarEvent : GameEvent
{
    public UpdateStarEvent(int beginTime) : 
        base(beginTime)
    {
        EventType = GameEventType.event_updateStar;
    }

    public UpdateStarEvent() : 
        base()
    {
        EventType = GameEventType.event_updateStar;
    }

    public override bool Update(int day)
    {
        base.Update(day);
        GameDataManager gameDataManager = Game.GameDataManager;
       
        int starLvl= gameDataManager.HotelLvl;
        int roomTotal = gameDataManager.GetTotalRoomCount();
        long money=Game.GameDataManager.HotelMoney;

        // 这样写只是方便读者理解升级的条件
        bool isUp=false;
        // isTiaoJian collects the extra non-numeric rules; any failed rule sets it false, and
        // nothing sets it back.
        bool isTiaoJian = true;
        // 每一级的要求都不同总房间数，总金额，旅馆等级，部门等级
        int needRoomCount=0;
        long needMoney = 0;
        // Each level from 1 to 5 sets its own thresholds; e.g. level 2 with 120 rooms and 20000000
        // money passes, since 100 <= 120 and 15000000 <= 20000000.
        if (starLvl == 1)
        {
            needRoomCount = 50;            
            needMoney = 2000000;
        }
        else if (starLvl == 2)
        {
            needRoomCount = 100;
            needMoney = 15000000;
        }
        else if (starLvl == 3)
        {
            needRoomCount = 200;
            needMoney = 100000000;
            DepInfo canyinDep=gameDataManager.GetDepartInfo(DepType.DepType_canyin);
            if (!canyinDep.IsOpen)
                isTiaoJian = false;
        }
        else if (starLvl == 4)
        {
            needRoomCount = 500;
            needMoney = 300000000;
            DepInfo kangleDep = gameDataManager.GetDepartInfo(DepType.DepType_kangle);
            if (!kangleDep.IsOpen)
                isTiaoJian = false;
            RoomInfo zongtongRoom = gameDataManager.GetRoomInfo(RoomType.RoomType_zongtongfang);
            // Level 4 needs the zongtongfang room open with at least 10 of them; the empty block
            // means the rule passes.
            if (zongtongRoom.IsOpen && zongtongRoom.RoomCount >= 10)
            { }
            else
                isTiaoJian = false;
        }
        else if (starLvl == 5)
        {
            // 满足之前的条件，人数与房间数为2:1，每个房间10级，每个部门10级，总统房50间
            needRoomCount = 3000;
            needMoney = 1000000000;
            RoomInfo zongtongRoom = gameDataManager.GetRoomInfo(RoomType.RoomType_zongtongfang);
            int totalPeople=gameDataManager.GetTotalPeoPleCount();
            // Level 5 also needs at least two people per room; e.g. 3000 rooms need 6000 people.
            if (zongtongRoom.IsOpen && zongtongRoom.RoomCount >=50 && totalPeople >= roomTotal*2)
            {
                List<CellDataInfo> roomList;
                gameDataManager.GetRoomList(out roomList);
                // Every room type must be open and at level 10 or above; the scan stops at the
                // first failure.
                foreach (var item in roomList)
                {
                    RoomInfo info =(RoomInfo)item;
                    if (info.IsOpen && info.Level >= 10)
                    { }
                    else
                    {
                        isTiaoJian = false;
                        break;
                    }
                }
                // The department scan runs only if every room passed.
                if (isTiaoJian)
                {
                    List<CellDataInfo> deptList;
                    gameDataManager.GetDepartmentList(out deptList);
                    foreach (var item in deptList)
                    {
                        DepInfo info = (DepInfo)item;

                        if (info.IsOpen && info.Level >= 10)
                        { }
                        else
                        {
                            isTiaoJian = false;
                            break; 
                        }
                    }
                }

            }
            else
                isTiaoJian = false;
            
        }
        else
        {
            // Any level outside 1..5 ends the event without a box and returns false.
            IsDone = true;
            return false;
        }        
        // The thresholds are compared with the room total and money read at the start of Update.
        if (isTiaoJian && needRoomCount <= roomTotal && needMoney <= money)
            isUp = true;
        if (isUp && isTiaoJian)
        {
            string starStr=LgManager.GetHotelLvlStr(starLvl+1);
            PopBoxInfo info = new PopBoxInfo(String.Empty);
            info.title = string.Empty;
            info.des = String.Format(LgManager.GetLgById(165), starStr, gameDataManager.GetHotleFullName());
            info.btnTitle[0] = LgManager.GetLgById(34);
            info.isShowMoney = true;
            info.onClickEvent = new PopBoxDelegate(BoxClick);
            Game.Instance.PopBox.Show(info);
        }
        else
        {
            PopBoxInfo info = new PopBoxInfo(String.Empty);
            info.title = string.Empty;
            info.des = LgManager.GetLgById(166);
            info.btnTitle[0] = LgManager.GetLgById(34);
            info.isShowMoney = true;
            info.onClickEvent = new PopBoxDelegate(BoxClick2);
            Game.Instance.PopBox.Show(info);
        }
        return true;
    }

    protected int BoxClick2(int type)
    {
        IsDone = true;
        return 0;
    }

    protected int BoxClick(int type)
    {
        // IsDone is set before the rewards are applied.
        IsDone = true;
        // 增加声望
        int shengWang = Game.GameDataManager.HotelShengWang;
        // Reputation grows by 10% of its current value, truncated, plus 1..4; e.g. 250 gives 25
        // plus 1..4, so 26..29.
        int addShengWang = (int)(shengWang * 0.1f) + UnityEngine.Random.Range(1, 5);
        Game.GameDataManager.AddShengWang(addShengWang);
        // The level rises after the reputation is added.
        Game.GameDataManager.HotelUpLvl();
        return 0;
    }
}
