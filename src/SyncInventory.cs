/*
 * Overwrites Debris, Shovel and Iron, then merges the items in List into MaterialList when obj
 * type is "4" and into EquipmentList otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using wage;

public class SyncInventory : DataDecoding
{
    public SyncInventory()
    {
    }

    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.user.Debris = int.Parse(value["Debris"].ToString());
        modeldata.user.Shovel = int.Parse(value["Shovel"].ToString());
        modeldata.user.Iron = int.Parse(value["Iron"].ToString());
        for (int i = 0; i < value["List"].Count; i++)
        {
            LitJson.JsonData jd = value["List"][i];
            // obj["type"] is read per item, so an empty List never looks it up, while a missing
            // key throws on the first item.
            if (obj["type"] == "4")
            {
                MaterialVO material = MaterialVO.createVO(jd);
                if (!modeldata.MaterialList.Any(k => k.Id == material.Id))
                {
                    modeldata.MaterialList.Add(material);
                }
                else
                {
                    // A known material gets its Count overwritten, whereas known equipment in the
                    // else branch is left as it was.
                    modeldata.MaterialList.Find(k => k.Id == material.Id).Count = material.Count;
                }
            }
            else
            {
                EquipmentVO equip = EquipmentVO.createVO(jd);
                if (!modeldata.EquipmentList.Any(k => k.Id == equip.Id))
                {
                    modeldata.EquipmentList.Add(equip);
                }
            }
        }
    }

}
