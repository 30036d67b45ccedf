/*
 * Rebuilds heroMentorList from the Teacher array and heroDiscipleList from the Student array,
 * keeping the server's order.
 */
using System.Collections.Generic;
using wage;

public class LoadMentorLists : DataDecoding
{
    public LoadMentorLists()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        // Fresh lists replace the old ones on every call, so no duplicate check is needed and
        // earlier entries are dropped.
        modeldata.heroMentorList = new List<HeroVO>();
        modeldata.heroDiscipleList = new List<HeroVO>();

        for (int i = 0; i < value["Teacher"].Count; i++)
        {
            modeldata.heroMentorList.Add(HeroVO.createVO(value["Teacher"][i]));
        }

        for (int i = 0; i < value["Student"].Count; i++)
        {
            modeldata.heroDiscipleList.Add(HeroVO.createVO(value["Student"][i]));
        }


    }

}
