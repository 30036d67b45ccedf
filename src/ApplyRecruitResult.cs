/*
 * Stores the reply's Msg code in PubMessage and changes player data only when it equals 4:
 * resources are overwritten, PubDiscount is taken from Discount or reset to 0, and the recruited
 * hero goes first in heroList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using wage;

public class ApplyRecruitResult:DataDecoding 
{
    public ApplyRecruitResult()
	{
	}

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.PubMessage = int.Parse(value["Msg"].ToString());

        // Any other Msg value leaves user, PubDiscount and heroList untouched, so PubMessage alone
        // reports the outcome.
        if (modeldata.PubMessage == 4)
        {
            modeldata.user.Gold = int.Parse(value["Gold"].ToString());
            modeldata.user.Capacity = int.Parse(value["Capacity"].ToString());
            modeldata.user.Diam = int.Parse(value["Diam"].ToString());
            //新增
            if (Unit.hasKey(value, "PerMinuteDrop"))
                modeldata.user.PerMinuteDrop = int.Parse(value["PerMinuteDrop"].ToString());
            //小辛苦累计降价

            if (((System.Collections.IDictionary)value).Contains("Discount"))
                modeldata.PubDiscount = int.Parse(value["Discount"].ToString());
            else
                modeldata.PubDiscount = 0;

            HeroVO herovo = HeroVO.createVO(value["Hero"]);

            modeldata.heroList.Insert(0,herovo);
        }
    }

}
