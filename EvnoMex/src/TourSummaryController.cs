using UnityEngine;

/// <summary>
/// The summary panel of a finished tour, beside its rewards.
/// </summary>
public class TourSummaryController : MonoBehaviour
{
}
