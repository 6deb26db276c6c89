/*
 * Triggers the exhibit or common upgrade animation, then destroys root when the animation reports
 * its end.
 */
using UnityEngine;

public class BuildingUpgradedEffectSubController : MonoBehaviour
{
	[SerializeField]
	GameObject root;
	
	[SerializeField]
	Animator animator;
	
	public void Init(bool exhibitUpgrade)
	{
		animator.SetTrigger(exhibitUpgrade? "exhibitUpgrade": "commonUpgrade");
	}
	
	public void AnimationEnded()
	{
		// Removing root empties the controller's fxContainer, which lets the controller destroy
		// itself.
		Destroy(root);
	}
}
