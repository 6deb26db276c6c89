/// <summary>
/// What a HUD currency counter counts.
/// </summary>
public enum CurrencyTypes
{
	Regular,
	Premium,
	MuseumValue
}
