/*
 * Singleton registry of views keyed by type name and of layers keyed by ID. openView creates or
 * reuses one instance per view type. getLayer creates missing layers on demand and keeps their
 * sibling order by ascending ID. closeLayer, advanceTime and timeRun act only on views that are
 * shown.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/**
 * 视图管理类
 */
public class ViewManager {
	
	private static ViewManager _instance;
	
	/** 视图列表 */
	private Dictionary<string,ViewBase> viewList = new Dictionary<string,ViewBase>();
	
	/** 图层列表 */
	private List<ViewLayer> layerList = new List<ViewLayer>();
	
	public static ViewManager instance {
		get {
			if (_instance == null) {
				_instance = new ViewManager();
			}
			return _instance;
		}
	}
	
	/**
	 * 打开一个视图
	 * @param c 视图类
	 */
	public void openView<T>() where T:ViewBase, new() {
		Type tType = typeof(T);
		string key = tType.ToString();
		if (!this.viewList.ContainsKey(key)) {
			this.viewList.Add(key, new T());
		}
		this.viewList[key].openView();
	}
	
	/// <summary>
	/// If a view of the same type is already registered, that instance is opened and v is ignored.
	/// </summary>
	public void openView(ViewBase v) {
		Type tType = v.GetType();
		string key = tType.ToString();
		if (!this.viewList.ContainsKey(key)) {
			this.viewList.Add(key, v);
		}
		this.viewList[key].openView();
	}
	
	/**
	 * 关闭视图
	 * @param c
	 */
	public void closeView<T>() {
		Type tType = typeof(T);
		string key = tType.ToString();
		if (this.viewList.ContainsKey(key)) {
			this.viewList[key].closeView();
		}
	}
	
	public T getView<T>() where T:ViewBase {
		Type tType = typeof(T);
		string key = tType.ToString();
		if (this.viewList.ContainsKey(key))
			return this.viewList[key] as T;
		else
			return null;
	}
	
	/**
	 * 获取图层
	 */
	public ViewLayer getLayer(int layerID) {
		ViewLayer newLayer = null;
		for (int i=0; i < layerList.Count; i++) {
			if (layerList[i].Layer == layerID) {
				newLayer = layerList[i];
				break;
			}
		}
		if (newLayer == null) {
			newLayer = new ViewLayer(UIRoot.instance.root, layerID);
			this.layerList.Add(newLayer);
			// Sorting by Layer and then setting every sibling index keeps sibling order matching
			// the IDs: adding layer 150 next to 100 and 200 gives indices 0, 1 and 2.
			layerList = layerList.OrderBy(a => a.Layer).ToList();
		}
		for (int i=0;i<layerList.Count;i++) {
			layerList[i].go.transform.SetSiblingIndex(i);
		}
		return newLayer;
	}
	
	/**
	 * 关闭图层上所有视图
	 * @param layerID
	 */
	public void closeLayer(int layerID) {
		// Values are copied to a list first so the loop is not broken if a closeView callback
		// changes the dictionary.
		foreach (ViewBase vBase in viewList.Values.ToList()) {
			if (vBase.LayerID == layerID && vBase.isShow)
				vBase.closeView();
		}
	}
	public void advanceTime(int time) {
		foreach (ViewBase vBase in viewList.Values.ToList()) {
			if (vBase.isShow)
				vBase.advanceTime(time);
		}
	}
	
	public void timeRun() {
		foreach (ViewBase vBase in viewList.Values.ToList()) {
			if (vBase.isShow)
				vBase.timeRun();
		}
	}
}
