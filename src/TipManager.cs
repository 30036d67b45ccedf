/*
 * Shows hover tooltips for registered UI objects and changes the cursor over objects flagged as
 * buttons. addTip stores a tip ID and payload per object instance ID, and ButtonMode stores a
 * cursor flag per object; both add a 2D box collider so the object can be hit. Each advanceTime
 * call casts a 2D ray at the mouse and tracks which registered object is under it. Once a
 * countdown from 100 reaches zero it opens that object's tip. Tips are reused from a pool keyed by
 * tip class and follow the mouse on the Tip layer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using wage;

// 弹出提示
public class TipManager : ICycle {
	
	private static TipManager _instance;

	/// <summary>
	/// Instance ID of the hovered registered object, with 0 meaning none; closeTip resets it, and
	/// the check before openTip depends on that reset.
	/// </summary>
	private int indexGOID;		// 当前对象的实例ID
	private TipBase indexTip;		// 当前弹出框
	private int WaitTime;

	// 数据
	private Dictionary<int,List<object>> tipList = new Dictionary<int,List<object>>();

	private Dictionary<string,TipBase> tipPool = new Dictionary<string,TipBase>();	// 弹出对象池

	public TipManager() {

	}
	
	public static TipManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance=new TipManager();
			}
			return _instance;
		}
	}
	
	/**
	 * 添加弹出提示信息
	 * @param tipID 提示id
	 * @param go 目标对象
	 * @param obj 数据
	 */
	public void addTip(int tipID,GameObject go,object obj = null) {
		TipAPI api = Config.instance.getApiNode(Config.Tip, tipID) as TipAPI;
		if(api == null)	return;

		addBoxCollider(go);

		// Registering the same object again replaces its entry, a two-item list [tipID, obj] that
		// openTip reads by index.
		if(tipList.ContainsKey(go.GetInstanceID()))
			tipList[go.GetInstanceID()] = new List<object>(){tipID,obj};
		else
			tipList.Add(go.GetInstanceID(),new List<object>(){tipID,obj});
	}

	/// <summary>
	/// The collider takes the RectTransform's size and is offset by half the width to the right and
	/// half the height down. For example, a 200x40 rect gets offset (100, -20), which covers the
	/// rect when its pivot is top-left.
	/// </summary>
	private static void addBoxCollider(GameObject go) {
		BoxCollider2D boxCollider2D = go.GetComponent<BoxCollider2D>();
		if (boxCollider2D == null) {
			RectTransform rect = go.GetComponent<RectTransform>();
			boxCollider2D = go.AddComponent<BoxCollider2D>();
			boxCollider2D.size = rect.sizeDelta;
			boxCollider2D.offset = new Vector2(boxCollider2D.size.x / 2, -boxCollider2D.size.y / 2);
		}
	}

	public void advanceTime(int time) {
		// 距离检测
		this.WaitTime -= time;

		// The z component is dropped so the ray starts on the UI plane; the object hit decides
		// both the tip and the cursor.
		Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 pos = new Vector3(mousePosition.x, mousePosition.y, 0);
		Vector3 farAwayPos = new Vector3(mousePosition.x, mousePosition.y, -9999);
		
		RaycastHit2D raycastHit2D = Physics2D.Raycast(pos, farAwayPos, 0.1f);
		if (raycastHit2D) {
			GameObject go = raycastHit2D.collider.gameObject;
			if (tipList.ContainsKey(go.GetInstanceID())) {
				// Moving onto a different registered object closes the current tip and restarts
				// the 100-unit delay, so a tip appears only after the pointer rests. Staying on
				// the same object lets the countdown keep running.
				if (this.indexGOID != go.GetInstanceID()) {
					this.closeTip();
					this.WaitTime = 100;
					this.indexGOID = go.GetInstanceID();
				}
			} else {
				this.closeTip();
			}
			if (TipManager.buttonModes.ContainsKey(go.GetInstanceID())) {
				CursorStyle(TipManager.buttonModes[go.GetInstanceID()]);
			} else {
				CursorStyle(false);
			}
		} else {
			this.closeTip();
			CursorStyle(false);
		}

		// WaitTime keeps dropping on every call, so while hovering, openTip is reached each frame
		// after the delay; it returns early while a tip is already shown.
		if (this.indexGOID != 0 && this.WaitTime <= 0)
			this.openTip();
		
		// 跟随视图
		if (this.indexTip) {
			this.updatePosition();
			this.indexTip.advanceTime(time);
		}
	}

	/// <summary>
	/// Reuses a pooled tip of the same TipClass; if the pool has none, a new tip of that class is made.
	/// </summary>
	private void openTip() {
		if (this.indexTip)	return;

		// The config entry is looked up again from the stored tip ID. The pool holds one instance
		// per TipClass, and a new tip is made by resolving TipClass as a type name and adding it
		// as a component.
		TipAPI api = Config.instance.getApiNode(Config.Tip, (int)this.tipList[this.indexGOID][0]) as TipAPI;

		if (this.tipPool.ContainsKey(api.TipClass)) {
			this.indexTip = this.tipPool[api.TipClass];
			this.tipPool.Remove(api.TipClass);
		} else {
			GameObject go = new GameObject(api.TipClass);
			go.AddComponent<RectTransform>();
			this.indexTip = go.AddComponent(Type.GetType(api.TipClass)) as TipBase;
		}
		if(this.indexTip) {
			FrameCore.instance.View.getLayer(PanelLayer.Tip).addChild(this.indexTip.gameObject);
			indexTip.formatData(api, this.tipList[this.indexGOID][1]);
			indexTip.formatView();
			this.updatePosition();
		}
	}

	private void closeTip() {
		// indexGOID is cleared first so a pending countdown cannot open a tip. The shown tip then
		// returns to the pool and leaves the Tip layer.
		this.indexGOID = 0;

		if (this.indexTip == null)	return;

		this.tipPool.Add(this.indexTip.api.TipClass,this.indexTip);

		FrameCore.instance.View.getLayer(PanelLayer.Tip).removeChild(this.indexTip.gameObject);
		indexTip = null;
	}

	private void updatePosition()
	{
		Vector3 mouse=Input.mousePosition;
		// Mouse pixels are scaled to the Common.W by Common.H design space and offset 15 right and
		// 15 down. They are then clamped: x stays at least 10 from the right edge, and y stays at
		// least the tip height above the bottom before being shifted by -Common.H for the layer's
		// top-left pivot. With W=1000, a 2000-pixel-wide screen and mouse x 1900, the scaled x is
		// 950, plus 15 gives 965, and a 200-wide tip is clamped to 790.
		mouse.x = mouse.x * Common.W / Screen.width;
		mouse.y = mouse.y * Common.H / Screen.height;
		Vector2 size= this.indexTip.gameObject.GetComponent<RectTransform>().sizeDelta;
		mouse.x=Math.Min(Common.W - size.x - 10,mouse.x + 15);
		mouse.y=Math.Max(size.y,mouse.y - 15) - Common.H;
		this.indexTip.transform.position = FrameCore.instance.View.getLayer(PanelLayer.Tip).go.transform.TransformPoint(mouse);
	}

	public void timeRun()
	{
		if (indexTip)
			indexTip.timeRun();
	}

	private static Dictionary<int, bool> buttonModes = new Dictionary<int, bool>();

	public static void ButtonMode(GameObject go, bool value = true) {
		addBoxCollider(go);

		if (buttonModes.ContainsKey(go.GetInstanceID()))
			buttonModes[go.GetInstanceID()] = value;
		else
			buttonModes.Add(go.GetInstanceID(), value);
	}
	
	Texture2D overStyle;
	Vector2 padding = new Vector2(6, 0);
	/// <summary>
	/// The override cursor texture is loaded on first use and cached; false restores the default
	/// cursor, and both cases use the same hotspot padding.
	/// </summary>
	private void CursorStyle(bool isHead) {
		if (isHead) {
			if (overStyle == null)
				overStyle = Resources.Load("UIRes/Public/overStyle", typeof(Texture2D)) as Texture2D;
			Cursor.SetCursor(overStyle, padding, CursorMode.ForceSoftware);
			return ;
		}
		Cursor.SetCursor(null, padding, CursorMode.ForceSoftware);
	}

}
