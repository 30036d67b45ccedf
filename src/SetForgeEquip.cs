/*
 * Builds an EquipmentVO from the whole reply and stores it as ForgeEquip, replacing any previous
 * one.
 */
using System.Collections.Generic;
using wage;

public class SetForgeEquip : DataDecoding
{
    public SetForgeEquip()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        EquipmentVO vo = EquipmentVO.createVO(value);
        modeldata.ForgeEquip = vo;

    }

}
