/*
 * Runs the main menu: it applies the stored sound setting to the audio listener and the sound
 * button's icon, shows a banner ad, and swaps between menu buttons, help, quit dialog and loading
 * panels. Button clicks, the Escape key and taps drive these swaps. The sound setting lives in
 * PlayerPrefs under "SOUND": 1, the default when missing, means on and 0 means off.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuFuncions : MonoBehaviour{
	public GameObject loadingBG;
	public GameObject quitDialog;
	public GameObject menuButtons;
	public GameObject help;
	
	bool showQuit;

    public Sprite SoundOff;
    public Sprite SoundOn;

    public GameObject endBackGround;


	void Start()
	{
		admob_mannager.Instance.Showbanner();

        // A stored value of 1 under "a" shows the end background at menu load; HomeButton hides it
        // again.
        if (PlayerPrefs.GetInt("a") == 1)
        {
            endBackGround.SetActive(true);
        }
	}
	
	void Awake() {

		// Needs a child named "soundOnButton" with an Image under menuButtons, or FindChild
		// returns null and the sprite assignment throws.
		if (PlayerPrefs.GetInt ("SOUND", 1) == 0) {
			AudioListener.pause = true;
			menuButtons.transform.FindChild ("soundOnButton").GetComponent<Image> ().sprite = SoundOff;
		} else {
			AudioListener.pause = false;
			menuButtons.transform.FindChild ("soundOnButton").GetComponent<Image> ().sprite = SoundOn;
		}
			
	
	}

	void Update () {
		if( Input.GetKeyDown(KeyCode.Escape) ) {
				// Escape toggles between the quit dialog and the menu buttons; NoButtonClick hides
				// the dialog and resets this flag.
				showQuit = !showQuit;
				
				if(showQuit) {
					quitDialog.SetActive(true);
					menuButtons.SetActive(false);
				} else {
					quitDialog.SetActive(false);
					menuButtons.SetActive(true);
				}
			}
		// While help is showing, any left click or tap closes it and brings the menu buttons back.
		if(Input.GetMouseButtonDown(0) && help.activeSelf)
		{
			help.SetActive(false);
			menuButtons.SetActive(true);
		}
	}
	
	//PLAY BUTTON
	public void PlayButtonClick(){
		menuButtons.SetActive (false);
		loadingBG.SetActive (true);
		
		//START APP
		Application.LoadLevel (1);
	}
	
	//MORE BUTTON
	public void MoreButtonClick(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=JalraLio");
	}
	
	//HELP BUTTON
	public void HelpButtonClick(){
		help.SetActive(true);
		menuButtons.SetActive(false);
	}
	
	//SOUND BUTTON
	public void SoundButtonClick(){
            // Flips the setting, the audio and the button sprite.
            if (PlayerPrefs.GetInt("SOUND", 1) == 1)
            {
                PlayerPrefs.SetInt("SOUND", 0);
                AudioListener.pause = true;
                menuButtons.transform.FindChild ("soundOnButton").GetComponent<Image> ().sprite = SoundOff;
            }
            else
            {
                PlayerPrefs.SetInt("SOUND", 1);

                AudioListener.pause = false;
                menuButtons.transform.FindChild ("soundOnButton").GetComponent<Image> ().sprite = SoundOn;
            }
        
	}
	
	//YES
	public void YesButtonClick(){
		Application.Quit ();
		admob_mannager.Instance.ShowInstantiate();
	}
	
	//NO
	public void NoButtonClick(){
		quitDialog.SetActive(false);
		menuButtons.SetActive(true);
		showQuit = false;
	}
	
	/// <summary>
	/// Reapplies the stored sound setting whenever the app is paused or resumed.
	/// </summary>
	void OnApplicationPause() {
		if (PlayerPrefs.GetInt ("SOUND", 1) == 0) {
			AudioListener.pause = true;
			
		} else {
			AudioListener.pause = false;
		}	
	}
    public void HomeButton()
    {
        endBackGround.SetActive(false); 
    }
}
