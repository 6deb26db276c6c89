// Stand-in for the UnityThreadHelper plug-in (main-thread dispatcher): the engine stand-in runs on one
// thread, so ensuring the helper only records that it was asked for.
public static class UnityThreadHelper
{
	public static bool HelperEnsured { get; private set; }

	public static void EnsureHelper()
	{
		HelperEnsured = true;
	}
}
