/*
 * Records in getGold how far the reply's Gold exceeds the Gold held locally, e.g. 150 returned
 * against 100 held gives 50, and empties Wallet.
 */
using System.Collections.Generic;
using wage;

public class CollectWalletGold:DataDecoding
{
    public CollectWalletGold()
	{
	}


    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {


        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        modeldata.user.getGold = int.Parse(value["Gold"].ToString()) - modeldata.user.Gold;
        modeldata.user.Wallet = 0;

    }


}
