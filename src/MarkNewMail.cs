/*
 * Scans an array of numeric type codes and sets NewMail to true if any equals 1.
 */
using System.Collections.Generic;
using wage;

public class MarkNewMail:DataDecoding
{
    public MarkNewMail()
	{
	}


    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
        ModelData modeldata = wage.FrameCore.instance.Model.getModel<ModelData>();

        for (int i = 0; i < value.Count; i++)
        {
            int type = int.Parse(value[i].ToString());

            // Other codes are ignored, and nothing here resets NewMail to false.
            if (type == 1)
            {
                modeldata.NewMail = true;
            }
        }

    }

}
