using System.Collections;
using UnityEngine;

/// <summary>
/// The HUD's ribbon announcing a completed achievement: shown for showSeconds, then it hides and
/// tells that its animation ended.
/// </summary>
public class AchievementHUDRibbon : MonoBehaviour
{
	public delegate void AnimationEnded();
	public event AnimationEnded OnAnimationEnded;

	public float showSeconds = 3f;

	private AchievementManager achievementManager;

	public void SetAchievementManager(AchievementManager achievementManager)
	{
		this.achievementManager = achievementManager;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(HideAfterAnimation());
	}

	private IEnumerator HideAfterAnimation()
	{
		yield return new WaitForSeconds(showSeconds);
		gameObject.SetActive(false);
		if (OnAnimationEnded != null)
		{
			OnAnimationEnded();
		}
	}
}
