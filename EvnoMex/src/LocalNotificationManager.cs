using System.Collections.Generic;
using PBGame;

/// <summary>
/// The local notifications the game has scheduled, each under its id, kept in the player's save
/// (PBPlayer.LocalNotifications) with the seconds after which it fires.
/// </summary>
public class LocalNotificationManager
{
	private IPlayer player;

	public LocalNotificationManager(IPlayer player)
	{
		this.player = player;
	}

	private IDictionary<int, PBLocalNotification> Notifications
	{
		get { return player.PlayerDO.LocalNotifications ?? (player.PlayerDO.LocalNotifications = new Dictionary<int, PBLocalNotification>()); }
	}

	/// <summary>
	/// Replaces any notification scheduled under the same id.
	/// </summary>
	public void Schedule(string notificationId, float seconds, string message)
	{
		Cancel(notificationId);
		int key = 0;
		while (Notifications.ContainsKey(key))
		{
			key++;
		}
		Notifications[key] = new PBLocalNotification { NotificationId = notificationId, Time = seconds, Message = message };
	}

	public void Cancel(string notificationId)
	{
		foreach (KeyValuePair<int, PBLocalNotification> pair in new List<KeyValuePair<int, PBLocalNotification>>(Notifications))
		{
			if (pair.Value.NotificationId == notificationId)
			{
				Notifications.Remove(pair.Key);
			}
		}
	}
}
