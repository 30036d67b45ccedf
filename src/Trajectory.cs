using System.Collections.Generic;
using LitJson;
public class Trajectory : voBase
{
	public int PId;

	public List<List<int>> StepList = new List<List<int>>();

	public override void Analysis(JsonData value)
	{
		this.PId = int.Parse(value["PId"].ToString());
		// "Value" is itself a JSON string of three-integer steps: "[[1,2,3],[4,5,6]]" gives two
		// steps. Elements past the third are ignored.
		JsonData jsonData = JsonMapper.ToObject(value["Value"].ToString());
		for (int i = 0; i < jsonData.Count; i++)
		{
			int num = int.Parse(jsonData[i][0].ToString());
			int num2 = int.Parse(jsonData[i][1].ToString());
			int num3 = int.Parse(jsonData[i][2].ToString());
			List<List<int>> stepList = this.StepList;
			List<int> list = new List<int>();
			list.Add(num);
			list.Add(num2);
			list.Add(num3);
			stepList.Add(list);
		}
	}
}
