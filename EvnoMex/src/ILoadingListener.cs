/// <summary>
/// Receives loading progress with a message, then one completion call.
/// </summary>
public interface ILoadingListener
{
	void UpdateProgress(float progress, string message);
	void LoadingComplete();
}
