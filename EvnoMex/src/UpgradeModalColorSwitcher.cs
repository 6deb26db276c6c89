using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Recolors the graphic on its object (the upgrade window dims its parts while the next level is
/// locked) and restores the color it had. It may sit in a hidden view that has not woken yet, so the
/// original color is taken on first use.
/// </summary>
public class UpgradeModalColorSwitcher : MonoBehaviour
{
	private Graphic graphic;
	private Color originalColor;

	private Graphic Graphic
	{
		get
		{
			if (graphic == null)
			{
				graphic = GetComponent<Graphic>();
				originalColor = graphic.color;
			}
			return graphic;
		}
	}

	public void SetColor(Color32 color)
	{
		Graphic.color = color;
	}

	public void SetOriginalColor()
	{
		Graphic.color = originalColor;
	}
}
