/*
 * Forwards each UI pointer click to the assigned action callback and ignores clicks when none is
 * set.
 */
using UnityEngine;
using UnityEngine.EventSystems; 

public class QuickExit :MonoBehaviour, IPointerClickHandler   {
	
	public System.Action action;
	#region IPointerClickHandler implementation
	
	public void OnPointerClick (PointerEventData eventData)
	{
		if (action != null) {
			action();
		}
	}
	#endregion

}
