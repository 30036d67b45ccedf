/*
 * Accepts the reply without touching the model or any view.
 */
using System.Collections.Generic;
using wage;

public class SilentAckA:DataDecoding
{
    public SilentAckA()
	{
	}


    public override void Analysis(LitJson.JsonData value, Dictionary<string, string> obj)
    {
    }


}
