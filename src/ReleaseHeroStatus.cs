/*
 * Resets Status to 0 on the selected hero when ptype is "0" or on the selected equipment when it
 * is "1"; other ptype values change nothing.
 */
using System.Collections.Generic;
using wage;

public class ReleaseHeroStatus : DataDecoding
{
    public ReleaseHeroStatus()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        if (obj["ptype"] == "0")
        {
            modeldata.HeroindexVO.Status = 0;


        }
        else if (obj["ptype"] == "1")
        {
            modeldata.EquipVO.Status = 0;
        }

    }

}
