using System.IO;
using UnityEngine;

/// <summary>
/// Loads assets by their project path, "Assets/Resources/x.ext", from Resources.
/// </summary>
public class ResourceManager
{
    public static Object load(string assetPath)
    {
        string path = assetPath.Substring("Assets/Resources/".Length);
        return Resources.Load(Path.ChangeExtension(path, null));
    }
}

public class Assets
{
    /// <summary>
    /// A sprite of the whole texture, named after its file.
    /// </summary>
    public static Sprite getSprite(string assetPath)
    {
        Texture2D tex = ResourceManager.load(assetPath) as Texture2D;
        Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        sprite.name = Path.GetFileNameWithoutExtension(assetPath);
        return sprite;
    }
}
