using Newtonsoft.Json;

/// <summary>
/// AB包相关资源 信息记录类
/// </summary>
public class ABInfo
{
    /// <summary>
    /// File name of the bundle, without its folder.
    /// </summary>
    public string name;
    //存放所有引用资源的路径
    public string[] reslist;
}
