using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A thrown ball. Each new ball takes the next Id, so AI can tell a newer ball from one it has already
/// handled; it becomes detectable once it has bounced.
/// </summary>
public class BallLogic : MonoBehaviour
{
	/// <summary>The balls enabled in the scene.</summary>
	public static readonly List<BallLogic> ActiveBalls = new List<BallLogic>();

	static int lastId;

	public int Id { get; private set; }
	public bool IsDetectable { get; private set; }

	void Awake()
	{
		Id = ++lastId;
	}

	void OnEnable()
	{
		ActiveBalls.Add(this);
	}

	void OnDisable()
	{
		ActiveBalls.Remove(this);
	}

	void OnCollisionEnter()
	{
		IsDetectable = true;
	}
}
