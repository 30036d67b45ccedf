using System.IO;
using DragonBones;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AssetBundleConfigTests
{
    [Fact]
    public void SaveConfig_lists_each_bundle_whose_manifest_has_a_serializedVersion()
    {
        Engine.Reset();
        string dir = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(dir + "/sub");
        File.WriteAllText(dir + "/a.bundle", "assets/a.png\nassets/b.prefab\n");
        File.WriteAllText(dir + "/a.bundle.manifest", "Hashes:\n  AssetFileHash:\n    serializedVersion: 2\n    Hash: abc\n  TypeTreeHash:\n    serializedVersion: 2\n    Hash: def\n");
        File.WriteAllText(dir + "/a.bundle.meta", "guid: 1");
        File.WriteAllText(dir + "/sub/b.bundle", "assets/c.png\n");
        // b's manifest has no serializedVersion line and c has no manifest, so neither is listed;
        // the .meta file is not listed either.
        File.WriteAllText(dir + "/sub/b.bundle.manifest", "Hashes: none\n");
        File.WriteAllBytes(dir + "/sub/c.bundle", new byte[] { 0 });
        Application.persistentDataPath = dir;
        AssetBundlConfig tool = new GameObject("tool").AddComponent<AssetBundlConfig>();
        string output = dir + "/persistentDataPath.xml";
        // The second run loads the same bundles again.
        for (int run = 0; run < 2; run++)
        {
            // Deleting the file first makes the Pump wait for this run's output, because
            // SaveConfig finishes over later frames.
            File.Delete(output);
            tool.SaveConfig(dir);
            H.Pump(() => File.Exists(output));
            JObject config = JObject.Parse(File.ReadAllText(output));
            Assert.Equal("1.0.0", (string)config["version"]);
            // Each line of the bundle file becomes one reslist entry.
            Assert.Equal(JArray.Parse("[{'name':'a.bundle','reslist':['assets/a.png','assets/b.prefab']}]").ToString(), config["abList"].ToString());
        }
    }
}

public class UGUIDisplayTests
{
    [Fact]
    public void The_shared_mesh_reaches_the_renderer_on_PreRender_and_Update_but_not_when_culled()
    {
        Engine.Reset();
        GameObject go = new GameObject("bones");
        go.AddComponent<RectTransform>();
        UnityUGUIDisplay d = go.AddComponent<UnityUGUIDisplay>();
        Mesh m1 = new Mesh(), m2 = new Mesh();
        d.sharedMesh = m1;
        // A Layout pass leaves the renderer empty; only PreRender hands over the mesh.
        d.Rebuild(CanvasUpdate.Layout);
        Assert.Null(d.canvasRenderer.mesh);
        d.Rebuild(CanvasUpdate.PreRender);
        Assert.Same(m1, d.canvasRenderer.mesh);
        d.canvasRenderer.cull = true;
        d.sharedMesh = m2;
        // While the renderer is culled, PreRender keeps the old mesh, but the next Update still
        // pushes m2.
        d.Rebuild(CanvasUpdate.PreRender);
        Assert.Same(m1, d.canvasRenderer.mesh);
        Engine.RunFrame(0.02f);
        Assert.Same(m2, d.canvasRenderer.mesh);
    }

    [Fact]
    public void mainTexture_falls_back_to_the_material_and_an_unchanged_texture_leaves_it_clean()
    {
        Engine.Reset();
        GameObject go = new GameObject("bones");
        go.AddComponent<RectTransform>();
        UnityUGUIDisplay d = go.AddComponent<UnityUGUIDisplay>();
        Texture2D t1 = new Texture2D(), t2 = new Texture2D();
        d.material = new Material { mainTexture = t1 };
        // With no texture of its own set, mainTexture comes from the material.
        Assert.Same(t1, d.mainTexture);
        Engine.RunFrame(0.02f);
        Assert.False(d.materialDirty);
        d.texture = t2;
        Assert.Equal((true, t2), (d.materialDirty, d.mainTexture));
        Engine.RunFrame(0.02f);
        // Assigning the texture it already has leaves materialDirty false.
        d.texture = t2;
        Assert.False(d.materialDirty);
    }
}
