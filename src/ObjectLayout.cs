/*
 * Places a list of objects on a grid of local positions and offers context-menu tools to fill,
 * clean and order that list. Fill it from children, optionally sort by name or sibling index, then
 * run SortObjects to lay them out.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectLayout : MonoBehaviour
{

	public int horizontalEachCount = 5;
	public int verticalEachCount = 5;
	public Vector3 startOffset;
	public Vector3 interval;
	public List<GameObject> sortedObjectList = new List<GameObject>();

	[ContextMenu("SortObjects")]
	void SortObjects()
	{
		for (int i = 0; i < sortedObjectList.Count; i++)
		{
			// Positions fill along x first, then z, and each full layer stacks on y; with a 5x5
			// grid, index 27 gives x=2, z=0, y=1.
			sortedObjectList[i].transform.localPosition
				= startOffset
				+ Vector3.right * interval.x * (i % horizontalEachCount)
				+ Vector3.up * interval.y * (i / (horizontalEachCount * verticalEachCount))
				+ Vector3.forward * interval.z * (i / horizontalEachCount % verticalEachCount);
		}
	}

	[ContextMenu("GetSortedObjectList")]
	public void GetSortedObjectList()
	{
		sortedObjectList.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			sortedObjectList.Add(transform.GetChild(i).gameObject);
		}
	}

	[ContextMenu("CheckListNull")]
	public void CheckListNull()
	{
		for (int i = 0; i < sortedObjectList.Count; i++)
		{
			if (sortedObjectList[i] == null)
			{
				sortedObjectList.RemoveAt(i);
				// Steps back so the element that shifted into slot i is checked as well.
				i--;
			}
		}
	}

	[ContextMenu("SortListByName")]
	public void SortListByName()
	{
		CheckListNull();
		sortedObjectList.Sort(delegate(GameObject a, GameObject b)
		{
			//返回 > 0 交换
			return string.CompareOrdinal(a.name, b.name);
		});
	}

	[ContextMenu("SortListByTransformIndex")]
	public void SortListByTransformIndex()
	{
		CheckListNull();
		sortedObjectList.Sort(delegate(GameObject a, GameObject b)
		{
			return a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex();
		});
	}
}
