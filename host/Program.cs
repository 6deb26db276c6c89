// The start: `dotnet run --project host`. Starts the game server stand-in on a free loopback port,
// points the Server/rpcUrl setting at it, builds the loading scene and drives the engine stand-in
// frame by frame until loading completes, keeps running until the first autosave reaches the
// server, and prints what happens.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 30f;

	public static int Main(string[] args)
	{
		string dataPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "evnomex-host-" + Guid.NewGuid().ToString("N"));
		using (var server = new GameServer.GameServer().Start())
		{
			Console.WriteLine("Game server stand-in at " + server.Url);
			Application.persistentDataPath = dataPath;
			Application.streamingAssetsPath = Path.Combine(dataPath, "StreamingAssets");
			PlayerPrefs.SetString("Server/rpcUrl", server.Url);
			PlayerPrefs.Save();
			Engine.RegisterScene("0", LoadingScene.Build);
			LoadingScene.Build();

			LoadingListener listener = UnityEngine.Object.FindObjectOfType<LoadingListener>();
			bool complete = RunFrames(60f, () => listener.IsComplete);
			if (!complete)
			{
				Console.WriteLine("Loading did not complete");
				return 1;
			}
			// Runs on until the first autosave has reached the server, saveInterval seconds on.
			string uid = RPCService.GetUID();
			RunFrames(GeneralManager.Instance.PlayerManager.saveInterval + 5f, () => !string.IsNullOrEmpty(server.GetSavedGame(uid)));

			IPlayer player = GeneralManager.Instance.Player;
			Console.WriteLine(string.Format("Player level {0}, save {1}", player.PlayerDO.Level, player.PlayerDO.SaveNumber));
			foreach (string currency in new[] { "premium", "regular", "tickets" })
				Console.WriteLine(string.Format("Wallet {0}: {1}", currency, player.Wallet.GetBoughtAndEarned(currency)));
			Console.WriteLine("Server calls: " + string.Join(", ", server.Calls));
		}
		return 0;
	}

	/// <summary>Runs frames in real time for up to the given seconds, or until done returns true.</summary>
	static bool RunFrames(float seconds, Func<bool> done)
	{
		var clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			if (done != null && done())
				return true;
			Engine.Step(FrameTime);
			int wait = (int)(Time.unscaledTime * 1000) - (int)clock.ElapsedMilliseconds;
			if (wait > 0)
				Thread.Sleep(wait);
		}
		return done == null;
	}
}
