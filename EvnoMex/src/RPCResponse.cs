/// <summary>
/// The server's answer to one RPCRequest. Result is the decoded JSON (MiniJSON): objects are
/// IDictionary&lt;string, object&gt;.
/// </summary>
public class RPCResponse
{
	public bool Success { get; private set; }
	public object Result { get; private set; }
	public string Error { get; private set; }

	public RPCResponse(bool success, object result, string error)
	{
		Success = success;
		Result = result;
		Error = error;
	}
}
