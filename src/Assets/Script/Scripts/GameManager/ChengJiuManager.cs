using UnityEngine;
using System.Xml;


public class ChengJiuInfo : CellDataInfo
{
    public int desId = 0;
    public ChengJiuInfo()
    {
    }
    public ChengJiuType ChengJiuType {get;set;}

    public override string GetName()
    {
        return LgManager.GetChenhgJiuName(ChengJiuType);
    }

    
    public string GetDes()
    {
        return LgManager.GetChenhgJiuDes(ChengJiuType);

    }

    public bool IsFinish { get; set; }
    public int MaxValue { get; private set; }



    public string Save()
    {
        string info = string.Empty;
        if (this.IsFinish)
        {
            info = string.Format("<chengjiu type=\"{0}\" isfinish=\"{1}\" />", (int)(ChengJiuType), IsFinish?1:0);
        }
        return info;
    }

    public void Open(XmlElement zhaopinElm)
    {

    }

    public int GetCurValue()
    {
        int curValue = 0;
        switch(ChengJiuType)
        {
            case ChengJiuType.ChengJiuType_2_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 2;
                    break;
                }
            case ChengJiuType.ChengJiuType_3_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 3;
                    break;
                }
            case ChengJiuType.ChengJiuType_4_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 4;
                    break;
                }
            case ChengJiuType.ChengJiuType_5_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_8_Star:
                {
                    curValue = Game.GameDataManager.HotelLvl;
                    this.MaxValue = 8;
                    break;
                }
            case ChengJiuType.ChengJiuType_pochang_5:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPoChanCount();
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_pochang_15:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPoChanCount();
                    this.MaxValue = 15;
                    break;
                }
            case ChengJiuType.ChengJiuType_qinglv_2000:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetQingLvRuZhuCount();
                    this.MaxValue = 2000;
                    break;
                }
            case ChengJiuType.ChengJiuType_qinglvroom_1000:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetQingLvRoomCount();
                    this.MaxValue = 1000;
                    break;
                }
            case ChengJiuType.ChengJiuType_xiaozhao_500:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetXiaoZhaoPeopleCount();
                    this.MaxValue = 500;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_5:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_15:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 15;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_40:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 40;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_60:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 60;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_80:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 80;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_150:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 150;
                    break;
                }
            case ChengJiuType.ChengJiuType_playads_512:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetPlayAdsCount();
                    this.MaxValue = 521;
                    break;
                }
            case ChengJiuType.ChengJiuType_dajie_20:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetDaJieCount();
                    this.MaxValue = 20;
                    break;
                }
            case ChengJiuType.ChengJiuType_dajie_100:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetDaJieCount();
                    this.MaxValue = 100;
                    break;
                }
            case ChengJiuType.ChengJiuType_feiqiu_1:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetFeiQiuCount();
                    this.MaxValue = 1;
                    break;
                }
            case ChengJiuType.ChengJiuType_feiqiu_5:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetFeiQiuCount();
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_feiqiu_20:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetFeiQiuCount();
                    this.MaxValue = 20;
                    break;
                }
            case ChengJiuType.ChengJiuType_feiqiu_50:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetFeiQiuCount();
                    this.MaxValue = 50;
                    break;
                }
            case ChengJiuType.ChengJiuType_ouhuang_1:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetOuHuangCount();
                    this.MaxValue = 1;
                    break;
                }
            case ChengJiuType.ChengJiuType_ouhuang_5:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetOuHuangCount();
                    this.MaxValue = 5;
                    break;
                }
            case ChengJiuType.ChengJiuType_ouhuang_20:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetOuHuangCount();
                    this.MaxValue = 20;
                    break;
                }
            case ChengJiuType.ChengJiuType_ouhuang_50:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetOuHuangCount();
                    this.MaxValue = 50;
                    break;
                }
            case ChengJiuType.ChengJiuType_diyitongjin_100:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetMoney();
                    this.MaxValue = 1000000;
                    break;
                }
            case ChengJiuType.ChengJiuType_xiaomubiao:
                {
                    curValue = Game.GameDataManager.ChengJiuM.GetMoney();
                    this.MaxValue = 100000000;
                    break;
                }
        }

        return curValue;
    }
    public bool CheckUpdate(int day)
    {
        int curValue = this.GetCurValue();
        if (curValue >= this.MaxValue)
        {
            this.IsFinish = true;
        }
        return this.IsFinish;
    }
}
