/*
 * Interface to config records, looked up by key or by record type.
 */
using System.Collections;

public interface IConfig
{
	IDictionary Get(string key);
	IDictionary Get<T>() where T : class;
	bool HasConfig(string key);
}
