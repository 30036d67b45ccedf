/*
 * Overwrites the user's Wallet with the reply's Wallet value, which must be an integer string.
 */
using System.Collections.Generic;
using wage;

public class UpdateWallet:DataDecoding
{
    public UpdateWallet()
	{
	}


    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.user.Wallet = int.Parse(value["Wallet"].ToString());
    }


}
