/*
 * Marks a message-center entry as claimed, overwrites Gold and Diam, opens the reward alert when
 * RewardData is present, and always adds a success message.
 */
using System.Collections.Generic;
using wage;

public class ClaimMessageReward:DataDecoding
{
    public ClaimMessageReward()
	{
	}

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        // The entry with obj["id"] must already be in MsgCenterList; if Find returns null, this
        // line throws before any resource update.
        modeldata.MsgCenterList.Find(j => j.Id == int.Parse(obj["id"])).IsGet = 1;

        modeldata.user.Gold = int.Parse(value["Gold"].ToString());
        modeldata.user.Diam = int.Parse(value["Diam"].ToString());

        if (Unit.hasKey(value, "RewardData"))
        {
            modeldata.rewardList = RewardVO.createVoList(value["RewardData"].ToString());
            modeldata.rewardMsg = "获得礼物";
            FrameCore.instance.openView<Alert_Reward>();
        }
        FrameCore.instance.Msg.addMsg("领取成功");



    }




}
