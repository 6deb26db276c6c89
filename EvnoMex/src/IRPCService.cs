/// <summary>
/// Interface for adding RPC requests and then executing them.
/// </summary>
public interface IRPCService
{
	void AddRequest(RPCRequest request);
	void ExecuteRequests();
}
