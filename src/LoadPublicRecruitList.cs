/*
 * Sets pubTime and pubFreeTime from Time and Time2, then appends each hero in List to pubHerolist.
 */
using System.Collections.Generic;
using System.Linq;
using wage;

public class LoadPublicRecruitList:DataDecoding 
{
    public LoadPublicRecruitList()
	{
	}

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        LitJson.JsonData list = value["List"];

        modeldata.pubTime = int.Parse(value["Time"].ToString());

        modeldata.pubFreeTime = int.Parse(value["Time2"].ToString());

        for (int i = 0; i < list.Count; i++)
        {
            LitJson.JsonData jd = list[i];
            HeroVO herovo = HeroVO.createVO(jd);
            // Heroes whose Id is already present are skipped, and existing entries are neither
            // cleared nor updated, so repeated loads only grow the list.
            if (!modeldata.pubHerolist.Any(k => k.Id == herovo.Id))
            {
                modeldata.pubHerolist.Add(herovo);
            }

        }

    }

}
