/*
 * Deletes every MsgCenterList entry whose Id equals obj["id"]; no match leaves the list unchanged,
 * and an empty list never reads obj["id"].
 */
using System.Collections.Generic;
using wage;

public class RemoveMessage : DataDecoding
{
    public RemoveMessage()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.MsgCenterList.RemoveAll(j => j.Id == int.Parse(obj["id"]));
    }

}
