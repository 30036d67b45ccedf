using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
/// <summary>
/// Walks a folder of built asset bundles, records each bundle's name and asset paths, and writes
/// them as JSON once every bundle's manifest has been read.
/// </summary>
public class AssetBundlConfig : MonoBehaviour
{

    private int abCount = 0;//总数
    private int HashCount = 0;//获取hash数量
    private string version = "1.0.0";//版
    private Dictionary<int, ABInfo> abList=null;

    /// <summary>
    /// 生成AB包配置
    /// </summary>
    /// <param name="url"></param>
    public void SaveConfig(string url= "Assets/Test_AssetBundle")
    {
        // State is reset so a repeat call starts fresh; if the folder is missing, nothing is
        // loaded or written.
        abCount = 0;
        HashCount = 0;
        abList=new Dictionary<int, ABInfo>();

        if (Directory.Exists(url))
        {
            DirectoryInfo Dir = new DirectoryInfo(url);
            // Files are counted before any manifest load starts, because the save runs when
            // HashCount reaches abCount.
            FileCount(Dir);
            traverseDir(Dir);
        }
    }
    /// <summary>
    /// 统计AB文件数量
    /// </summary>
    private void FileCount(DirectoryInfo Dir)
    {
        DirectoryInfo[] dirInfo = Dir.GetDirectories();
        FileInfo[] file = Dir.GetFiles();
        foreach (FileInfo fileInfo in file)
        {

            //排除 配置文件
            if (fileInfo.Name.EndsWith(".meta"))
            {
                continue;
            }
            //排除 配置清单  非配置文件的  Hash值
            if (fileInfo.Name.EndsWith(".manifest"))
            {
                continue;
            }
            // Uses the same filters as traverseDir (.meta and .manifest skipped); the completion
            // count relies on both matching.
            abCount++;

        }
        foreach (DirectoryInfo subDir in dirInfo)
        {
            FileCount(subDir);
        }

    }
    /// <summary>
    /// 遍历文件夹及文件
    /// </summary>
    /// <param name="Dir"></param>
    private void traverseDir(DirectoryInfo Dir)
    {

        DirectoryInfo[] dirInfo = Dir.GetDirectories();
        FileInfo[] file = Dir.GetFiles();
        foreach (DirectoryInfo subDir in dirInfo)
        {
            traverseDir(subDir);
         
        }
        foreach (FileInfo fileInfo in file)
        {

            //排除 配置文件
            if (fileInfo.Name.EndsWith(".meta"))
            {
                continue;
            }

            //排除 配置清单  非配置文件的  Hash值
            if (fileInfo.Name.EndsWith(".manifest"))
            {
                continue;
            }
            traverseFile(fileInfo);
        }
    }

    /// <summary>
    /// 获取Hash值
    /// </summary>
    /// <param name="File"></param>
    private void traverseFile(FileInfo File)
    {
        AssetBundle AB = AssetBundle.LoadFromFile(File.Directory + "/" + File.Name);
        if (AB == null)
        {
            Debug.Log("Name:" + File.Name + "  加载失败");
            // It was counted by FileCount but gets no manifest coroutine, so it leaves the count.
            abCount--;
            return;
        }

        ABInfo abInfo = new ABInfo();
        abInfo.name = File.Name;
        abInfo.reslist = AB.GetAllAssetNames();

        // Keyed by the bundle's instance ID so its manifest coroutine can find this entry again.
        abList.Add(AB.GetInstanceID(), abInfo);

        // Each bundle's manifest sits beside it, named as the bundle plus ".manifest".
        StartCoroutine(LoadManifest(AB.GetInstanceID(), File.Directory + "/" + File.Name + ".manifest"));
        // Only its names are needed, and a bundle still loaded can't be loaded by the next SaveConfig.
        AB.Unload(false);
    }
    /// <summary>
    /// 保存AB包配置
    /// </summary>
    private void saveConfig()
    {

        // Writes one JSON line, {"version":..., "abList":[{name, reslist}, ...]}, to
        // persistentDataPath.xml.
        List<ABInfo> reslist = new List<ABInfo>();
        foreach (KeyValuePair<int, ABInfo> item in abList)
        {
            reslist.Add(item.Value);
        }

        Dictionary<string, object> ctx = new Dictionary<string, object>();
        ctx.Add("version", version);
        ctx.Add("abList", reslist);

        string[] lines = new string[] { JsonConvert.SerializeObject(ctx) };



        Debug.Log("-----全部生成完成-----");

        Debug.Log(lines);

        File.WriteAllLines(Application.persistentDataPath + "/persistentDataPath.xml", lines);
    }

    IEnumerator LoadManifest(int key, string url)
    {
        WWW w = new WWW(url);
        // A failed request has no text, so its bundle is dropped below and still counted.
        if (w.error != null)
        {
            Debug.Log(w.error);
        }
        while (!w.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        // A manifest without "serializedVersion" drops its bundle from the output.
        if (w.text.Contains("serializedVersion"))
        {
            // Takes the text after "serializedVersion:", cuts it at "TypeTreeHash:", then reads
            // what follows "Hash:".
            string text = w.text.Replace("serializedVersion:", "@").Split('@')[1];
            string text1 = text.Replace("TypeTreeHash:", "@").Split('@')[0];
            string Hash = text1.Replace("Hash:", "@").Split('@')[1];
        }
        else
        {
            abList.Remove(key);
        }
        // Every manifest counts here, kept or dropped, so the config is saved once, after the last
        // one.
        HashCount++;

        if (HashCount == abCount)
        {
            //全部 AB 类文件生成 Hash值 
            saveConfig();
        }
    }
}
