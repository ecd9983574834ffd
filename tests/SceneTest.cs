[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game on the engine stand-in; the scenes come from the start program.
/// </summary>
public class SceneTest
{
	public SceneTest ()
	{
		UnityEngine.Engine.Reset ();
		admob_mannager.Instance.requests.Clear ();
	}
}
