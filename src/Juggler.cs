using System.Collections.Generic;
using wage;

/// <summary>
/// The clock, run by UIRoot.Update: every frame the elapsed ms go to FrameCore and TipManager, and
/// once per whole second their timeRun runs. Showing views are ticked through FrameCore's
/// ViewManager, so the views listed here are not ticked again.
/// </summary>
public class Juggler
{
    private static Juggler _instance;

    private List<ViewBase> viewList = new List<ViewBase>();

    private float msLeft;

    private float secondLeft;

    public static Juggler instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Juggler();
            }
            return _instance;
        }
    }

    public void addView(ViewBase view)
    {
        if (!viewList.Contains(view))
        {
            viewList.Add(view);
        }
    }

    public void removeView(ViewBase view)
    {
        viewList.Remove(view);
    }

    public void Run(float deltaTime)
    {
        msLeft += deltaTime * 1000;
        int time = (int)msLeft;
        msLeft -= time;
        FrameCore.instance.advanceTime(time);
        TipManager.instance.advanceTime(time);

        secondLeft += deltaTime;
        while (secondLeft >= 1)
        {
            secondLeft -= 1;
            FrameCore.instance.timeRun();
            TipManager.instance.timeRun();
        }
    }
}
