/*
 * Base for value objects, with reflection helpers that copy JSON keys onto same-named properties
 * and read properties by name.
 */
using System;
using System.Collections.Generic;
using LitJson;
using System.Collections;
using System.Reflection;

public class VO
{
    public VO()
	{
	}


    public static void update(object obj, JsonData value,Type type=null )
    {
        IDictionary dic = value;

        if (type == null)
            type = obj.GetType();

        foreach (string key in dic.Keys)
        {
            PropertyInfo p = type.GetProperty(key);
            // Keys without a public property of that exact name are ignored, fields and
            // LitJson-typed properties are never set, and each value is converted from its string
            // form, e.g. "12" into an int.
            if (p != null && p.PropertyType.Namespace != "LitJson")
            {
                p.SetValue(obj, Convert.ChangeType(dic[key].ToString(), p.PropertyType), null);
            }
            

        }

    }

    public int getIntV(string key)
    {
        // Throws if the property is missing or holds null.
        return int.Parse(this.GetType().GetProperty(key).GetValue(this,null).ToString());
    }

    public string getStrV(string key)
    {
        return this.GetType().GetProperty(key).GetValue(this,null).ToString();
    }



}
