/*
 * Sorts market entries from a top-level array into marketHeroList when PType is 0 and into
 * marketEquipList for any other PType.
 */
using System.Collections.Generic;
using System.Linq;
using wage;

public class SyncMarketItems : DataDecoding
{
    public SyncMarketItems()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        for (int i = 0; i < value.Count; i++)
        {
            LitJson.JsonData jd = value[i];
            TrainHeroVO vo = TrainHeroVO.createVO(jd);
            if (vo.PType == 0)
            {
                // Each list deduplicates by Id separately, so the same Id can appear once in each;
                // existing entries are not refreshed.
                if (!modeldata.marketHeroList.Any(k => k.Id == vo.Id))
                {
                    modeldata.marketHeroList.Add(vo);
                }
            }
            else
            {
                if (!modeldata.marketEquipList.Any(k => k.Id == vo.Id))
                {
                    modeldata.marketEquipList.Add(vo);
                }
            }
        }

    }

}
