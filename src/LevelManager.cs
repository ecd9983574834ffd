/*
 * Drives a mission-select screen with fifteen entries. Each MissionN method, wired to a button,
 * marks mission N as the selected one in a set of boolean flags and shows only its preview object.
 * It then checks the highest unlocked level, stored in PlayerPrefs under "Level": it either hides
 * that mission's lock and enables the start button, or disables the button. Next reads the flags
 * to load the matching scene, and Back returns to the menu scene. Start seeds the stored level at
 * 1 and preselects the first mission, so Next works before any mission button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// One preview object per mission, indexed by mission number minus one; Mission15 reads index
	/// 14, so at least fifteen entries are needed.
	/// </summary>
	public GameObject[] Sprites;

	/// <summary>
	/// Selection flags: each Mission method leaves exactly one of them true, and Next turns that
	/// one into a scene load.
	/// </summary>
	bool m1,m2,m3,m4,m5,m6,m7,m8,m9,m10,m11,m12,m13,m14,m15;

	public GameObject Loading;
	public GameObject startbtn;

	/// <summary>
	/// Lock overlays for missions 2 to 15; this class only ever hides them, once the stored level
	/// reaches the mission's number.
	/// </summary>
	public GameObject lock2,lock3,lock4,lock5,lock6,lock7,lock8,lock9,lock10,lock11,lock12,lock13,lock14,lock15;

	void Start ()
	{
		Loading.SetActive (false);
		// PlayerPrefs.GetInt returns 0 for a missing key, so without this seed the Mission methods
		// would treat every mission, even 2, as locked on a first run.
		if (!PlayerPrefs.HasKey ("Level"))
		{
			PlayerPrefs.SetInt ("Level", 1);
		}

		startbtn.SetActive (true);

		// The fields start out false, so setting only m1 here is enough to select mission 1 when
		// the screen opens.
		m1 = true;
		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		// Needs at least one entry; hiding every preview first keeps exactly one visible.
		Sprites [0].SetActive (true); 
	}
	// Update is called once per frame
	void Update ()
	{
	}

	public void Mission1()
	{
		// Mission 1 has no unlock check, so its start button is always shown.
		m1 = true;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		// Hide every preview before showing this mission's, so a previously selected preview never
		// stays visible.
		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [0].SetActive (true); 
		startbtn.SetActive (true);
	}
	public void Mission2()
	{

		m1 = false;

		m6 = false;
		m2 = true;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [1].SetActive (true);

		// Unlock test: with a stored level of 1, 1 >= 2 fails, so lock2 stays and the start button
		// is hidden; once the stored level is 2 or more, lock2 is hidden and starting is allowed.
		if (PlayerPrefs.GetInt ("Level") >= 2)
		{
			lock2.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}
	
	}
	public void Mission3()
	{

		m1 = false;

		m6 = false;
		m2 = false;
		m3 = true;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [2].SetActive (true);

		// Same rule as Mission2: for example, a stored level of 4 unlocks missions 1 to 4, while
		// Mission5 onward hides the start button.
		if (PlayerPrefs.GetInt ("Level") >= 3)
		{
			lock3.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}

	}
	public void Mission4()
	{

		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = true;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [3].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 4)
		{
			lock4.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}
	}
	public void Mission5()
	{

		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = true;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [4].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 5)
		{
			lock5.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}
	}
	public void Mission6()
	{
		m6 = true;

		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m1 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [5].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 6)
		{
			lock6.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}
	}
	public void Mission7()
	{

		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = true;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [6].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 7)
		{
			lock7.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}

	}
	public void Mission8()
	{
		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = true;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [7].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 8)
		{
			lock8.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}
	}
	public void Mission9()
	{

		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = true;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [8].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 9)
		{
			lock9.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}
	}
	public void Mission10()
	{

		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = true;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [9].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 10)
		{
			lock10.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}
	}
	public void Mission11()
	{
		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = true;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [10].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 11)
		{
			lock11.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}

	}
	public void Mission12()
	{
		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = true;
		m13 = false;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [11].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 12)
		{
			lock12.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}

	}
	public void Mission13()
	{

		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = true;
		m14 = false;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [12].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 13)
		{
			lock13.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}


	}
	public void Mission14()
	{
		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = true;
		m15 = false;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [13].SetActive (true);

		if (PlayerPrefs.GetInt ("Level") >= 14)
		{
			lock14.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}
	}
	public void Mission15()
	{

		m1 = false;

		m6 = false;
		m2 = false;
		m3 = false;
		m4 = false;
		m5 = false;
		m7 = false;
		m8 = false;
		m9 = false;
		m10 = false;
		m11 = false;
		m12 = false;
		m13 = false;
		m14 = false;
		m15 = true;

		for (int i = 0; i < Sprites.Length; ++i)
		{
			Sprites [i].SetActive (false);
		}

		Sprites [14].SetActive (true);

		// The last mission follows the same pattern, needing a stored level of 15 or more.
		if (PlayerPrefs.GetInt ("Level") >= 15)
		{
			lock15.SetActive (false);
			startbtn.SetActive (true);
		}
		else
		{
			startbtn.SetActive (false);
		}

	
	}

	public void Next()
	{
		// The loading screen is turned on first so it covers the time until the new scene appears.
		Loading.SetActive (true);

		// The checks are independent rather than else-if, but since at most one flag is true, at
		// most one load call runs; each scene string must match a scene name in the build exactly
		// as written, spacing and case included.
		if (m1) {
			Application.LoadLevel ("Level 1");
		}
		if (m2) {
			Application.LoadLevel ("Level 2");
		}
		if (m3) {
			Application.LoadLevel ("Level 3");
		}
		if (m4) {
			Application.LoadLevel ("Level 4");
		}
		if (m5) {
			Application.LoadLevel ("Level 5");
		}
		if (m6) {
			Application.LoadLevel ("Level 6");
		}
		if (m7) {
			Application.LoadLevel ("Level7");
		}
		if (m8) {
			Application.LoadLevel ("Level8");
		}
		if (m9) {
			Application.LoadLevel ("Level9");
		}
		if (m10) {
			Application.LoadLevel ("Level10");
		}
		if (m11) {
			Application.LoadLevel ("Level11");
		}
		if (m12) {
			Application.LoadLevel ("Level12");
		}
		if (m13) {
			Application.LoadLevel ("level13");
		}
		if (m14) {
			Application.LoadLevel ("Level14");
		}
		if (m15) {
			Application.LoadLevel ("level15");
		}

	}

	public void Back()
	{
		// Leaves the mission screen without changing the selection or the stored level.
		Application.LoadLevel ("MenuScene");
	}
}
