/*
 * One configuration table: a list of typed rows filled from JSON arrays and searched linearly by
 * field value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using UnityEngine;
public class Tabel
{
	public string name = string.Empty;

	private List<APIBase> apiList = new List<APIBase>();

    public Tabel()
    {

    }

	/// <summary>
	/// Each JSON object becomes a new T. Only keys that name a public property of T are kept; each
	/// value is converted from its string form to that property's type and stored both in the
	/// property and in Key. A key with no matching property is dropped, so lookups cannot find it.
	/// </summary>
	public void addNode<T>(JsonData list) where T : APIBase, new()
	{
		for (int i = 0; i < list.Count; i++)
		{
			T t = new T();
			IDictionary dictionary = list[i];
			Type type = t.GetType();
			foreach (string key in dictionary.Keys)
			{
				PropertyInfo property = type.GetProperty(key);
				if (property != null)
				{
					t.Key.Add(key, Convert.ChangeType(dictionary[key].ToString(), property.PropertyType));
                    property.SetValue(t, Convert.ChangeType(dictionary[key].ToString(), property.PropertyType), null);
				}
			}
			this.apiList.Add(t);
		}
	}

	public List<APIBase> getNodeList()
	{
		return this.apiList;
	}

	public APIBase getNode(List<string> keys, List<object> values)
	{
		for (int i = 0; i < this.apiList.Count; i++)
		{
			for (int j = 0; j < keys.Count; j++)
			{
				// Values are compared as strings, so an int 3 matches a value of "3". A row that
				// lacks a key throws instead of being skipped, and an empty keys list matches
				// nothing.
				if (this.apiList[i].Key[keys[j]].ToString() != values[j].ToString())
				{
					break;
				}
				if (j == keys.Count - 1)
				{
					return this.apiList[i];
				}
			}
		}
		return null;
	}

	public APIBase getNode(string key, object value)
	{
		for (int i = 0; i < this.apiList.Count; i++)
		{
			if (this.apiList[i].Key[key].ToString() == value.ToString())
			{
				return this.apiList[i];
			}
		}
		return null;
	}

	public APIBase getNode(int id)
	{
		for (int i = 0; i < this.apiList.Count; i++)
		{
			if (int.Parse(this.apiList[i].Key["ID"].ToString()) == id)
			{
				return this.apiList[i];
			}
		}
		return null;
	}
}
