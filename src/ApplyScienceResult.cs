/*
 * Applies a science upgrade reply: the whole payload is rebuilt into a new ScienceVO, so it must
 * carry the keys ScienceVO.createVO reads. Gold2, Iron2, Capacity and PerMinuteDrop each overwrite
 * the matching user value only when present. RewardData opens Alert_Reward, and GetSkill triggers
 * a skill unlock alert.
 */
using System.Collections.Generic;
using wage;

public class ApplyScienceResult:DataDecoding
{
    public ApplyScienceResult()
	{
	}


    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.science = ScienceVO.createVO(value);
        
        //金币使用，减去用掉的
        if (Unit.hasKey(value, "Gold2"))
        {
            modeldata.user.Gold = int.Parse(value["Gold2"].ToString());
        }
        //铁,减去用掉的
        if (Unit.hasKey(value, "Iron2"))
        {
            modeldata.user.Iron = int.Parse(value["Iron2"].ToString());
        }

        //新增加的负重,直接覆盖
        if (Unit.hasKey(value, "Capacity"))
        {
            modeldata.user.Capacity = int.Parse(value["Capacity"].ToString());
        }

        //更新
        if (Unit.hasKey(value, "PerMinuteDrop"))
        {
            modeldata.user.PerMinuteDrop = int.Parse(value["PerMinuteDrop"].ToString());

        }


        if (Unit.hasKey(value, "RewardData"))
        {
            modeldata.rewardList = RewardVO.createVoList(value["RewardData"].ToString());

            modeldata.rewardMsg = Unit.hasKey(value, "Msg") ? value["Msg"].ToString() : string.Empty;

            // The title is set only for a list of exactly one reward whose ID is 1000003; any
            // other list, including two rewards, gets an empty title.
            modeldata.rewardTitle = (modeldata.rewardList.Count == 1 && modeldata.rewardList[0].ID == 1000003) ? "获得科技点!" : string.Empty;
            FrameCore.instance.openView<Alert_Reward>();

            #region 新手相关

            // This NewValue check runs only when RewardData is present, after the reward view
            // opens.
            if (modeldata.user.NewValue == 13003)
            {
                FrameCore.instance.dispatchEvent(View_NewPlayer.ClickTarget);
            }

            #endregion
        }

        if (Unit.hasKey(value, "GetSkill"))
            Alert.unLockSkill(value["GetSkill"]);

    }


}
