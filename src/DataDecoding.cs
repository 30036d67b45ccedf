/*
 * Base for per-command response decoders; ServerData.Analysis calls Analysis with a command's data
 * and request fields.
 */
using System.Collections.Generic;
using LitJson;
public class DataDecoding
{
	public DataDecoding()
	{
	}

	public virtual void Analysis(JsonData value, Dictionary<string, string> obj)
	{
	}
}
