/*
 * Switches menu panels, where each toggle shows one panel and hides its partner, and loads a scene
 * by name or quits.
 */
using UnityEngine;

public class DraritecHelliLevelManager : MonoBehaviour {
	public Transform mainMenu;
	public Transform optionMenu,newMenu,playMenu;

	public void LoadScene(string name)
	{
		Application.LoadLevel (name);
	}
	/// <summary>
	/// True shows options and hides the main menu; false does the reverse.
	/// </summary>
	public void OptionMenu(bool clicked)
	{
		if(clicked)
		{
			optionMenu.gameObject.SetActive (clicked);
			mainMenu.gameObject.SetActive (false);
		}
		else
		{
			optionMenu.gameObject.SetActive (clicked);
			mainMenu.gameObject.SetActive (true);
		}
	}
	public void PlayMenu(bool toggled)
	{
		if(toggled)
		{
			newMenu.gameObject.SetActive (toggled);
			playMenu.gameObject.SetActive (false);
		}
		else
		{
			newMenu.gameObject.SetActive (toggled);
			playMenu.gameObject.SetActive (true);
		}
	}
	public void QuitGame()
	{
		Application.Quit ();
	}
}
