/*
 * Copies the login reply into the shared user record, overwriting name, resources, skin, gender
 * and NewValue, and opens View_NewPlayer unless NewValue is 99999 or 999999. A non-numeric value
 * makes int.Parse throw partway, leaving the earlier fields already updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using wage;

public class PlayerLoginData:DataDecoding
{
    public PlayerLoginData()
	{
	}


    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {


        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.user.UserName = value["UserName"].ToString();
        modeldata.user.Gold = int.Parse(value["Gold"].ToString());
        modeldata.user.Iron = int.Parse(value["Iron"].ToString());
        modeldata.user.Capacity = int.Parse(value["Capacity"].ToString());
        modeldata.user.Diam = int.Parse(value["Diam"].ToString());
        modeldata.user.Wallet = int.Parse(value["Wallet"].ToString());
        modeldata.user.PayCount = int.Parse(value["PayCount"].ToString());
        modeldata.user.AdvenId = int.Parse(value["AdvenId"].ToString());
        modeldata.user.Shovel = int.Parse(value["Shovel"].ToString());
        modeldata.user.Skin = value["Skin"].ToString();
        modeldata.user.Gender = int.Parse(value["Gender"].ToString());

        modeldata.user.NewValue = int.Parse(value["NewValue"].ToString());

        // Raises NewValue to at least 1001, e.g. a reply of 0 becomes 1001 while 2005 stays 2005,
        // so the View_NewPlayer check below sees the clamped value.
        modeldata.user.NewValue = Math.Max(modeldata.user.NewValue, 1001);

        if (modeldata.user.NewValue != 99999 && modeldata.user.NewValue!= 999999)
            FrameCore.instance.openView<View_NewPlayer>();

        //PerMinuteDrop
        if (Unit.hasKey(value, "PerMinuteDrop"))
        {
            modeldata.user.PerMinuteDrop = int.Parse(value["PerMinuteDrop"].ToString());

        }





    }


}
