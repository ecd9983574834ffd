using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the objects each scene holds, adds the game's scripts, plays frames
/// and presses buttons by calling the handlers a UI button calls, then prints what came of it.
/// </summary>
public class Program
{
	/// <summary>
	/// An inactive object, so that the fields of the scripts added to it are set before their Awake,
	/// as in a scene; SetActive (true) then wakes them.
	/// </summary>
	public static GameObject Panel (string name, bool active = false)
	{
		var o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	public static Transform Point (float x, float y, float z)
	{
		var point = new GameObject ("point").transform;
		point.position = new Vector3 (x, y, z);
		return point;
	}

	/// <summary>
	/// Only the buttons panel starts active; the other four panels start hidden. The sound button
	/// is a child of the buttons panel, so it can be found by name through that panel's transform.
	/// One frame is played so Start and a first Update run before any handler is called.
	/// </summary>
	public static MenuFuncions MainMenu ()
	{
		// Without this unload, FindGameObjectWithTag and Physics.Raycast would also see objects
		// left over from the previous step.
		Engine.UnloadScene ();
		var menu = Panel ("menu").AddComponent<MenuFuncions> ();
		menu.menuButtons = Panel ("buttons", true);
		var soundButton = new GameObject ("soundOnButton");
		soundButton.AddComponent<Image> ();
		soundButton.transform.parent = menu.menuButtons.transform;
		menu.loadingBG = Panel ("loading");
		menu.quitDialog = Panel ("quit");
		menu.help = Panel ("help");
		menu.endBackGround = Panel ("end");
		menu.SoundOn = new Sprite ();
		menu.SoundOff = new Sprite ();
		// Activating the script's object last runs Awake and OnEnable after all its fields are
		// filled.
		menu.gameObject.SetActive (true);
		Engine.Frame (0.02f);
		return menu;
	}

	/// <summary>
	/// 15 mission panels, and the locks of missions 2 to 15 shown.
	/// </summary>
	public static LevelManager MissionPicker ()
	{
		Engine.UnloadScene ();
		var picker = Panel ("picker").AddComponent<LevelManager> ();
		picker.Sprites = new GameObject [15];
		for (int i = 0; i < 15; i++)
			picker.Sprites [i] = Panel ("mission" + (i + 1), true);
		for (int i = 2; i <= 15; i++)
			typeof (LevelManager).GetField ("lock" + i).SetValue (picker, Panel ("lock" + i, true));
		picker.Loading = Panel ("loading", true);
		picker.startbtn = Panel ("start");
		picker.gameObject.SetActive (true);
		Engine.Frame (0.02f);
		return picker;
	}

	/// <summary>
	/// The level's scripts, the player with a collider and the main camera at the player; no frame is
	/// played yet.
	/// </summary>
	public static NewMenuScript Level ()
	{
		Engine.UnloadScene ();
		// The player is activated before any enemy is built, because FindGameObjectWithTag matches
		// active objects only.
		var player = Panel ("player").AddComponent<FPSPlayer> ();
		player.tag = "Player";
		player.gameObject.AddComponent<Collider> ();
		player.gameObject.SetActive (true);
		// A new GameObject starts active, and the MainCamera tag lets Camera.main find this
		// object.
		var camera = new GameObject ("camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		var level = Panel ("level").AddComponent<NewMenuScript> ();
		level.gameObject.AddComponent<Level_1_enemies> ();
		level.PausePanel = Panel ("pause");
		level.LvlCompltPanel = Panel ("complete");
		level.lvlFailPanel = Panel ("fail");
		level.GamePlayControlls = Panel ("controls", true);
		level.loading = Panel ("loading");
		level.fpsplayer = player;
		// The menu script and Level_1_enemies share this object, so both wake together here.
		level.gameObject.SetActive (true);
		return level;
	}

	/// <summary>
	/// An enemy, still inactive: its own object holds the model, the clips and the muzzle position.
	/// </summary>
	public static AllEnemiesAI Enemy (string name, float x, float y, float z)
	{
		// The enemy's own object serves as its model and muzzle position. The caller must set its
		// flags and points before SetActive(true) wakes it.
		var o = Panel (name);
		o.AddComponent<Animation> ();
		o.AddComponent<Rigidbody> ();
		o.AddComponent<AudioSource> ();
		o.AddComponent<Collider> ();
		o.transform.position = new Vector3 (x, y, z);
		var enemy = o.AddComponent<AllEnemiesAI> ();
		enemy.model = o.transform;
		enemy.muzzelFlash = Panel ("muzzle flash");
		enemy.muzzelFlashPosition = o;
		// An active object tagged Player is required, so Level() must run first. Otherwise
		// FindGameObjectWithTag returns null and reading .transform throws.
		enemy.target = GameObject.FindGameObjectWithTag ("Player").transform;
		return enemy;
	}

	static void Main ()
	{
		Console.WriteLine ("== 1. Start screen");
		var start = Panel ("start").AddComponent<MainSceneScript> ();
		start.frontPanel = Panel ("front");
		start.ExitPanel = Panel ("exit");
		start.gameObject.SetActive (true);
		Engine.Frame (0.02f);
		Console.WriteLine ("front panel shown: " + start.frontPanel.activeSelf);
		start.Play ();

		Console.WriteLine ("== 2. Main menu");
		var menu = MainMenu ();
		menu.SoundButtonClick ();
		Console.WriteLine ("Sound: saved SOUND = " + PlayerPrefs.GetInt ("SOUND") + ", listener paused: " + AudioListener.pause);
		// The key counts only in the next frame: Frame calls Input.NextFrame, and GetKeyDown then
		// answers true for that single frame.
		Input.PressKey (KeyCode.Escape);
		Engine.Frame (0.02f);
		Console.WriteLine ("Escape: quit dialog shown: " + menu.quitDialog.activeSelf + ", buttons shown: " + menu.menuButtons.activeSelf);
		menu.PlayButtonClick ();
		Console.WriteLine ("Play: loading shown: " + menu.loadingBG.activeSelf);

		Console.WriteLine ("== 3. Mission picker");
		var picker = MissionPicker ();
		picker.Mission2 ();
		Console.WriteLine ("Mission2 with Level = " + PlayerPrefs.GetInt ("Level") + ": start shown: " + picker.startbtn.activeSelf);
		picker.Mission1 ();
		Console.WriteLine ("Mission1: start shown: " + picker.startbtn.activeSelf);
		picker.Next ();

		Console.WriteLine ("== 4. Level 1");
		var level = Level ();
		// Level() loads nothing through Application.LoadLevel, so the level index is set here by
		// hand.
		Application.loadedLevel = 1;
		var tower = Enemy ("tower enemy", 10, 0, 0);
		tower.isTowerEnemy = true;
		tower.runPoint = Point (10, 0, 20);
		tower.stairPoint = Point (10, 8, 19);
		tower.walkPoint = Point (10, 6, 24);
		var ground = Enemy ("ground enemy", -10, 0, 0);
		ground.isGroundEnemy = true;
		ground.runPoint = Point (-10, 0, 10);
		ground.EnemyChangePosPoint = Point (-20, 0, 5);
		var heli = Enemy ("helicopter enemy", 0, 2, 30);
		heli.transform.parent = new GameObject ("helicopter").transform;
		heli.isHeliEnemy = true;
		// jumpPoint and runPoint are the same Transform.
		heli.jumpPoint = heli.runPoint = Point (0, 2, 20);
		heli.jumpDist = 3;
		heli.afterjumpPoint = Point (0, 0, 10);
		heli.EnemyChangePosPoint = Point (10, 0, 12);
		var enemies = new[] { tower, ground, heli };
		foreach (var enemy in enemies)
			enemy.gameObject.SetActive (true);
		// Each Play(5) runs about 250 frames of 0.02 seconds, and a report is printed at 5, 10, 15
		// and 20 seconds.
		for (int second = 5; second <= 20; second += 5) {
			Engine.Play (5);
			Console.WriteLine ("at " + second + " s: player hit points " + level.fpsplayer.hitPoints.ToString ("F1") + ", enemies to kill " + GameManager.ENEMIES_TO_BE_KILLED);
			foreach (var enemy in enemies)
				Console.WriteLine ("  " + enemy.name + " at " + enemy.transform.position + " playing " + enemy.GetComponent<Animation> ().playing);
		}
		// As the player's weapon would on each kill.
		GameManager.ENEMIES_TO_BE_KILLED = 0;
		// One more frame lets the level scripts react to the zeroed target before the win panel is
		// read.
		Engine.Frame (0.02f);
		Console.WriteLine ("all enemies killed: win panel shown: " + level.LvlCompltPanel.activeSelf);
		level.NextMission ();
		picker = MissionPicker ();
		picker.Mission2 ();
		Console.WriteLine ("Mission2 with Level = " + PlayerPrefs.GetInt ("Level") + ": start shown: " + picker.startbtn.activeSelf);

		Console.WriteLine ("== 5. UI helpers");
		Engine.UnloadScene ();
		var grid = new GameObject ("grid").transform;
		for (int i = 0; i < 3; i++) {
			var row = new GameObject ("row" + i);
			// A RectTransform replaces the object's plain transform, so the parent set on it links
			// the row under grid.
			row.AddComponent<RectTransform> ().parent = grid;
			row.AddComponent<arrangegrid> ();
		}
		var texts = new Text [15];
		for (int i = 0; i < 15; i++) {
			// The first object is named obj, and the others are named text1 to text14.
			var o = new GameObject (i == 0 ? "obj" : "text" + i);
			o.AddComponent<RectTransform> ().sizeDelta = new Vector2 (80 + 10 * i, 30);
			texts [i] = o.AddComponent<Text> ();
			texts [i].text = "Mission " + (i + 1);
			texts [i].resizeTextForBestFit = true;
			o.AddComponent<textSizeadjust> ();
		}
		// Plays about two 0.02-second frames.
		Engine.Play (0.04f);
		for (int i = 0; i < 3; i++)
			Console.WriteLine ("row" + i + " at " + grid.FindChild ("row" + i).GetComponent<RectTransform> ().anchoredPosition);
		foreach (var text in texts)
			Console.WriteLine (text.name + ": size " + text.fontSize + ", best fit " + text.resizeTextForBestFit + ", min " + text.resizeTextMinSize + ", max " + text.resizeTextMaxSize);
	}
}
