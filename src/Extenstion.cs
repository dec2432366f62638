/*
 * Extension helpers for multi-tag checks and UI hit tests under the mouse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Extenstion
{
	public static bool CheckMultiTag(this GameObject go, MultiTag.TAGS tag)
	{

		GameObject rootObject = go;
		// Walks up from go until an object tagged "multitag" is found; reaching the root first, or
		// finding no MultiTag component there, gives false.
		while (rootObject.tag != "multitag")
		{
			if (rootObject.transform.parent == null)
				return false; 
			else
				rootObject = rootObject.transform.parent.gameObject;
		}

		MultiTag multiTag = rootObject.GetComponent<MultiTag>();
		if (!multiTag)
			return false;

		return multiTag.ContainsTag(tag);
	}

	public static bool IsPointerOverUIObject()
	{
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
		
		for (int i = 0; i < results.Count; i++)
		{
			// Layer 5 is Unity's built-in UI layer, so any UI hit under the mouse counts.
			if (results[i].gameObject.layer == 5)
			{
				return true;
			}
		}

		return false;
	}
}
