/*
 * One category button in the store: Init clears and reloads its thumbnail for the given config,
 * and Select reports that config to any OnSelected subscriber.
 */
using UnityEngine;
using PBConfig;

public class IAPCategoryCell : MonoBehaviour {

	public AsyncRawImage thumbnail;

	private IAPCategoryConfig category;

	public delegate void Selected(IAPCategoryConfig category);
	public event Selected OnSelected;

	private void OnEnable () {
	}

	public void Init (IAPCategoryConfig category) {
		this.category = category;
		this.thumbnail.Clear ();
		thumbnail.Load (category.Thumbnail);
	}

	public void Select () {
		if (OnSelected != null)
		{
			OnSelected (category);
		}
	}
}
