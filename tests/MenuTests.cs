using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void SceneButtonLoadsTheNamedScene ()
	{
		var loader = Script<LoadManagerScript> ("loader");
		loader.gameObject.SetActive (true);
		Engine.Frame (0.02f);

		loader.LoadScene ("Level 3");

		Assert.Equal ("Level 3", SceneManager.requestedScene);
	}
}
