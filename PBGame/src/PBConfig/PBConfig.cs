namespace PBConfig
{
	/// <summary>
	/// Base of every config record. It holds no serialized members: each table declares its own.
	/// </summary>
	public abstract class PBConfig
	{
	}
}
