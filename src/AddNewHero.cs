/*
 * Applies a reply that delivers one new hero: Gold, Capacity and Diam are overwritten with the
 * returned totals, PerMinuteDrop only when sent, and the hero becomes newTrainHero.
 */
using System.Collections.Generic;
using wage;

public class AddNewHero : DataDecoding
{
    public AddNewHero()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.user.Gold = int.Parse(value["Gold"].ToString());
        modeldata.user.Capacity = int.Parse(value["Capacity"].ToString());
        modeldata.user.Diam = int.Parse(value["Diam"].ToString());
        //新增
        if (Unit.hasKey(value, "PerMinuteDrop"))
            modeldata.user.PerMinuteDrop = int.Parse(value["PerMinuteDrop"].ToString());


        HeroVO herovo = HeroVO.createVO(value["Hero"]);
        modeldata.newTrainHero = herovo;

        // Inserting at 0 keeps the newest hero at the front of heroList.
        modeldata.heroList.Insert(0, herovo);

    }

}
