/*
 * Routes each command's reply data to the decoder registered for that command, and ignores
 * commands without a decoder. It also holds shared stores of raw and parsed data.
 */
using System.Collections.Generic;
using LitJson;
public class ServerData
{
	private static ServerData _instance;

	private Dictionary<string, DataDecoding> Decoding = new Dictionary<string, DataDecoding>();

	public Dictionary<string, JsonData> Data = new Dictionary<string, JsonData>();

	public Dictionary<string, List<voBase>> DataBase = new Dictionary<string, List<voBase>>();

	public static ServerData instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ServerData();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The first decoder registered for a command is kept; later ones are ignored.
	/// </summary>
	public void addDataDecoding(string key, DataDecoding decoding)
	{
		if (this.Decoding.ContainsKey(key))
		{
			return;
		}
		this.Decoding[key] = decoding;
	}

	public void Analysis(JsonData value, string t, Dictionary<string, string> obj)
	{
        if (Decoding.ContainsKey(t))
        {
            this.Decoding[t].Analysis(value, obj);
        }
	}

	/// <summary>
	/// Rebuilds the list for key from a JSON array, replacing any earlier list. Names other than
	/// MTrajectory add null entries.
	/// </summary>
	private void RAData(JsonData obj, string key)
	{
		this.DataBase[key] = new List<voBase>();
		for (int i = 0; i < obj.Count; i++)
		{
			this.DataBase[key].Add(this.AnalysisVO(key, obj[i]));
		}
	}

	private voBase AnalysisVO(string name, JsonData value)
	{
		voBase voBase = null;
		if (name == "MTrajectory")
		{
			voBase = new Trajectory();
		}
		if (voBase != null)
		{
			voBase.Analysis(value);
		}
		return voBase;
	}
}
