/*
 * Turns config data into typed objects with PBConfigSerializer, taking it from a local file, from
 * a path containing "://" fetched through WWW, or from a base64 string already in memory. Config
 * uses the dictionary readers for tables, the list readers for RequiredFilesConfig2, and the
 * metadata pair to load and store hashes between runs. Each call builds its own serializer, so
 * calls share no state and need no set order. The base64 file readers decode text that was written
 * as base64, while DeserializeConfig and DeserializeConfigMetadata read raw protobuf bytes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using PBConfig;
using UnityEngine;

/// <summary>
/// Every method catches all exceptions, logs, and returns null, so callers treat null as "try the
/// next source".
/// </summary>
public class PBConfigSerializerWrapper
{
    /// <summary>
    /// Reads raw protobuf bytes into a list, so it cannot read the base64 text files that Config
    /// caches.
    /// </summary>
    public static IList<TProto> DeserializeConfig<TProto>(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            IList<TProto> list;

            if (filePath.Contains("://"))
            {
                // The loop below spins on isDone and blocks the calling thread until the download
                // ends, so bytes is read only once it is complete.
                using (WWW file = new WWW(filePath))
                {
                    while (!file.isDone) ;

                    MemoryStream stream = new MemoryStream(file.bytes);
                    // The "as" cast yields null instead of throwing when the result has another
                    // type, so such a payload returns null without reaching the catch.
                    list = configSerializer.Deserialize(stream, null, typeof(IList<TProto>)) as IList<TProto>;
                }
            }
            else
            {
                using (FileStream fs = File.OpenRead(filePath))
                {
                    list = configSerializer.Deserialize(fs, null, typeof(IList<TProto>)) as IList<TProto>;
                }
            }

            return list;
        }
        catch (System.Exception)
        {
            // The message says the file is missing, but any exception lands here, including a
            // parse error.
            Debug.Log("File does not exists in: " + filePath);
            return null;
        }
    }

    /// <summary>
    /// Replaces the file. Errors are logged, not thrown, so the previous metadata may stay on disk.
    /// </summary>
    public static void SerializeConfigMetadata(PBConfigMetadataDict configMetadataDict, string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            // File.Create empties an existing file before Serialize runs, so an error during
            // Serialize leaves a shorter file, not the previous metadata.
            using (FileStream fs = File.Create(filePath))
            {
                configSerializer.Serialize(fs, configMetadataDict);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Failed to save configmetadata " + e.Message);
        }
    }

    /// <summary>
    /// Returns null without logging. ReadConfigMetadata then falls back to the bundled copy, then
    /// to an empty dictionary.
    /// </summary>
    public static PBConfigMetadataDict DeserializeConfigMetadata(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            PBConfigMetadataDict metadata;

            if (filePath.Contains("://"))
            {
                using (WWW file = new WWW(filePath))
                {
                    while (!file.isDone) ;

                    MemoryStream stream = new MemoryStream(file.bytes);
                    metadata = configSerializer.Deserialize(stream, null, typeof(PBConfigMetadataDict)) as PBConfigMetadataDict;
                }
            }
            else
            {
                using (FileStream fs = File.OpenRead(filePath))
                {
                    metadata = configSerializer.Deserialize(fs, null, typeof(PBConfigMetadataDict)) as PBConfigMetadataDict;
                }
            }

            return metadata;
        }
        catch (System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// The string is base64 of a protobuf-encoded, string-keyed dictionary of records.
    /// </summary>
    public static IDictionary<string, TProto> DeserializeConfigStringBase64<TProto>(string configBase64)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            IDictionary<string, TProto> configs;

            // Invalid base64 throws FormatException here. The catch turns that into null, which
            // ParseConfig then stores as the table.
            byte[] buffer = Convert.FromBase64String(configBase64);
            MemoryStream ms = new MemoryStream(buffer);
            configs = configSerializer.Deserialize(ms, null, typeof(IDictionary<string, TProto>)) as IDictionary<string, TProto>;

            return configs;
        }
        catch (System.Exception)
        {
            Debug.Log("Error when deserializing " + typeof(TProto).ToString());
            return null;
        }
    }

    public static IList<TProto> DeserializeConfigListStringBase64<TProto>(string configBase64)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            IList<TProto> list;

            byte[] buffer = Convert.FromBase64String(configBase64);
            MemoryStream ms = new MemoryStream(buffer);
            // UpdateRequiredFilesConfig keeps this list only in a local variable, so a null here
            // still lets it save the file and record the hash.
            list = configSerializer.Deserialize(ms, null, typeof(IList<TProto>)) as IList<TProto>;

            return list;
        }
        catch (System.Exception)
        {
            Debug.Log("Error when deserializing " + typeof(TProto).ToString());
            return null;
        }
    }

    /// <summary>
    /// Cached files hold base64 text, not raw protobuf bytes, matching what SaveConfigBase64
    /// writes.
    /// </summary>
    public static IDictionary<string, TProto> DeserializeConfigBase64<TProto>(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            IDictionary<string, TProto> configs;

            string configBase64 = string.Empty;

            if (filePath.Contains("://"))
            {
                WWW file = new WWW(filePath);
                while (!file.isDone) ;

                // file.text decodes the download as text, which gives back the base64 string that
                // SaveConfigBase64 wrote.
                configBase64 = file.text;

                file.Dispose();
            }
            else
            {
                // A missing cache file makes ReadAllText throw, and the null returned from the
                // catch is what makes ReadConfig try the bundled path next.
                configBase64 = File.ReadAllText(filePath);
            }

            // VerifyFile hashes the file as stored, so the hash in metadata covers this base64
            // text and not the decoded bytes.
            byte[] buffer = Convert.FromBase64String(configBase64);
            MemoryStream ms = new MemoryStream(buffer);
            configs = configSerializer.Deserialize(ms, null, typeof(IDictionary<string, TProto>)) as IDictionary<string, TProto>;

            return configs;
        }
        catch (System.Exception e)
        {
            Debug.Log("File does not exists in: " + filePath + " " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// List form of the file reader, used for RequiredFilesConfig2.
    /// </summary>
    public static IList<TProto> DeserializeConfigListBase64<TProto>(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            IList<TProto> list;

            string configBase64 = string.Empty;

            if (filePath.Contains("://"))
            {
                // The WWW is disposed by an explicit call rather than a using block, after its
                // text has been copied out.
                WWW file = new WWW(filePath);
                while (!file.isDone) ;

                configBase64 = file.text;

                file.Dispose();
            }
            else
            {
                // PrepareRequiredFiles calls this first with the persistent path and then with the
                // bundled one, and it queues nothing if both return null.
                configBase64 = File.ReadAllText(filePath);
            }

            byte[] buffer = Convert.FromBase64String(configBase64);
            MemoryStream ms = new MemoryStream(buffer);
            // Order follows the serialized list, and PrepareRequiredFiles queues downloads in that
            // order.
            list = configSerializer.Deserialize(ms, null, typeof(IList<TProto>)) as IList<TProto>;

            return list;
        }
        catch (System.Exception e)
        {
            Debug.Log("File does not exists in: " + filePath + " " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// Same as DeserializeConfigListStringBase64 but fixed to List&lt;string&gt;.
    /// </summary>
    public static List<string> DeserializeListStringBase64(string configBase64)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            byte[] buffer = Convert.FromBase64String(configBase64);
            MemoryStream ms = new MemoryStream(buffer);
            // The concrete List<string> type is requested, so callers get a mutable list or null.
            List<string> list = configSerializer.Deserialize(ms, null, typeof(List<string>)) as List<string>;

            return list;
        }
        catch (System.Exception)
        {
            Debug.Log("Error when deserializing " + typeof(List<string>).ToString());
            return null;
        }
    }

    /// <summary>
    /// File or "://" variant of DeserializeListStringBase64.
    /// </summary>
    public static List<string> DeserializeListBase64(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            string configBase64 = string.Empty;

            if (filePath.Contains("://"))
            {
                WWW file = new WWW(filePath);
                while (!file.isDone) ;

                configBase64 = file.text;

                file.Dispose();
            }
            else
            {
                // Reads the whole file as text before decoding, so a file holding raw bytes rather
                // than base64 fails in FromBase64String and returns null.
                configBase64 = File.ReadAllText(filePath);
            }

            byte[] buffer = Convert.FromBase64String(configBase64);
            MemoryStream ms = new MemoryStream(buffer);
            List<string> list = configSerializer.Deserialize(ms, null, typeof(List<string>)) as List<string>;

            return list;
        }
        catch (System.Exception)
        {
            Debug.Log("File does not exists in: " + filePath);
            return null;
        }
    }
}
