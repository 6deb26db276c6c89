/// <summary>
/// Two Chinese variants, simplified and traditional, as named language values.
/// </summary>
public enum LocalizationLang
{
	ChineseSimplified,
	ChineseTraditional
}
