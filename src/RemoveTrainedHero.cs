/*
 * Removes the selected HeroindexVO from heroList, overwrites Capacity and, when sent,
 * PerMinuteDrop, then hands that hero and the reply to Alert.TuiYiResult.
 */
using System.Collections.Generic;
using wage;

public class RemoveTrainedHero : DataDecoding
{
    public RemoveTrainedHero()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.heroList.Remove(modeldata.HeroindexVO);

        modeldata.user.Capacity = int.Parse(value["Capacity"].ToString());
        if (Unit.hasKey(value, "PerMinuteDrop"))
        {
            modeldata.user.PerMinuteDrop = int.Parse(value["PerMinuteDrop"].ToString());
        }

        // HeroindexVO still refers to the removed hero, so the alert can use it after removal.
        Alert.TuiYiResult(modeldata.HeroindexVO, value);

    }

}
