/// <summary>
/// Holds the event name and payload handed to each EventManager listener.
/// </summary>
public class FrameEvent
{
	public string name;

	public object data;

	public FrameEvent(string _name, object _data)
	{
		this.name = _name;
		this.data = _data;
	}
}
