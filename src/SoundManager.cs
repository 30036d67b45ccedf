using UnityEngine;

/// <summary>
/// Sound player on the root object; UIRoot.initRoot sets instance.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
}
