namespace PBConfig
{
	/// <summary>
	/// What the config of every kind of building has.
	/// </summary>
	public interface IBuildingConfig
	{
		string Name { get; }
	}
}
