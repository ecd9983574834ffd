using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// In-level menu controller: pause, resume, restart, win and fail panels, and loading the next
/// mission.
/// </summary>
public class NewMenuScript : MonoBehaviour
{

	public GameObject PausePanel,LvlCompltPanel,lvlFailPanel,GamePlayControlls;

	public GameObject loading;
	public bool isloading = false;

	public FPSPlayer fpsplayer;
	public static bool isDead;

	void Start()
	{
		admob_mannager.Instance.Showbanner ();
	}

	// Update is called once per frame
	void Update ()
	{

		// Checked every frame; the win panel is shown and the video requested once, when the count
		// first reaches zero or below.
		if(GameManager.ENEMIES_TO_BE_KILLED<=0)
		{
			if(!LvlCompltPanel.activeSelf)
			{
				LvlCompltPanel.SetActive (true);
				admob_mannager.Instance.ShowVideo ();
			}
		}
		else if (fpsplayer.maximumHitPoints <= 0 || fpsplayer.hitPoints <= 0)
		{
			// Player died	
			Time.timeScale = 0;
			lvlFailPanel.SetActive (true);
		}
	}
	public void PauseButton()
	{
		Time.timeScale = 0;
		PausePanel.SetActive (true);
		GamePlayControlls.SetActive (false);
	}
	public void resumeButton()
	{
		PausePanel.SetActive (false);
		Time.timeScale = 1;
		GamePlayControlls.SetActive (true);

	}
	public void restartButton() 
	{
		// Time scale is static and survives a scene load, so it must be reset before reloading or
		// the new level would start frozen.
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		loading.SetActive (true);
		isloading = true;
		Application.LoadLevel(Application.loadedLevel); 
	}
	public void MainMenuButton()
	{
		Time.timeScale = 1;
		PausePanel.SetActive (true);
		loading.SetActive (true);
		isloading = true;
		Application.LoadLevel ("MainMenu");
	}

	public void NextMission()
	{
		// Build index 15 is treated as the last mission: it marks "a" and goes back to scene 0
		// instead of advancing.
		if(Application.loadedLevel==15)
		{
			admob_mannager.Instance.ShowVideo ();
			PlayerPrefs.SetInt ("a", 1);
			Application.LoadLevel (0);
		}
		else
		{
			PausePanel.SetActive(true);
			Time.timeScale=1;
			admob_mannager.Instance.ShowInstantiate ();
			GamePlayControlls.SetActive (true);
			// Saves the next build index as the reached level before loading it, unless a replayed
			// mission lies below the level already reached.
			PlayerPrefs.SetInt ("Level", Mathf.Max (PlayerPrefs.GetInt ("Level"), Application.loadedLevel + 1));
			PlayerPrefs.Save ();
			loading.SetActive (true);
			isloading = true;
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
}
