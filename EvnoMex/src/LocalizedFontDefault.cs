/*
 * Holds per-language fonts that LocalizedText loads from a prefab as defaults.
 */
using UnityEngine;

public class LocalizedFontDefault : MonoBehaviour
{
	public LocalizedFont[] localizedFont;
}
