/// <summary>
/// Session and layout values shared by the channel and the views. serviceUrl comes from the
/// start's setting.
/// </summary>
public class Common
{
    public static string sid = string.Empty;

    public static string swfkey = string.Empty;

    public static string serviceUrl = string.Empty;

    public static string Cookie = string.Empty;

    /// <summary>
    /// Seconds a request may wait before its node is dropped.
    /// </summary>
    public static int maxWaitTime = 30;

    /// <summary>
    /// Design size of the screen.
    /// </summary>
    public static int W = 1280;

    public static int H = 720;

    /// <summary>
    /// Above every PanelLayer value, so each layer's depth stays positive.
    /// </summary>
    public static int MaxLayer = 1000;
}
