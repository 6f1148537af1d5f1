/*
 * Tints every UIWidget under this object, inactive ones included, by multiplying its color (and a
 * UILabel's effect color) with paintColor, and can put the original colors back. The first paint
 * records each widget's colors by instance ID. Later paints and the reset read from that record,
 * so repeated paints never compound.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPaintAllWidgets : MonoBehaviour {
	UIWidget[] widgets;
	bool mHasGray;

	private Dictionary<int, WidgitColor> widgetsColors = new Dictionary<int, WidgitColor>();

	public Color paintColor = Color.white;

	public bool HasPaint{
		get{ return mHasGray;}
	}

	[ContextMenu("Execute Panit")]
	public void GrayAllWidgets(){
		// White would leave every color unchanged, so nothing is recorded or painted.
		if (paintColor == Color.white)
			return;

		widgets = GetComponentsInChildren<UIWidget>(true);
		int len = widgets.Length;
		// When already painted, the recorded originals are reused, so a widget added since the
		// first paint has no entry and stays as it is.
		if(mHasGray){
			PaintColor();
		}
		else{
			widgetsColors.Clear();
			for (int i = 0; i < len; i++)
			{
				var w = widgets[i];
				var lb = w as UILabel;
				if (lb != null)
				{
					widgetsColors.Add(w.GetInstanceID(), new WidgitColor(w.color, lb.effectColor));
				}
				else
				{
					widgetsColors.Add(w.GetInstanceID(), new WidgitColor(w.color));
				}
			}

			PaintColor();
		}
	}

	[ContextMenu("Reset Panit")]
	public void ResetAllWidget(){
		if (!mHasGray)
			return;
		int len = widgets.Length;
		for(int i = 0;i < len;i++){
			UIWidget w = widgets[i];
			WidgitColor oc;
			if (widgetsColors.TryGetValue(w.GetInstanceID(), out oc))
			{
				w.color = oc.tintColor;
				var lb = w as UILabel;
				if (lb != null)
				{
					lb.effectColor = oc.effectColor;
				}
			}
		}
		mHasGray = false;
	}

	private void PaintColor()
	{
		int len = widgets.Length;
		for (int i = 0; i < len; i++)
		{
			var w = widgets[i];

			WidgitColor oc;
			if (widgetsColors.TryGetValue(w.GetInstanceID(), out oc))
			{
				// The product is taken per component, e.g. tint (1,1,1,1) times paint
				// (0.5,0.5,0.5,1) gives (0.5,0.5,0.5,1).
				w.color = oc.tintColor * paintColor;
				var lb = w as UILabel;
				if (lb != null)
				{
					lb.effectColor = oc.effectColor * paintColor;
				}
			}
		}
		mHasGray = true;
	}

	class WidgitColor
	{
		public Color tintColor;
		public Color effectColor;

		public WidgitColor(Color tc, Color ec)
		{
			tintColor = tc;
			effectColor = ec;
		}

		public WidgitColor(Color tc)
		{
			tintColor = tc;
			effectColor = Color.white;
		}
	}
}
