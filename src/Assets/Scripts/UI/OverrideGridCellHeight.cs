/*
 * Per-child height that Grid.Reposition uses instead of the grid's cellHeight.
 */
using UnityEngine;

public class OverrideGridCellHeight : MonoBehaviour
{
	public float cellHeight = 100;
}
