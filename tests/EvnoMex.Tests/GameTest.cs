using System;
using System.Threading;
using UnityEngine;

namespace EvnoMex.Tests
{
	/// <summary>
	/// A test that runs the game against the game server stand-in, starting it as the host does.
	/// </summary>
	public abstract class GameTest : EngineTest
	{
		protected readonly GameServer.GameServer Server;

		protected GameTest()
		{
			Server = new GameServer.GameServer().Start();
			PointAtServer();
		}

		void PointAtServer()
		{
			PlayerPrefs.SetString("Server/rpcUrl", Server.Url);
			PlayerPrefs.Save();
			Engine.RegisterScene("0", LoadingScene.Build);
		}

		/// <summary>
		/// Builds the loading scene and runs frames until loading completes, or until stopWhen holds.
		/// </summary>
		protected LoadingListener StartGame(Func<bool> stopWhen = null)
		{
			LoadingScene.Build();
			LoadingListener listener = UnityEngine.Object.FindObjectOfType<LoadingListener>();
			bool complete = RunUntil(() => listener.IsComplete || stopWhen != null && stopWhen());
			if (stopWhen == null && !complete)
				throw new TimeoutException("Loading did not complete");
			return listener;
		}

		/// <summary>A new start of the app on the same data folder and server.</summary>
		protected new void Restart()
		{
			base.Restart();
			PointAtServer();
		}

		/// <summary>Runs frames until the condition holds, for up to the given real seconds.</summary>
		protected static bool RunUntil(Func<bool> condition, double seconds = 10)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			while (DateTime.UtcNow < end)
			{
				if (condition())
					return true;
				Engine.Step(1f / 30f);
				Thread.Sleep(1);
			}
			return condition();
		}

		protected static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				Engine.Step(1f / 30f);
		}

		public override void Dispose()
		{
			Server.Dispose();
			base.Dispose();
		}
	}
}
