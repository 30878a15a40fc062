using UnityEngine;

public class GridScroller : MonoBehaviour
{
	public void ScrollToEntry(int index, Anchor anchor)
	{
		UIGrid grid = GetComponentInChildren<UIGrid>();
		UIDraggablePanel draggablePanel = GetComponentInChildren<UIDraggablePanel>();
		Transform gridTransform = grid.transform;
		int count = gridTransform.childCount;
		if (draggablePanel == null || count == 0)
		{
			return;
		}

		UIPanel panel = draggablePanel.GetComponent<UIPanel>();
		Transform panelTransform = panel.cachedTransform;
		Vector3 first = panelTransform.InverseTransformPoint(gridTransform.GetChild(0).position);
		Vector3 last = panelTransform.InverseTransformPoint(gridTransform.GetChild(count - 1).position);
		Vector3 entry = panelTransform.InverseTransformPoint(gridTransform.GetChild(Mathf.Clamp(index, 0, count - 1)).position);
		Vector4 clip = panel.clipRange;
		Vector3 move = Vector3.zero;

		if (grid.maxPerLine > 0)
		{
			float center = Mathf.Max(entry.y, last.y - grid.cellHeight * 0.5f + clip.w * 0.5f);
			center = Mathf.Min(center, first.y + grid.cellHeight * 0.5f - clip.w * 0.5f);
			move.y = clip.y - center;
		}
		else
		{
			float center = Mathf.Min(entry.x, last.x + grid.cellWidth * 0.5f - clip.z * 0.5f);
			center = Mathf.Max(center, first.x - grid.cellWidth * 0.5f + clip.z * 0.5f);
			move.x = clip.x - center;
		}

		panelTransform.localPosition += move;
		clip.x -= move.x;
		clip.y -= move.y;
		panel.clipRange = clip;
	}
}
