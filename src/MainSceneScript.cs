/*
 * Shows a banner ad and the front panel on start. Then answers buttons by loading the menu scene,
 * toggling the exit confirmation, quitting, or opening store pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainSceneScript : MonoBehaviour
{
	public GameObject frontPanel, ExitPanel;

	// Use this for initialization
	void Start ()
	{
		admob_mannager.Instance.Showbanner ();
		frontPanel.SetActive (true);
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void Play ()
	{
		Application.LoadLevel ("MainMenu");
	}

	public void exit ()
	{
		ExitPanel.SetActive (true);
	}

	public void yes ()
	{
		admob_mannager.Instance.ShowVideo ();
		Application.Quit ();

	}

	public void No ()
	{
		// No also shows the front panel again, which exit leaves as it is.
		ExitPanel.SetActive (false);
		frontPanel.SetActive (true);
	}

	/// <summary>
	/// share and RateUs open the same store page.
	/// </summary>
	public void share ()
	{

		Application.OpenURL ("market://details?id=com.examplestudio.CobraGunshipHelicopter:DeadlySniperStrike");
	}

	public void moreGames ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	public void RateUs ()
	{
		Application.OpenURL ("market://details?id=com.examplestudio.CobraGunshipHelicopter:DeadlySniperStrike");
	}



}
