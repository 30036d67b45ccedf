/*
 * Builds a full-stretch UI container for one sort value, placed under the root at depth
 * Common.MaxLayer minus sort so each sort gets its own z. addChild reparents an object and keeps
 * its layout; removeChild parks the object in UIRoot's cache.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewLayer {
	
	public int Layer = 0;
	public GameObject go;
	public ViewLayer(Transform root , int sort) {
		go = new GameObject("Canvas" + sort);
		go.layer = LayerMask.NameToLayer("UI");
		go.transform.SetParent(root);
		go.transform.position = go.transform.parent.TransformPoint(new Vector3(0, 0, Common.MaxLayer - sort));
		this.Layer = sort;
		RectTransform rect = go.AddComponent<RectTransform>();
		rect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
		rect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
		rect.anchorMin = Vector2.zero;
		rect.anchorMax = Vector2.one;
		rect.pivot = new Vector2(0, 1);
		rect.localScale = new Vector3(1, 1, 1);
	}
	
	public void addChild(GameObject child, int sort = 0) {
		if (child == null)	return;
		// Anchored position, size and scale are saved before SetParent and written back after it,
		// because reparenting and the world-position reset below would otherwise change them.
		Vector3 pos = Vector3.zero;
		Vector2 size = Vector2.zero;
		Vector3 defaultSc = Vector3.one;
		if (child.GetComponent<RectTransform>() != null) {
			pos = child.GetComponent<RectTransform>().anchoredPosition;
			size = child.GetComponent<RectTransform>().sizeDelta;
			defaultSc = child.GetComponent<RectTransform>().localScale;
		} else {
			pos = child.transform.localPosition;
			defaultSc = child.transform.localScale;
		}
		child.transform.SetParent(go.transform);
		child.transform.position = child.transform.parent.TransformPoint(new Vector3(0, 0, 0));
		if (child.GetComponent<RectTransform>() != null) {
			child.GetComponent<RectTransform>().anchoredPosition = pos;
			child.GetComponent<RectTransform>().sizeDelta = size;
			child.GetComponent<RectTransform>().localScale = defaultSc;
		} else {
			child.transform.localPosition = pos;
			child.transform.localScale = defaultSc;
		}
	}
	
	public void removeChild(GameObject child) {
		if (child == null)	return;
		UIRoot.instance.addToCache(child);
	}
}
