/*
 * Builds a HeroVO from the whole reply and stores it as previewHero, replacing the previous one;
 * no hero list changes.
 */
using System.Collections.Generic;
using wage;

public class SetPreviewHero : DataDecoding
{
    public SetPreviewHero()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.previewHero = HeroVO.createVO(value);
    }

}
