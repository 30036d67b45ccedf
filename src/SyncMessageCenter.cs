/*
 * Appends each message from the top-level array to MsgCenterList, skipping Ids already present.
 */
using System.Collections.Generic;
using System.Linq;
using wage;

public class SyncMessageCenter:DataDecoding
{
    public SyncMessageCenter()
	{
	}

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        for (int i = 0; i < value.Count; i++)
        {
            LitJson.JsonData jd = value[i];
            MsgCenterVO msgvo = MsgCenterVO.createVO(jd);
            // Skipped messages are not refreshed, so an IsGet set locally is kept over the reply's
            // value.
            if (!modeldata.MsgCenterList.Any(k => k.Id == msgvo.Id))
            {
                modeldata.MsgCenterList.Add(msgvo);
            }

        }

    }

}
