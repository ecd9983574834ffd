using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class LevelTests : SceneTest
{
	static string Clip (AllEnemiesAI enemy)
	{
		return enemy.GetComponent<Animation> ().playing;
	}

	[Fact]
	public void LevelSetupSetsTheKillTarget ()
	{
		// The kill count is set to a non-zero value first, so the test can tell that level setup
		// resets it.
		GameManager.ENEMIES_KILLED = 3;
		Panel ("level").AddComponent<Level_1_enemies> ().gameObject.SetActive (true);
		Engine.Frame (0.02f);

		Assert.Equal (8, GameManager.ENEMIES_TO_BE_KILLED);
		Assert.Equal (0, GameManager.ENEMIES_KILLED);
	}

	[Fact]
	public void InLevelMenuPausesResumesAndRestarts ()
	{
		var menu = Level ();
		// One frame runs Start before any button is pressed.
		Engine.Frame (0.02f);

		menu.PauseButton ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (menu.PausePanel.activeSelf);
		Assert.False (menu.GamePlayControlls.activeSelf);
		menu.resumeButton ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (menu.PausePanel.activeSelf);
		Assert.True (menu.GamePlayControlls.activeSelf);

		Application.loadedLevel = 3;
		menu.PauseButton ();
		menu.restartButton ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (menu.loading.activeSelf);
		// "#3" is how Application.LoadLevel(int) records index 3.
		Assert.Equal ("#3", SceneManager.requestedScene);
		menu.MainMenuButton ();
		Assert.Equal ("MainMenu", SceneManager.requestedScene);
	}

	[Fact]
	public void InLevelMenuShowsTheFailAndWinPanels ()
	{
		var menu = Level ();
		Engine.Frame (0.02f);
		Assert.False (menu.LvlCompltPanel.activeSelf || menu.lvlFailPanel.activeSelf);

		menu.fpsplayer.hitPoints = 0;
		// With hit points at zero, one frame is expected to show the fail panel and set timeScale
		// to 0.
		Engine.Frame (0.02f);
		Assert.True (menu.lvlFailPanel.activeSelf);
		Assert.Equal (0, Time.timeScale);

		GameManager.ENEMIES_TO_BE_KILLED = 0;
		// At timeScale 0 every frame has deltaTime 0, but Frame still calls Update, so the win
		// check can run.
		Engine.Play (0.1f);
		Assert.True (menu.LvlCompltPanel.activeSelf);
		// The requests list belongs to the static Instance.
		Assert.Single (admob_mannager.Instance.requests, r => r == "ShowVideo");
	}

	[Fact]
	public void NextMissionUnlocksTheNextMissionOrEndsAfterTheLast ()
	{
		var menu = Level ();
		Engine.Frame (0.02f);
		Application.loadedLevel = 4;

		// At level 4, the test expects the saved Level to become 5 and scene #5 to be requested.
		menu.NextMission ();
		Assert.Equal (5, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("#5", SceneManager.requestedScene);

		var picker = MissionPicker ();
		picker.Mission5 ();
		Assert.False (picker.lock5.activeSelf);
		Assert.True (picker.startbtn.activeSelf);

		// From level 2, the saved Level stays at 5 rather than dropping to 3.
		Application.loadedLevel = 2;
		menu.NextMission ();
		Assert.Equal (5, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("#3", SceneManager.requestedScene);

		// After the last mission, the test expects key "a" set to 1 and scene #0 requested.
		Application.loadedLevel = 15;
		menu.NextMission ();
		Assert.Equal (1, PlayerPrefs.GetInt ("a"));
		Assert.Equal ("#0", SceneManager.requestedScene);
	}

	[Fact]
	public void TowerEnemyRunsClimbsWalksAndFires ()
	{
		Level ();
		var enemy = Enemy ("enemy", 10, 0, 0);
		enemy.isTowerEnemy = true;
		// The path runs 20 units along z, climbs to height 8 at the stairs, then walks on to (10,
		// 6, 24).
		enemy.runPoint = Point (10, 0, 20);
		enemy.stairPoint = Point (10, 8, 19);
		enemy.walkPoint = Point (10, 6, 24);
		enemy.gameObject.SetActive (true);

		Engine.Play (1);
		Assert.Equal ("Walking", Clip (enemy));
		Assert.InRange (enemy.transform.position.z, 8, 10);
		Engine.Play (2);
		Assert.Equal ("Climbing_ladder_up", Clip (enemy));
		Assert.InRange (enemy.transform.position.y, 1.5f, 2.5f);
		Engine.Play (4.5f);
		Assert.Equal ("Fire_standing", Clip (enemy));
		Assert.InRange (enemy.transform.position.z, 18.5f, 19.5f);
		Assert.InRange (enemy.transform.position.y, 5, 6);
	}

	[Fact]
	public void GroundEnemyFiresAndSwapsPositionEveryFiveSeconds ()
	{
		Level ();
		var enemy = Enemy ("enemy", 10, 0, 0);
		enemy.isGroundEnemy = true;
		enemy.runPoint = Point (10, 0, 10);
		enemy.EnemyChangePosPoint = Point (20, 0, 5);
		enemy.gameObject.SetActive (true);

		Engine.Play (1);
		Assert.Equal ("Fire_standing", Clip (enemy));
		Assert.InRange (enemy.transform.position.z, 4.5f, 5.5f);
		Engine.Play (5.5f);
		Assert.Equal ("Fire_standing", Clip (enemy));
		Assert.InRange (Vector3.Distance (enemy.transform.position, enemy.EnemyChangePosPoint.position), 4, 5);
		Engine.Play (4);
		Assert.InRange (Vector3.Distance (enemy.transform.position, enemy.EnemyChangePosPoint.position), 4, 5);
		Engine.Play (1);
		Assert.True (Vector3.Distance (enemy.transform.position, enemy.EnemyChangePosPoint.position) > 5);
	}

	[Fact]
	public void HelicopterEnemyJumpsOffAndRunsDownToFire ()
	{
		Level ();
		var enemy = Enemy ("enemy", 10, 2, 0);
		// The enemy starts under a helicopter object; the test expects the first frame to detach
		// it.
		enemy.transform.parent = new GameObject ("helicopter").transform;
		enemy.isHeliEnemy = true;
		enemy.jumpPoint = enemy.runPoint = Point (10, 2, 10);
		enemy.jumpDist = 3;
		enemy.afterjumpPoint = Point (10, 0, 20);
		enemy.gameObject.SetActive (true);

		Engine.Frame (0.02f);
		Assert.Null (enemy.transform.parent);
		Assert.Equal ("Walking", Clip (enemy));
		Engine.Play (0.9f);
		Assert.Equal (2, enemy.transform.localScale.x);
		Assert.Equal ("walk", Clip (enemy));
		Assert.InRange (enemy.transform.position.y, 1, 1.6f);
		Engine.Play (1);
		Assert.Equal ("Fire_standing", Clip (enemy));
		Assert.InRange (enemy.transform.position.y, 0, 1);
	}

	/// <summary>
	/// A ground enemy already at its run point, facing away from the player 10 units off.
	/// </summary>
	static AllEnemiesAI EnemyInRange ()
	{
		// The player stays at the origin, so the enemy stands 10 units away along z.
		var enemy = Enemy ("enemy", 0, 0, 10);
		enemy.isGroundEnemy = true;
		enemy.runPoint = Point (0, 0, 10);
		return enemy;
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void EnemyInRangeShootsThePlayer (bool soundOff)
	{
		if (soundOff)
			PlayerPrefs.SetInt ("SOUND", 0);
		var player = Level ().fpsplayer;
		var enemy = EnemyInRange ();
		enemy.gameObject.SetActive (true);

		Engine.Play (1.1f);

		Assert.Equal ("Fire_standing", Clip (enemy));
		Assert.True (enemy.muzzelFlash.activeSelf);
		// The direction to the player is (0, 0, -10), and LookRotation gives yaw atan2(0, -10) =
		// 180 degrees.
		Assert.InRange (enemy.transform.eulerAngles.y, 179, 181);
		// Expects three hits of 0.3 damage within 1.1 seconds, compared to three decimals.
		Assert.Equal (100 - 3 * 0.3f, player.hitPoints, 3);
		Assert.Equal (soundOff, enemy.GetComponent<AudioSource> ().plays == 0);
	}

	[Fact]
	public void BlockedRayDoesNoDamage ()
	{
		var player = Level ().fpsplayer;
		// The wall's 0.5 radius sphere sits between the enemy and the player. A ray from the enemy
		// enters the wall at z = 5.5 before the player's collider at z = 0.5, and the enemy's own
		// collider is skipped because the ray starts inside it.
		new GameObject ("wall").AddComponent<Collider> ().transform.position = new Vector3 (0, 0, 5);
		var enemy = EnemyInRange ();
		enemy.gameObject.SetActive (true);

		Engine.Play (1.1f);

		Assert.Equal ("Fire_standing", Clip (enemy));
		Assert.Equal (100, player.hitPoints);
	}

	[Fact]
	public void MenuEnemyFacesTheTargetAndIdles ()
	{
		var player = Level ().fpsplayer;
		var enemy = EnemyInRange ();
		// The same placement as the shooting test; only the menu flag differs.
		enemy.isMenuEnemies = true;
		enemy.gameObject.SetActive (true);

		Engine.Play (2);

		Assert.Equal ("IDLE", Clip (enemy));
		Assert.InRange (enemy.transform.eulerAngles.y, 179, 181);
		Assert.False (enemy.muzzelFlash.activeSelf);
		Assert.Equal (100, player.hitPoints);
	}
}
