using UnityEngine;

/// <summary>
/// A bar filled from the left: its fill spans the given share of the bar's width.
/// </summary>
public class LeftSlicedProgressBar : MonoBehaviour
{
	public RectTransform fill;

	public float progress
	{
		get { return fill.anchorMax.x; }
		set { fill.anchorMax = new Vector2(Mathf.Clamp01(value), fill.anchorMax.y); }
	}
}
