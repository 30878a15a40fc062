/*
 * Stacks the active children from top to bottom at x 0. Each child takes cellHeight, or its own
 * OverrideGridCellHeight value if it has one, and the children can optionally be sorted by name
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class Grid : MonoBehaviour
{
	public bool sortByName;

	public float cellHeight = 100;
	
	public void Reposition()
	{
		List<Transform> transforms = new List<Transform>();
		foreach(Transform transform in transform)
		{
			if (transform.gameObject.activeSelf)
			{
				transforms.Add(transform);
			}
		}
		
		if (sortByName)
		{
			transforms.Sort(SortByName);
		}
		
		float y = 0;
		foreach(Transform transform in transforms)
		{
			if (transform.gameObject.activeSelf)
			{
				Vector3 position = transform.localPosition;
				position.x = 0;
				position.y = y;
				transform.localPosition = position;
				
				float cellHeight = this.cellHeight;
				OverrideGridCellHeight overrideGridCellHeight = transform.GetComponent<OverrideGridCellHeight>();
				if (overrideGridCellHeight != null)
				{
					cellHeight = overrideGridCellHeight.cellHeight;
				}
				// Example: heights of 100, 150 (from an override) and 100 put the children at y 0,
				// -100 and -250.
				y -= cellHeight;
			}
		}
		
	}
	
	private int SortByName(Transform a, Transform b) 
	{ 
		// Names compare as text, so a child named 10 comes before one named 2.
		return string.Compare(a.name, b.name); 
	}
}
