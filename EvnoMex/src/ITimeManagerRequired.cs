/// <summary>
/// Setter through which a component receives the time manager.
/// </summary>
public interface ITimeManagerRequired
{
	void SetTimeManager(ITimeManager timeManager);
}
