/*
 * Binds an object's properties to a GameObject's descendants by name, root included: each property
 * named like a child receives that child's component of the property's type.
 */
using UnityEngine;
using System.Reflection;

/**
 * 视图映射
 */
public class ViewMapping {
	public ViewMapping() {
		
	}
	
	/**
	 * 映射C#对象 
	 * @param mc
	 */
	public static void mapping(object t, GameObject go) {
		if (t == null || go == null) {
			return;
		}
		Transform[] trans = go.GetComponentsInChildren<Transform>();
		System.Type type = t.GetType();
		foreach (Transform tran in trans) {
			PropertyInfo property = type.GetProperty(tran.name);
			if (property != null) {
				property.SetValue(t, tran.GetComponent(property.PropertyType), null);
			}
		}
	}
}
