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
        bool isTiaoJian = true;
        // 每一级的要求都不同总房间数，总金额，旅馆等级，部门等级
        int adJianLvl=0;
        long adJianMoney = 0;
        if (starLvl == 1)
        {
            adJianLvl = 50;            
            adJianMoney = 2000000;
        }
        else if (starLvl == 2)
        {
            adJianLvl = 100;
            adJianMoney = 15000000;
        }
        else if (starLvl == 3)
        {
            adJianLvl = 200;
            adJianMoney = 100000000;
            DepInfo depInfo1=gameDataManager.GetDepartInfo(DepType.DepType_canyin);
            if (!depInfo1.IsOpen)
                isTiaoJian = false;
        }
        else if (starLvl == 4)
        {
            adJianLvl = 500;
            adJianMoney = 300000000;
            DepInfo depInfo2 = gameDataManager.GetDepartInfo(DepType.DepType_kangle);
            if (!depInfo2.IsOpen)
                isTiaoJian = false;
            RoomInfo roomInfo3 = gameDataManager.GetRoomInfo(RoomType.RoomType_zongtongfang);
            if (roomInfo3.IsOpen && roomInfo3.RoomCount >= 10)
            { }
            else
                isTiaoJian = false;
        }
        else if (starLvl == 5)
        {
            // 满足之前的条件，人数与房间数为2:1，每个房间10级，每个部门10级，总统房50间
            adJianLvl = 3000;
            adJianMoney = 1000000000;
            RoomInfo roomInfo4 = gameDataManager.GetRoomInfo(RoomType.RoomType_zongtongfang);
            int totalPeople=gameDataManager.GetTotalPeoPleCount();
            if (roomInfo4.IsOpen && roomInfo4.RoomCount >=50 && totalPeople >= roomTotal*2)
            {
                List<CellDataInfo> roomList;
                gameDataManager.GetRoomList(out roomList);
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
            IsDone = true;
            return false;
        }        
        if (isTiaoJian && adJianLvl <= roomTotal && adJianMoney <= money)
            isUp = true;
        if (isUp && isTiaoJian)
        {
            string hatTitle=LgManager.GetHotelLvlStr(starLvl+1);
            PopBoxInfo info = new PopBoxInfo(String.Empty);
            info.title = string.Empty;
            info.des = String.Format(LgManager.GetLgById(165), hatTitle, gameDataManager.GetHotleName2());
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
        IsDone = true;
        // 增加声望
        int shengWang = Game.GameDataManager.HotelShengWang;
        int sw = (int)(shengWang * 0.1f) + UnityEngine.Random.Range(1, 5);
        Game.GameDataManager.AddShengWang(sw);
        Game.GameDataManager.HotelUpLvl();
        return 0;
    }
}
