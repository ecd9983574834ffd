using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game on the engine stand-in and builds in code the objects its scene holds.
/// </summary>
public class SceneTest
{
	public SceneTest ()
	{
		Engine.Reset ();
		admob_mannager.Instance.requests.Clear ();
	}

	/// <summary>
	/// The script on an inactive object, so that its fields are set before its Awake, as in a scene;
	/// SetActive (true) then wakes it.
	/// </summary>
	protected static T Script<T> (string name) where T : Component, new()
	{
		var o = new GameObject (name);
		o.SetActive (false);
		return o.AddComponent<T> ();
	}

	protected static GameObject Panel (string name, bool active = false)
	{
		var o = new GameObject (name);
		o.SetActive (active);
		return o;
	}
}
