/*
 * Replaces modeldata.science with a new ScienceVO built from the whole reply, dropping the old
 * lists.
 */
using System.Collections.Generic;
using wage;

public class SyncScience:DataDecoding
{
    public SyncScience()
	{
	}


    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.science = ScienceVO.createVO(value);
    }


}
