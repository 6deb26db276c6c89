using System;
using System.IO;
using ProtoBuf.Meta;

/// <summary>
/// Serializer for the config tables (namespace PBConfig), working through protobuf-net's runtime
/// model. A table is a string-keyed dictionary of records; RequiredFilesConfig2 is a list.
/// </summary>
public sealed class PBConfigSerializer
{
	static readonly RuntimeTypeModel model = TypeModel.Create();

	public object Deserialize(Stream source, object value, Type type)
	{
		return model.Deserialize(source, value, type);
	}

	public void Serialize(Stream dest, object value)
	{
		model.Serialize(dest, value);
	}
}
