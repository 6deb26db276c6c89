using System.Collections.Generic;
using PBGame;

/// <summary>
/// Moves on the player's objectives in progress. An objective in progress is saved under the
/// message it counts (ObjectiveMessages), and each tracked amount of that message adds to it.
/// </summary>
public class PlayerObjectivesManager
{
	private IPlayer player;

	public PlayerObjectivesManager(IPlayer player)
	{
		this.player = player;
	}

	public void TrackProgress(string message, float amount, object data = null)
	{
		IDictionary<string, PBObjectiveProgress> objectives = player.PlayerDO.ObjectivesInProgress;
		PBObjectiveProgress objective;
		if (objectives != null && objectives.TryGetValue(message, out objective))
		{
			objective.Accumulator += amount;
		}
	}
}
