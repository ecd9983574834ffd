/*
 * Drives the menu scripts through their public handlers and engine frames, then checks the scene
 * requests, active panels, ad requests, saved PlayerPrefs, audio pause and quit flag that result.
 * Each test builds on a freshly reset engine and ad log from SceneTest, so PlayerPrefs set before
 * a menu is built act as saved state from an earlier run. Panels, the main menu and the mission
 * picker come from the static Program helpers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

public class MenuTests : SceneTest
{
	[Fact]
	public void SceneButtonLoadsTheNamedScene ()
	{
		var loader = Panel ("loader").AddComponent<LoadManagerScript> ();
		loader.gameObject.SetActive (true);
		// One frame lets the activated loader run its start code before LoadScene is called.
		Engine.Frame (0.02f);

		loader.LoadScene ("Level 3");

		Assert.Equal ("Level 3", SceneManager.requestedScene);
	}

	[Fact]
	public void StartScreenShowsFrontPanelAndAnswersItsButtons ()
	{
		var screen = Panel ("start").AddComponent<MainSceneScript> ();
		screen.frontPanel = Panel ("front");
		screen.ExitPanel = Panel ("exit");
		// The panels are assigned before activation so the script's start code already sees them.
		screen.gameObject.SetActive (true);
		Engine.Frame (0.02f);
		Assert.True (screen.frontPanel.activeSelf);
		// Exactly one ad request, "Showbanner", is logged on start.
		Assert.Equal (new[] { "Showbanner" }, admob_mannager.Instance.requests);

		screen.Play ();
		Assert.Equal ("MainMenu", SceneManager.requestedScene);

		screen.exit ();
		Assert.True (screen.ExitPanel.activeSelf);
		// Hiding frontPanel first means the check after No proves that No turns it back on, not
		// that it merely stayed on.
		screen.frontPanel.SetActive (false);
		screen.No ();
		Assert.False (screen.ExitPanel.activeSelf);
		Assert.True (screen.frontPanel.activeSelf);

		screen.share ();
		// Only a prefix and a fragment are compared, so the id values themselves don't matter
		// here.
		Assert.StartsWith ("market://details?id=", Application.openedURL);
		screen.moreGames ();
		Assert.Contains ("/store/apps/developer?id=", Application.openedURL);

		screen.yes ();
		// Index 1 means quitting adds a second request after the start banner.
		Assert.Equal ("ShowVideo", admob_mannager.Instance.requests [1]);
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void MainMenuStartsWithBannerAndPlayLoadsTheFirstLevel ()
	{
		var menu = MainMenu ();
		Assert.Equal (new[] { "Showbanner" }, admob_mannager.Instance.requests);
		Assert.False (menu.endBackGround.activeSelf);

		menu.PlayButtonClick ();

		Assert.False (menu.menuButtons.activeSelf);
		Assert.True (menu.loadingBG.activeSelf);
		Assert.Equal ("#1", SceneManager.requestedScene);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void MainMenuAwakeRestoresTheSavedSound (bool savedOff)
	{
		// When savedOff is false SOUND is never written, so a missing key must count as sound on.
		if (savedOff)
			PlayerPrefs.SetInt ("SOUND", 0);

		var menu = MainMenu ();

		Assert.Equal (savedOff, AudioListener.pause);
		var button = menu.menuButtons.transform.FindChild ("soundOnButton").GetComponent<Image> ();
		// Assert.Same compares sprite identity, so the button must hold the menu's own SoundOn or
		// SoundOff asset.
		Assert.Same (savedOff ? menu.SoundOff : menu.SoundOn, button.sprite);
	}

	[Fact]
	public void SoundButtonFlipsTheSettingAndPauseReappliesIt ()
	{
		var menu = MainMenu ();

		menu.SoundButtonClick ();
		Assert.Equal (0, PlayerPrefs.GetInt ("SOUND"));
		Assert.True (AudioListener.pause);

		AudioListener.pause = false;
		// Clearing pause and then sending a pause event shows that the menu reapplies the saved
		// setting on that event.
		Engine.SendApplicationPause (false);
		Assert.True (AudioListener.pause);

		menu.SoundButtonClick ();
		Assert.Equal (1, PlayerPrefs.GetInt ("SOUND"));
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void EscapeTogglesTheQuitDialogAndATapClosesHelp ()
	{
		var menu = MainMenu ();

		Input.PressKey (KeyCode.Escape);
		Engine.Frame (0.02f);
		Assert.True (menu.quitDialog.activeSelf);
		Assert.False (menu.menuButtons.activeSelf);
		// An extra frame with no new press leaves the dialog open, so it toggles once per press,
		// not while the key is down.
		Engine.Frame (0.02f);
		Assert.True (menu.quitDialog.activeSelf);
		Input.PressKey (KeyCode.Escape);
		Engine.Frame (0.02f);
		Assert.False (menu.quitDialog.activeSelf);
		Assert.True (menu.menuButtons.activeSelf);

		menu.HelpButtonClick ();
		Engine.Frame (0.02f);
		Assert.True (menu.help.activeSelf);
		Input.PressMouseButton (0);
		Engine.Frame (0.02f);
		Assert.False (menu.help.activeSelf);
		Assert.True (menu.menuButtons.activeSelf);

		// The dialog is opened directly so NoButtonClick is checked apart from the Escape path.
		menu.quitDialog.SetActive (true);
		menu.NoButtonClick ();
		Assert.False (menu.quitDialog.activeSelf);
		menu.YesButtonClick ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void MainMenuShowsTheEndBackgroundAfterTheLastMission ()
	{
		// With the key "a" saved as 1 the menu opens on endBackGround; HomeButton hides it.
		PlayerPrefs.SetInt ("a", 1);
		var menu = MainMenu ();
		Assert.True (menu.endBackGround.activeSelf);

		menu.HomeButton ();

		Assert.False (menu.endBackGround.activeSelf);
	}

	[Fact]
	public void PanelMenuShowsOnePanelAndHidesItsPartner ()
	{
		var panels = Panel ("panels").AddComponent<DraritecHelliLevelManager> ();
		panels.mainMenu = new GameObject ("main").transform;
		panels.optionMenu = new GameObject ("options").transform;
		panels.playMenu = new GameObject ("play").transform;
		panels.newMenu = new GameObject ("new").transform;
		panels.gameObject.SetActive (true);

		// The pairs are optionMenu with mainMenu and newMenu with playMenu; note that
		// PlayMenu(true) shows newMenu and hides playMenu.
		panels.OptionMenu (true);
		Assert.True (panels.optionMenu.gameObject.activeSelf);
		Assert.False (panels.mainMenu.gameObject.activeSelf);
		panels.OptionMenu (false);
		Assert.False (panels.optionMenu.gameObject.activeSelf);
		Assert.True (panels.mainMenu.gameObject.activeSelf);

		panels.PlayMenu (true);
		Assert.True (panels.newMenu.gameObject.activeSelf);
		Assert.False (panels.playMenu.gameObject.activeSelf);
		panels.PlayMenu (false);
		Assert.False (panels.newMenu.gameObject.activeSelf);
		Assert.True (panels.playMenu.gameObject.activeSelf);

		panels.LoadScene ("Level 2");
		Assert.Equal ("Level 2", SceneManager.requestedScene);
		panels.QuitGame ();
		Assert.True (Application.quitRequested);
	}

	static string Shown (LevelManager picker)
	{
		// Names of active sprites are joined in list order, so a result of "mission1" means
		// exactly one sprite is showing.
		return string.Join (",", picker.Sprites.Where (s => s.activeSelf).Select (s => s.name));
	}

	[Fact]
	public void MissionPickerFirstStartSelectsMissionOne ()
	{
		var picker = MissionPicker ();
		// A first start with no saved Level writes Level as 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.False (picker.Loading.activeSelf);
		Assert.True (picker.startbtn.activeSelf);
		Assert.Equal ("mission1", Shown (picker));

		picker.Next ();
		Assert.Equal ("Level 1", SceneManager.requestedScene);
		Assert.True (picker.Loading.activeSelf);
		picker.Back ();
		Assert.Equal ("MenuScene", SceneManager.requestedScene);
	}

	[Fact]
	public void MissionPickerUnlocksUpToTheSavedLevel ()
	{
		// Level 3 unlocks missions 1 to 3: mission3 shows no lock and a start button, while
		// mission4 shows its lock and hides start.
		PlayerPrefs.SetInt ("Level", 3);
		var picker = MissionPicker ();

		picker.Mission3 ();
		Assert.Equal ("mission3", Shown (picker));
		Assert.False (picker.lock3.activeSelf);
		Assert.True (picker.startbtn.activeSelf);

		picker.Mission4 ();
		Assert.Equal ("mission4", Shown (picker));
		Assert.True (picker.lock4.activeSelf);
		Assert.False (picker.startbtn.activeSelf);
	}

	[Fact]
	public void MissionPickerNextLoadsTheSelectedScene ()
	{
		var picker = MissionPicker ();

		// The scene names differ in spacing and case ("Level 1", "Level7", "level13"), and these
		// exact strings are pinned, so renaming a scene means updating them.
		picker.Mission7 ();
		picker.Next ();
		Assert.Equal ("Level7", SceneManager.requestedScene);

		picker.Mission13 ();
		picker.Next ();
		Assert.Equal ("level13", SceneManager.requestedScene);
	}
}
