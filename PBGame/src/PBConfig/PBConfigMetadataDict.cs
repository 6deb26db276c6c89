using System.Collections.Generic;

namespace PBConfig
{
	/// <summary>
	/// The cached tables' metadata by table name, stored as ConfigMeta.bin.
	/// </summary>
	public class PBConfigMetadataDict : Dictionary<string, PBConfigMetadata>
	{
	}
}
