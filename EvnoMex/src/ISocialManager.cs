/*
 * Loads and reads leaderboards, and links Facebook, Game Center or Google accounts.
 */
using System;
using System.Collections.Generic;
using static MinoVo.Social;

public interface ISocialManager
{
	void LoadLeaderboard(LeaderboardType type);
	List<LeaderboardPlayerStats> GetLeaderboard(LeaderboardType type);
	/// <summary>
	/// onAlreadyLinked is a GenericModalResult, so it receives the pressed button: 0 close, 1 main,
	/// 2 secondary.
	/// </summary>
	void LinkFacebookAccount(Action onLinked, GenericModalController.GenericModalResult onAlreadyLinked);
	void LinkGameCenterAccount(Action onLinked, GenericModalController.GenericModalResult onAlreadyLinked);
	void LinkGoogleAccount(Action onLinked, GenericModalController.GenericModalResult onAlreadyLinked);
}
