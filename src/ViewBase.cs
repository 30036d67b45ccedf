/*
 * Base class for UI views, which load a prefab from Resources by type name and live on a numbered
 * layer. openView builds the object once, binds child properties and may add a full-screen click
 * blocker. It then calls showUIGameObject, which closes other views on the layer when the view is
 * exclusive, attaches it to the layer and registers it with Juggler. closeView reverses this.
 * Subclasses set the protected flags in initialize, which runs inside the constructor, and react
 * in onCreate, onOpen and onClose.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using wage;

public class ViewBase : ICycle {
	
	public ViewBase() {
		// The type name becomes the default Resources path; initialize runs after this, so a
		// subclass can still change uiPath and its flags there.
		this.viewName = this.GetType().ToString();
		this.uiPath = this.viewName;
		initialize();
	}
	
	// 视图层级ID
	protected int _LayerID = -1;
	// 独占唯一
	protected bool _isExclusive = true;
	// 第一次开启
	protected bool _isNew = true;
	protected bool _isShow = false;
	// 模态
	protected bool _keepOut = true;
	// 快速关闭
	protected bool _quickExit = true;
	// 等待弹出
	protected bool _waitSend = false;
	// 每次都需要等待
	protected bool _EveryTime = false;
	public GameObject gameObject;
	public string viewName = "";
	public Transform transform;
	public string uiPath = "";
	
	
	/**
	 * 是否显示了
	 */
	public bool isShow {
		get {
			return _isShow;
		}
	}
	
	/**
	 * 图层标示
	 */
	public int LayerID {
		get {
			return _LayerID;
		}
	}
	
	/**
	 * 独占
	 */
	public bool isExclusive {
		get {
			return _isExclusive;
		}
	}
	
	/**
	 * 是否新视图
	 */
	public bool isNew {
		get {
			return _isNew;
		}
	}
	
	/**
	 * 模态页面
	 */
	public bool keepOut {
		get {
			return _keepOut;
		}
	}
	
	public bool waitSend {
		get {
			return _waitSend;
		}
	}
	
	public bool EveryTime {
		get {
			return _EveryTime;
		}
	}
	
	public virtual void advanceTime(int time) {
		return;
	}
	
	public virtual void timeRun() {
		return;
	}
	
	/**
	 * 打开窗体
	 */
	public void openView() {
		//重复调用  立即退出
		if (this.isShow) {
			return;
		}
		
		// The prefab is loaded and set up only on the first open; later opens reuse the same
		// object.
		if (this.gameObject == null && !string.IsNullOrEmpty(uiPath)) {
			UnityEngine.Object assetObject = Resources.Load(uiPath);
			
			GameObject gameobject = assetObject != null ? UnityEngine.Object.Instantiate(assetObject) as GameObject : null;
			if (gameobject == null) {
				FrameCore.instance.Msg.addMsg("未找到对象：" + uiPath);
				return ;
			}
			// For modal views whose root has no 2D collider, a design-size trigger collider with a
			// panelBack image is inserted as the first child, behind the content, to catch clicks
			// outside it. With _quickExit set, such a click calls closeView.
			if (keepOut) {
				if (gameobject.GetComponent<BoxCollider2D>() == null) {
					GameObject go = new GameObject("ViewObstructImage");
					go.layer = LayerMask.NameToLayer("UI");
					go.transform.SetParent(gameobject.transform);
					go.transform.SetAsFirstSibling();
					RectTransform rectTransform = go.AddComponent<RectTransform>();
					rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
					rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
					rectTransform.anchorMin = Vector2.zero;
					rectTransform.anchorMax = Vector2.one;
					rectTransform.pivot = new Vector2(0, 1);
					rectTransform.localScale = new Vector3(1, 1, 1);
					BoxCollider2D boxCollider2D = go.AddComponent<BoxCollider2D>();
					boxCollider2D.size = new Vector2(Common.W, Common.H);
					boxCollider2D.offset = new Vector2(Common.W / 2, - Common.H / 2);
					boxCollider2D.isTrigger = true;
					
					Texture2D tex = Resources.Load("Public/panelBack", typeof(Texture2D)) as Texture2D;
					Image img = go.AddComponent<Image>();
					img.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
					img.transform.SetSiblingIndex(0);
					if (_quickExit) // 点击关闭
					{
						QuickExit qe = go.AddComponent<QuickExit>();
						qe.action = closeView;
					}
				}
			}
			gameObject = gameobject;
			transform = gameobject.transform;
			ViewMapping.mapping(this, gameobject);
			this.onCreate();
		}
		showUIGameObject();
		// When waiting applies, on the first open or on every open with EveryTime, the view stays
		// inactive and the wait view opens; ShowView later reveals the view and closes the wait
		// view.
		if (this.waitSend) {
			if ((this.isNew || this.EveryTime)) {
				gameObject.SetActive(false);
				this.Core.openView<View_WaitSend>();
			}
		}
		this.onOpen();
		// _isNew is cleared only after onOpen, so onOpen still sees the first-open state.
		this._isNew = false;
	}
	
	/**
	 * 显示
	 */
	protected void showUIGameObject() {
		if (this.isShow) {
			return;
		}
		
		if (this.isExclusive) {
			ViewManager.instance.closeLayer(LayerID);
		}
		RectTransform rect = gameObject.GetComponent<RectTransform>();
		rect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
		rect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
		rect.anchorMin = Vector2.zero;
		rect.anchorMax = Vector2.one;
		rect.pivot = new Vector2(0, 1);
		rect.localScale = new Vector3(1, 1, 1);

		ViewManager.instance.getLayer(this.LayerID).addChild(this.gameObject);
		
		Juggler.instance.addView(this);
		this._isShow = true;
	}
	
	/**
	 * 主动关闭
	 */
	public virtual void closeView() {
		// Repeated closes are ignored. The object is parked in the cache layer rather than
		// destroyed, so the next openView reuses it.
		if (!this.isShow) {
			return;
		}
		ViewManager.instance.getLayer(this.LayerID).removeChild(this.gameObject);
		
		Juggler.instance.removeView(this);
		this._isShow = false;
		this.onClose();
	}
	
	public void ShowView() {
		gameObject.SetActive(true);
		this.Core.closeView<View_WaitSend>();
	}
	
	public FrameCore Core {
		get {
			return FrameCore.instance;
		}
	}
	
	protected virtual void initialize() {
		
	}
	
	protected virtual void onCreate() {
		
	}
	
	protected virtual void onOpen() {
		
	}
	
	protected virtual void onClose() {
		
	}
}
