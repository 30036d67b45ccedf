/*
 * Base for parsed data records; ServerData calls Analysis with each JSON element.
 */
using LitJson;
public class voBase
{
	public virtual void Analysis(JsonData value)
	{
	}
}
