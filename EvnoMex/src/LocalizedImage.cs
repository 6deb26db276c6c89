/*
 * An Image that swaps its sprite for a language-specific resource whenever it is enabled or given
 * a new name, using the localization manager's filename rules.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedImage : Image
{
	public string localizedImage = string.Empty;

	protected override void OnEnable()
	{
		base.OnEnable();
		LoadLocalizedImage();
	}

	protected void LoadLocalizedImage()
	{
		// An empty name leaves the current sprite untouched.
		if (!string.Equals(string.Empty, localizedImage))
		{
			ILocalizationManager localizationManager = GeneralManager.Instance.LocalizationManager;
			if (localizationManager != null)
			{
				string resourceName = localizationManager.GetLocalizedFilename(localizedImage);
	
				if (resourceName == null)
				{
					Debug.LogError(string.Format(
						"LocalizedImage ({0}) Missing localizedImage ({1}) for localization", gameObject.name,
						localizedImage));
				}
				else
				{
					
					// Load the asset using the default resource loader.
                	Sprite localizedSprite = Resources.Load<Sprite>(resourceName);
					// If no sprite exists under the localized name, the current sprite is kept.
					if (localizedSprite != null)
                        sprite = localizedSprite;
				}
			}
		}
	}

	public void SetLocalizedImage(string localizedImage)
	{
		this.localizedImage = localizedImage;
		LoadLocalizedImage();
	}
}
