/// <summary>
/// Setter through which a component receives the config it depends on.
/// </summary>
public interface IConfigRequired
{
	void SetConfig(IConfig config);
}
