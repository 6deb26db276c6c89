using System.Collections.Generic;

/// <summary>
/// One call to the game server: its method, its parameters and what handles the answer.
/// </summary>
public class RPCRequest
{
	public delegate void ResponseCallback(RPCResponse response);

	public string Method { get; private set; }
	public IDictionary<string, object> Params { get; private set; }
	public ResponseCallback Callback { get; private set; }

	public RPCRequest(string method, IDictionary<string, object> parameters, ResponseCallback callback)
	{
		Method = method;
		Params = parameters ?? new Dictionary<string, object>();
		Callback = callback;
	}
}
