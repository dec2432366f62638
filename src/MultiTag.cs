/*
 * Lets one object carry several enum tags, checked with a linear search of TagList.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultiTag : MonoBehaviour
{
	public List<TAGS> TagList;

	public bool ContainsTag(TAGS t)
	{
		return TagList.Contains(t);
	}

	public enum TAGS
    {
		NONE,
		NONBLOCKING_GUI		
	}
}
