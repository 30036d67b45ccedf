/*
 * Appends each friend in the top-level array to Friendlist, skipping any whose Id is already
 * there.
 */
using System.Collections.Generic;
using System.Linq;
using wage;

public class SyncFriendList : DataDecoding
{
    public SyncFriendList()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();
        

        for (int i = 0; i < value.Count; i++)
        {
            LitJson.JsonData jd = value[i];

            FriendVO friendvo = FriendVO.createVO(jd);
            // Existing friends are not refreshed and none are removed, so a friend missing from
            // the reply stays listed.
            if (!modeldata.Friendlist.Any(k => k.Id == friendvo.Id))
            {
                modeldata.Friendlist.Add(friendvo);
            }

        }

    }

}
