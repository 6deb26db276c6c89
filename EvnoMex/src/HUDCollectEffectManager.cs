using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using MinoVo;

/// <summary>
/// Shows in the HUD what was just collected: "+amount" (grouped as currency, or a plain count such as
/// minutes) at a point, gone after DURATION seconds, when onFinished runs. The effects live under
/// the instance, which the dialog modal manager keeps above its windows.
/// </summary>
public class HUDCollectEffectManager : MonoBehaviour
{
	public const float DURATION = 1f;

	public static HUDCollectEffectManager instance;

	public delegate void EffectFinished();

	private void Awake()
	{
		instance = this;
	}

	public static void Create(Vector3 position, string currency, long amount, bool showAmount, bool isCurrency, EffectFinished onFinished)
	{
		if (instance == null)
		{
			new GameObject("HUDCollectEffectManager").AddComponent<HUDCollectEffectManager>();
		}
		GameObject effect = new GameObject("HUDCollectEffect_" + currency);
		effect.transform.SetParent(instance.transform, false);
		effect.transform.position = position;
		effect.AddComponent<Text>().text = showAmount ? "+" + (isCurrency ? Util.FormatCurrency(amount) : amount.ToString()) : string.Empty;
		instance.StartCoroutine(instance.Finish(effect, onFinished));
	}

	private IEnumerator Finish(GameObject effect, EffectFinished onFinished)
	{
		yield return new WaitForSeconds(DURATION);
		Destroy(effect);
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
