using System.Collections.Generic;

/// <summary>
/// Builds the requests the game sends to its server.
/// </summary>
public static class RPCFactory
{
	public static RPCRequest Login(RPCRequest.ResponseCallback callback)
	{
		return new RPCRequest("login", null, callback);
	}

	/// <summary>
	/// The parameters name each table with the hash of the client's cached copy, or an empty string.
	/// </summary>
	public static RPCRequest Config(Dictionary<string, object> tables, RPCRequest.ResponseCallback callback)
	{
		return new RPCRequest("config", tables, callback);
	}

	/// <summary>
	/// The save is the player's protobuf, gzip-compressed and written as base64.
	/// </summary>
	public static RPCRequest SaveGame(string data)
	{
		return new RPCRequest("save_game", new Dictionary<string, object> { { "saved_game", data } }, null);
	}

	/// <summary>
	/// The store's receipt with the rewards of the purchase, each a currency type and amount.
	/// </summary>
	public static RPCRequest VerifyPurchase(string receipt, IList<IDictionary<string, object>> rewards, RPCRequest.ResponseCallback callback)
	{
		return new RPCRequest("verify_purchase", new Dictionary<string, object> { { "receipt", receipt }, { "rewards", rewards } }, callback);
	}
}
