/*
 * Static helpers for UI code, mostly working on prefabs, list layouts, text widths, button states
 * and mouse-relative placement, plus a few config, file and random-number utilities.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using wage;

public class Unit 
{

	public Unit () {
	} 

	/// <summary>
	/// The path gets the Assets/Resources/ prefix and .prefab suffix. The instance is pinned to its
	/// parent's top-left with a top-left pivot and unit scale, and T's properties are bound to
	/// child objects by name. A failed load returns null.
	/// </summary>
	public static T CreatePrefab<T>(string url) where T : MonoBehaviour {
		Object res = ResourceManager.load("Assets/Resources/" + url + ".prefab");
		if (res) {
			GameObject go = Object.Instantiate(res) as GameObject;
			T t = go.AddComponent<T>();
			RectTransform trans = go.transform.GetComponent<RectTransform>();
			trans.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
			trans.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
			trans.pivot = new Vector2(0, 1);
			trans.localScale = new Vector3(1, 1, 1);
			ViewMapping.mapping(t, go);
			return t;
		} else {
			return null;
		}
	}

	/// <summary>
	/// Uses the same load as CreatePrefab but makes no layout changes and binds no properties.
	/// </summary>
	public static T CreateSimplePrefab<T>(string url) where T : MonoBehaviour {
		Object res = ResourceManager.load("Assets/Resources/" + url + ".prefab");
		if (res) {
			GameObject go = Object.Instantiate(res) as GameObject;
			T t = go.AddComponent<T>();
			
			return t;
		} else {
			return null;
		}
	}

	/// <summary>
	/// Node i shows dataList[i]. Surplus nodes are removed from the end into the cache and pool,
	/// and pooled nodes are taken from the front, so they are reused first-in-first-out.
	/// </summary>
	public static void setGridListData<T>(List<VO> dataList, List<T> nodeList, List<T> nodePool, string nodePrefab,
		Transform Parent, int LineCount, int nodeH, System.Action<VO> clickBack = null, bool Resize = true) where T : MonoBehaviour,IAutoLayoutNode {
		
		for (int i=0;i < dataList.Count;i++) {
			T node;
			if (nodeList.Count > i) {
				node = nodeList[i];
			} else {
				if(nodePool.Count > 0)
				{
					node = nodePool[0];
					nodePool.RemoveAt(0);
				}
				else
					node = Unit.CreatePrefab<T>(nodePrefab);
				nodeList.Add(node);
				// Only newly added nodes are reparented and reset; existing nodes keep their
				// transforms.
				node.transform.SetParent(Parent);
				node.transform.localPosition = new Vector3(0,0,0);
				node.transform.localScale = new Vector3(1, 1, 1);
			}
			node.SetData(dataList[i],clickBack);
		}
		while (nodeList.Count > dataList.Count) {
			UIRoot.instance.addToCache(nodeList[nodeList.Count - 1].gameObject);
			nodePool.Add(nodeList[nodeList.Count-1]);
			nodeList.RemoveAt(nodeList.Count - 1);
		}
		
		if (Resize) {
			Vector2 size = Parent.GetComponent<RectTransform>().sizeDelta;
			
			// An empty list collapses the parent's height to 0. Without a GridLayoutGroup the
			// height is left unchanged.
			if (nodeList.Count == 0) {
				size.y = 0;
			} else {
				GridLayoutGroup lg = Parent.GetComponent<GridLayoutGroup>();
				if (lg != null) {
					// The row count is the node count divided by LineCount, rounded up, and the
					// height adds spacing between rows. For example, 7 nodes at 3 per line with
					// nodeH 50 and spacing 10 gives 3 rows and 3*50+2*10 = 170.
					int lineCount = (int)System.Math.Ceiling(System.Convert.ToDouble(nodeList.Count) / LineCount);
					size.y = lineCount * nodeH + System.Math.Max(0, lineCount - 1) * lg.spacing.y;
				}
			}
			Parent.GetComponent<RectTransform>().sizeDelta = size;
		}
	}

	public static List<VO> FormatList<T>(List<T> list) {
		List<VO> VOlist = new List<VO>();
		for (int i=0;i<list.Count;i++) {
			// Each item is cast with as, so items that are not VO become null entries rather than
			// being skipped.
			VOlist.Add(list[i] as VO);
		}
		return VOlist;
	}

	/// <summary>
	/// The width changes only when the measured width falls outside the range: below minW it is
	/// raised, above maxW it is lowered, and otherwise the current width is kept.
	/// </summary>
	public static void setText(Text txt, string value, int maxW = 200, int minW = 100) {
		int w = getTextWidth(value, txt.fontSize);
		Vector2 sizeDelta = txt.rectTransform.sizeDelta;
		if (w < minW) {
			sizeDelta.x = minW;
		} else if (w > maxW) {
			sizeDelta.x = maxW;
		}
		txt.rectTransform.sizeDelta = sizeDelta;
		txt.text = value;
	}

	/// <summary>
	/// Asks the font to render the characters at this size so their metrics are available, then
	/// sums each character's advance.
	/// </summary>
	public static int getTextWidth(string value, int size = 14) {
		Font font = Resources.Load<Font>("Font/minijianchuyuan");
		font.RequestCharactersInTexture(value, size, FontStyle.Normal);
		CharacterInfo characterInfo;
		float w = 0;
		for (int i=0;i<value.Length;i++) {
			font.GetCharacterInfo(value[i], out characterInfo, size);
			w += characterInfo.advance;
		}
		return (int)w;
	}

	/// <summary>
	/// Arrays return false before the IDictionary cast, so only object-typed JsonData is checked
	/// for the key.
	/// </summary>
	public static bool hasKey(JsonData value, string key) {
		if (value == null)
			return false; 
		if (value.GetJsonType() == JsonType.Array)	return false;
		IDictionary dic = (IDictionary)value;
		return dic.Contains(key);
	}

	/// <summary>
	/// Both axes scale by the width ratio. The clamps use the smaller of the design width and the
	/// screen width, and the larger of the design height and the scaled screen height.
	/// </summary>
	public static void setPosition(Transform target,Transform parent, int gapX = 10,int gapY = 10) {
		Vector3 mouse = Input.mousePosition;
		float ratio = (float) Common.W / Screen.width;

		mouse.x *= ratio;
		mouse.y *= ratio;
		Vector2 size = target.GetComponent<RectTransform>().sizeDelta;
		mouse.x = System.Math.Min(System.Math.Min(Common.W, Screen.width) - size.x - gapX, mouse.x + gapX);
		mouse.y = System.Math.Max(size.y, mouse.y - gapY) - System.Math.Max(Common.H, Screen.height * ratio);
		target.position = parent.TransformPoint(mouse);
	}

	/// <summary>
	/// Returns early when the button is already in the requested state. Enabling maps button1 to
	/// button3 back to their own sprites, while disabling swaps in button4. The old sprite name is
	/// copied onto the new sprite so a later enable knows which sprite to restore.
	/// </summary>
	public static void ButtonEnabled(Button but, bool state) {
		if (but.GetComponent<Button>().enabled == state)	return;
		but.GetComponent<Button>().enabled = state;
		Image img = but.GetComponent<Image>();
		string name = img.sprite.name;
		if (state) {
			switch (name) {
			case "button1":
				img.sprite = Assets.getSprite("Assets/Resources/Public/button1.png");
				break;
			case "button2":
				img.sprite = Assets.getSprite("Assets/Resources/Public/button2.png");
				break;
			case "button3":
				img.sprite = Assets.getSprite("Assets/Resources/Public/button3.png");
				break;
			}
		} else {
			img.sprite = Assets.getSprite("Assets/Resources/Public/button4.png");
		}

		img.sprite.name = name;
		but.enabled = state;
	}

	/// <summary>
	/// true removes the material so the image draws normally; false applies the gray material.
	/// </summary>
	public static void ImageGray(Image img, bool state) {
		if (state)
			img.material = null;
		else
			img.material = ResourceManager.load("Assets/Resources/Public/Shader/Gray.mat") as Material;
	}

	/*
	 * 获取科技等级
	 * @param type 1为农业2为工业
	 */
	public static int getScienceMaxLV(int type) {
		// Returns the highest LV among Science config entries of the given type, or 0 when none
		// match.
		int LV = 0;
		List<APIBase> list = Config.instance.getApiList(Config.Science);
		for (int i=0;i<list.Count;i++) {
			if ((list[i] as ScienceAPI).Type == type) {
				LV = System.Math.Max(LV, (list[i] as ScienceAPI).LV);
			}
		}
		return LV;
	}

	/// <summary>
	/// Reads the whole file into one array sized from its length, using a single Read call.
	/// </summary>
	public static byte[] ReadFile(string url) {
		FileStream fileStream = new FileStream(url, FileMode.Open, FileAccess.Read);
		fileStream.Seek(0, SeekOrigin.Begin);
		byte[] currentData = new byte[fileStream.Length];
		fileStream.Read(currentData, 0, (int)fileStream.Length);
		fileStream.Close();
		fileStream.Dispose();
		fileStream = null;
		return currentData;
	}

	/// <summary>
	/// Splits value into count random parts that sum to value. Each part is the average plus or
	/// minus up to a quarter of it, capped by the remainder, and the last part takes the rest. For
	/// example, 100 over 4 gives an average of 25 and a spread of about 6, so parts such as 30, 20,
	/// 27 and then 23. Negative input is split by magnitude and each part negated; count 0 gives an
	/// empty list.
	/// </summary>
	public static List<int> getSplitValue(int value, int count) {
		bool negative = false;
		if (value < 0) {
			negative = true;
			value = -value;
		}
		if (count == 0)	return new List<int>();
		if (value == 0) {
			List<int> valueList1 = new List<int>();
			for (int i=0;i<count;i++) {
				valueList1.Add(0);
			}
			return valueList1;
		}
		int avg = value / count;
		List<int> valueList = new List<int>();
		while (valueList.Count != count) {
			int widget = (int)(avg * 0.25f);
			int n = avg + RandomHelper.GetRandomInt(-widget, widget);
			n = System.Math.Min(value, n);
			if (valueList.Count + 1 == count)
				n = value;
			value -= n;
			if (negative)
				valueList.Add(-n);
			else
				valueList.Add(n);
		}
		return valueList;
	}
	
}
