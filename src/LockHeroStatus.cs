using System.Collections.Generic;
using wage;

public class LockHeroStatus:DataDecoding
{
    public LockHeroStatus()
	{
	}

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        if (obj["ptype"] == "0")
        {
            // An empty or missing payload keeps the current hero object. Either way, its Status becomes 2.
            if (value != null && value.Count > 0)
            {
                modeldata.HeroindexVO = HeroVO.createVO(value, modeldata.HeroindexVO);
            }

            modeldata.HeroindexVO.Status = 2;

        }
        else if (obj["ptype"] == "1")
        {
            // ptype 1 marks the selected equipment; any other ptype changes nothing.
            modeldata.EquipVO.Status = 2;
        }

    }

}
