using UnityEngine;

namespace Utils
{
	public class NGUIUtils
	{
		public static void SetUIPanelClippingWidthToScreenWidth(UIPanel panel)
		{
			UIRoot root = NGUITools.FindInParents<UIRoot>(panel.gameObject);
			if (root)
			{
				Vector4 clipRange = panel.clipRange;
				clipRange.z = (float)(Screen.width * root.activeHeight) / Screen.height;
				panel.clipRange = clipRange;
			}
		}
	}
}
