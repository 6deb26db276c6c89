/// <summary>
/// Callback type for handlers that receive a download priority as an int.
/// </summary>
public delegate void AssetsDownloadUnlocked(int priority);
