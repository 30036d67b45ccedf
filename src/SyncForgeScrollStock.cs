/*
 * Overwrites the user's Iron, then appends each forge scroll from List to fslist.
 */
using System.Collections.Generic;
using System.Linq;
using wage;

public class SyncForgeScrollStock : DataDecoding
{
    public SyncForgeScrollStock()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.user.Iron = int.Parse(value["Iron"].ToString());

        LitJson.JsonData list = value["List"];

        for (int i = 0; i < list.Count; i++)
        {
            LitJson.JsonData jd = list[i];
            ForgescrollVO vo = ForgescrollVO.createVO(jd);
            // Scrolls whose ID is already in fslist are skipped, so existing entries keep their
            // old data and nothing is removed here.
            if (!modeldata.fslist.Any(k => k.ID == vo.ID))
            {
                modeldata.fslist.Add(vo);
            }
        }
    }

}
