using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state (PlayerPrefs, data paths, Time): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvnoMex.Tests
{
	/// <summary>Gives each test a fresh engine on its own temporary data folder.</summary>
	public abstract class EngineTest : IDisposable
	{
		protected readonly string DataPath;

		protected EngineTest()
		{
			DataPath = Path.Combine(Path.GetTempPath(), "evnomex-test-" + Guid.NewGuid().ToString("N"));
			Application.persistentDataPath = DataPath;
			Engine.Reset();
		}

		/// <summary>A new start of the app on the same data folder.</summary>
		protected void Restart()
		{
			Engine.Reset();
		}

		public virtual void Dispose()
		{
			Engine.Reset();
			try { Directory.Delete(DataPath, true); } catch (IOException) { }
		}
	}
}
