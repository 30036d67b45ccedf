/*
 * Parses one trajectory record: PId, and a Value string holding a JSON array of steps, where each
 * step keeps its first three numbers.
 */
using System.Collections.Generic;
using LitJson;
public class Trajectory : voBase
{
	public int PId;

	public List<List<int>> StepList = new List<List<int>>();

	public override void Analysis(JsonData value)
	{
		this.PId = int.Parse(value["PId"].ToString());
		JsonData jsonData = JsonMapper.ToObject(value["Value"].ToString());
		// For example, "[[1,2,3],[4,5,6]]" adds two steps.
		for (int i = 0; i < jsonData.Count; i++)
		{
			this.StepList.Add(new List<int>
			{
				int.Parse(jsonData[i][0].ToString()),
				int.Parse(jsonData[i][1].ToString()),
				int.Parse(jsonData[i][2].ToString())
			});
		}
	}
}
