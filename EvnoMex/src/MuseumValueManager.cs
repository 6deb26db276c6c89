/// <summary>
/// Tells when the museum's value changes.
/// </summary>
public static class MuseumValueManager
{
	public delegate void MuseumValueChanged();
	public static event MuseumValueChanged OnMuseumValueChanged;

	public static void TriggerOnMuseumValueChanged()
	{
		if (OnMuseumValueChanged != null)
		{
			OnMuseumValueChanged();
		}
	}
}
