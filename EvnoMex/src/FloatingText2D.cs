using UnityEngine;

/// <summary>
/// A text that floats up for a while, then goes away: destroyed when destroyOnEnd, else hidden.
/// </summary>
public class FloatingText2D : MonoBehaviour
{
	public bool destroyOnEnd;
	public float seconds = 1.5f;
	public float speed = 40f;

	private float elapsed;

	void OnEnable()
	{
		elapsed = 0f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localPosition += Vector3.up * speed * Time.deltaTime;
		if (elapsed >= seconds)
		{
			if (destroyOnEnd)
			{
				Destroy(gameObject);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
}
