using System;
using System.Collections.Generic;

/// <summary>
/// Base of the models that ModelManager keeps; the clock reaches each through its manager.
/// </summary>
public class modelBase
{
    public virtual void advanceTime(int time)
    {
    }

    public virtual void timeRun()
    {
    }
}

/// <summary>
/// Holds one model per type, made on first use.
/// </summary>
public class ModelManager
{
    private static ModelManager _instance;

    private Dictionary<Type, modelBase> modelList = new Dictionary<Type, modelBase>();

    public static ModelManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ModelManager();
            }
            return _instance;
        }
    }

    public T getModel<T>() where T : modelBase, new()
    {
        if (!modelList.ContainsKey(typeof(T)))
        {
            modelList.Add(typeof(T), new T());
        }
        return modelList[typeof(T)] as T;
    }

    public void advanceTime(int time)
    {
        foreach (modelBase model in new List<modelBase>(modelList.Values))
        {
            model.advanceTime(time);
        }
    }

    public void timeRun()
    {
        foreach (modelBase model in new List<modelBase>(modelList.Values))
        {
            model.timeRun();
        }
    }
}
