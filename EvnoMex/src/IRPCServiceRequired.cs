/// <summary>
/// Setter through which a component receives the RPC service.
/// </summary>
public interface IRPCServiceRequired
{
	void SetRPCService(IRPCService rpcService);
}
