/*
 * Stores the reply's Diam and Gold as TrainDiam and TrainGold; the user's own Diam and Gold are
 * not changed.
 */
using System.Collections.Generic;
using wage;

public class UpdateTrainCost : DataDecoding
{
    public UpdateTrainCost()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.TrainDiam = int.Parse(value["Diam"].ToString());

        modeldata.TrainGold = int.Parse(value["Gold"].ToString());

    }

}
