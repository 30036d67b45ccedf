/*
 * Reads a top-level array of entries into TrainHeroVOs and appends them to trainherolist.
 */
using System.Collections.Generic;
using System.Linq;
using wage;

public class LoadTrainHeroes:DataDecoding
{
    public LoadTrainHeroes()
	{
	}

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        // value must be the array itself; each element is fully parsed before the duplicate test,
        // so skipped entries are built and then discarded.
        for (int i = 0; i < value.Count; i++)
        {
            LitJson.JsonData jd = value[i];
            TrainHeroVO herovo = TrainHeroVO.createVO(jd);
            // Heroes already in heroList or trainherolist are not added.
            if (!modeldata.heroList.Any(k => k.Id == herovo.Id) && !modeldata.trainherolist.Any(k => k.Id == herovo.Id))
            {
                modeldata.trainherolist.Add(herovo);
            }

        }
    }

}
