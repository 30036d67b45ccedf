/*
 * Applies a recruit reply: Capacity and pubFreeTime (from Time2) are overwritten, PerMinuteDrop
 * only when sent, and the new hero goes first in heroList and is shown in an alert.
 */
using System.Collections.Generic;
using wage;

public class ApplyRecruitUpdate : DataDecoding
{
    public ApplyRecruitUpdate()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.user.Capacity = int.Parse(value["Capacity"].ToString());

        modeldata.pubFreeTime = int.Parse(value["Time2"].ToString());

        if (Unit.hasKey(value, "PerMinuteDrop"))
        {
            modeldata.user.PerMinuteDrop = int.Parse(value["PerMinuteDrop"].ToString());

        }

        HeroVO herovo = HeroVO.createVO(value["Hero"]);

        modeldata.heroList.Insert(0, herovo);

        Alert.newItem(herovo, "获得新英雄!");

        #region 新手相关

        // Only a NewValue of exactly 4003 dispatches View_NewPlayer.ClickTarget; any other value
        // skips it.
        if (modeldata.user.NewValue == 4003)
        {
            FrameCore.instance.dispatchEvent(View_NewPlayer.ClickTarget);
        }

        #endregion
    }
}
