namespace MinoVo
{
	/// <summary>
	/// Which units a time is written in: ALL, days down to seconds.
	/// </summary>
	public enum TimeStringFormatType
	{
		ALL
	}
}
