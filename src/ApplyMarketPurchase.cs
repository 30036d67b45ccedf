/*
 * Applies the result of buying the market entry held in MarketNodeVO, which must already be set
 * when this reply arrives. Gold and Diam are always overwritten; Capacity and PerMinuteDrop only
 * when sent. Both market views close, then the Hero or Equipment key decides which list gains the
 * item and which market list drops the entry.
 */
using System;
using System.Collections.Generic;
using wage;

public class ApplyMarketPurchase : DataDecoding
{
    public ApplyMarketPurchase()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.user.Gold = int.Parse(value["Gold"].ToString());
        modeldata.user.Diam = int.Parse(value["Diam"].ToString());

        if (Unit.hasKey(value, "Capacity"))
        {
            modeldata.user.Capacity = int.Parse(value["Capacity"].ToString());
        }

        if (Unit.hasKey(value, "PerMinuteDrop"))
        {
            modeldata.user.PerMinuteDrop = int.Parse(value["PerMinuteDrop"].ToString());
        }

        FrameCore.instance.closeView<View_MarketInfo>();
        FrameCore.instance.closeView<View_MarketInfo_Equip>();
        if (Unit.hasKey(value, "Hero"))
        {
            
            // An empty FName adds the hero to heroList; a non-empty one only shows the
            // friend-purchase alert with the node's price and type.
            if (string.IsNullOrEmpty(value["FName"].ToString()))
            {
                HeroVO herovo = HeroVO.createVO(value["Hero"]);
                modeldata.heroList.Insert(0, herovo);
                Alert.newItem(modeldata.MarketNodeVO.hero, "获得新英雄!");
            }
            else
            {
                Alert.BuyFriendHero(modeldata.MarketNodeVO.hero, value["FName"].ToString(), modeldata.MarketNodeVO.Price,modeldata.MarketNodeVO.Type);
            }
            // Both removals run in either FName case; Remove does nothing when the entry is
            // absent.
            modeldata.marketHeroList.Remove(modeldata.MarketNodeVO);
            modeldata.FriendHerolist.Remove(modeldata.MarketNodeVO.hero);
        }
        else if (Unit.hasKey(value, "Equipment"))
        {
            EquipmentVO vo = EquipmentVO.createVO(value["Equipment"]);
            modeldata.EquipmentList.Insert(0, vo);
            Alert.newItem(modeldata.MarketNodeVO.equip, "获得新装备!");
            modeldata.marketEquipList.Remove(modeldata.MarketNodeVO);
        }

    }

}
