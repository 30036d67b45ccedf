/*
 * initRoot turns a GameObject into the UI root singleton, adding SoundManager and an inactive
 * cache layer where removed views are kept alive but hidden; Update forwards each frame's delta
 * time to Juggler.
 */
using UnityEngine;


public class UIRoot : MonoBehaviour {
	
	private static UIRoot _instance;
	public Transform root;
	
	public static UIRoot instance {
		get { return UIRoot._instance; }
	}
	
	/**
	 * 初始化节点
	 */
	public static void initRoot(GameObject go) {
		SoundManager.instance = go.AddComponent<SoundManager>();
		_instance = go.AddComponent<UIRoot>();
		_instance.root = go.transform;
		
		_instance.cacheLayer = new ViewLayer(_instance.root, 2);
		_instance.cacheLayer.go.name = "cacheLayer";
		_instance.cacheLayer.go.SetActive(false);

	}
	
	private ViewLayer cacheLayer;
	public void addToCache(GameObject go) {
		go.transform.SetParent(cacheLayer.go.transform);
	}
	
	void Update() {
		Juggler.instance.Run(Time.deltaTime);
	}
}
