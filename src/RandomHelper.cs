using System;

public class RandomHelper
{
    private static Random random = new Random();

    /// <summary>
    /// Both ends are included.
    /// </summary>
    public static int GetRandomInt(int min, int max)
    {
        return random.Next(min, max + 1);
    }
}
