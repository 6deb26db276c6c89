using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A counter that shows baseAmount and, once started, counts up (or down) to newAmount over
/// countSeconds; then newAmount is the base and it tells it has finished.
/// </summary>
public class SimpleTicker : MonoBehaviour
{
	public delegate void FinishCounting();
	public event FinishCounting OnFinishCounting;

	public Text text;
	public float countSeconds = 1f;
	public long baseAmount;
	public long newAmount;

	private bool counting;
	private float elapsed;

	public void StartCounting()
	{
		counting = true;
		elapsed = 0f;
	}

	void Update()
	{
		long shown = baseAmount;
		if (counting)
		{
			elapsed += Time.deltaTime;
			float share = Mathf.Clamp01(elapsed / countSeconds);
			shown = baseAmount + (long)((newAmount - baseAmount) * share);
			if (share >= 1f)
			{
				baseAmount = newAmount;
				counting = false;
				if (OnFinishCounting != null)
				{
					OnFinishCounting();
				}
			}
		}
		text.text = shown.ToString("#,##0");
	}
}
