/// <summary>
/// Something the clock ticks: advanceTime with the elapsed milliseconds every frame, timeRun once
/// a second.
/// </summary>
public interface ICycle
{
    void advanceTime(int time);

    void timeRun();
}
