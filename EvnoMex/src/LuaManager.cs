using System.Collections.Generic;
using MoonSharp.Interpreter;
using PBGame;
using UnityEngine;

/// <summary>
/// Evaluates the Lua predicate expressions that lock items and configs carry, such as
/// "player.Level >= 3". The expressions read the player's save as the global "player". Each
/// expression is compiled once and run again on every evaluation. One that cannot be evaluated is
/// logged and counts as not met.
/// </summary>
public class LuaManager : IPlayerRequired
{
	private Script script = new Script(CoreModules.Preset_HardSandbox);
	private Dictionary<string, DynValue> compiledExpressions = new Dictionary<string, DynValue>();

	static LuaManager()
	{
		foreach (System.Type type in typeof(PBPlayer).Assembly.GetTypes())
		{
			if (type.Namespace == "PBGame" && type.IsDefined(typeof(ProtoBuf.ProtoContractAttribute), false))
				UserData.RegisterType(type);
		}
		UserData.RegisterType<ExplorerBuilding>();
	}

	public void SetPlayer(IPlayer player)
	{
		script.Globals["player"] = player.PlayerDO;
	}

	/// <summary>
	/// The explorer's building, read by expressions as the global "explorer".
	/// </summary>
	public void SetExplorer(ExplorerBuilding explorerBuilding)
	{
		script.Globals["explorer"] = explorerBuilding;
	}

	public bool CachedEvaluateExpression(string expression)
	{
		try
		{
			DynValue function;
			if (!compiledExpressions.TryGetValue(expression, out function))
			{
				function = script.LoadString("return " + expression);
				compiledExpressions[expression] = function;
			}
			return script.Call(function).CastToBool();
		}
		catch (InterpreterException e)
		{
			Debug.LogWarning("Predicate \"" + expression + "\" cannot be evaluated: " + e.Message);
			return false;
		}
	}
}
