using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hover tip that TipManager opens on layer Tip; it shows its data as text.
/// </summary>
public class TipBase : MonoBehaviour
{
    public TipAPI api;

    protected object data;

    public virtual void formatData(TipAPI api, object data)
    {
        this.api = api;
        this.data = data;
    }

    public virtual void formatView()
    {
        Text text = GetComponent<Text>() ?? gameObject.AddComponent<Text>();
        text.text = data == null ? string.Empty : data.ToString();
    }

    public virtual void advanceTime(int time)
    {
    }

    public virtual void timeRun()
    {
    }
}
