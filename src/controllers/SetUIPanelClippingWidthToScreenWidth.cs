/*
 * At Start, passes the assigned UIPanel, or the one on this object, to the NGUI helper that fits
 * its clipping width to the screen.
 */
using UnityEngine;
using Utils;


public class SetUIPanelClippingWidthToScreenWidth : MonoBehaviour
{

	public UIPanel panel;
	
	void Start ()
	{
		if (panel == null)
		{
			panel = GetComponent<UIPanel>();
		}
		NGUIUtils.SetUIPanelClippingWidthToScreenWidth(panel);
	}

}
