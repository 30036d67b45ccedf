/*
 * Appends heroes from a top-level array to one of two lists, skipping duplicate Ids.
 */
using System.Collections.Generic;
using System.Linq;
using wage;

public class SyncHeroLists:DataDecoding 
{
    public SyncHeroLists()
	{
	}

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {

        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        // A positive obj id such as "7" selects FriendHerolist; a missing id or "0" selects
        // heroList, and a non-numeric id makes int.Parse throw.
        List<HeroVO> list = (obj.ContainsKey("id") && int.Parse(obj["id"]) > 0) ? modeldata.FriendHerolist : modeldata.heroList;


        for (int i = 0; i < value.Count; i++)
        {
            LitJson.JsonData jd = value[i];
            HeroVO herovo = HeroVO.createVO(jd);
            if (!list.Any(k => k.Id == herovo.Id))
            {
                list.Add(herovo);
            }

        }

    }

}
