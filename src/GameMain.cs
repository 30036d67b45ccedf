using UnityEngine;
using wage;

/// <summary>
/// The start, on the scene's object: serviceUrl is its setting, the game server's address.
/// </summary>
public class GameMain : MonoBehaviour
{
    public string serviceUrl;

    void Start()
    {
        Common.serviceUrl = serviceUrl;
        UIRoot.initRoot(gameObject);
        gameObject.AddComponent<ModelFormat>();
        FrameCore.instance.call("1001");
    }
}
