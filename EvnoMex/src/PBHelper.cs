/*
 * Turns save objects into protobuf bytes and back with one shared serializer. It also turns bytes
 * into gzip-compressed base64 text and back. To save, encode and then compress; to load,
 * decompress and then decode.
 */
using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Encodes and decodes the save-game protobuf objects through the precompiled PBGameSerializer.
/// The compressed form is gzip, written as base64.
/// </summary>
public static class PBHelper
{
	static readonly PBGameSerializer serializer = new PBGameSerializer();

	public static byte[] EncodePBToByteArray(object pbObject)
	{
		using (var stream = new MemoryStream())
		{
			serializer.Serialize(stream, pbObject);
			return stream.ToArray();
		}
	}

	public static T DecodeByteArrayPB<T>(byte[] bytes)
	{
		using (var stream = new MemoryStream(bytes))
		{
			// Passing null as the existing object makes the serializer build a new T.
			return (T)serializer.Deserialize(stream, null, typeof(T));
		}
	}

	public static string BytesToCompressedBase64(byte[] bytes)
	{
		using (var output = new MemoryStream())
		{
			// The gzip stream has to be disposed before output is read, because disposing writes
			// its final block. Reading inside this using would give truncated data.
			using (var gzip = new GZipStream(output, CompressionMode.Compress))
			{
				gzip.Write(bytes, 0, bytes.Length);
			}
			return Convert.ToBase64String(output.ToArray());
		}
	}

	public static byte[] BytesFromCompressedBase64(string data)
	{
		using (var input = new MemoryStream(Convert.FromBase64String(data)))
		using (var gzip = new GZipStream(input, CompressionMode.Decompress))
		using (var output = new MemoryStream())
		{
			gzip.CopyTo(output);
			return output.ToArray();
		}
	}
}
