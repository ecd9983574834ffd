using UnityEngine;

public class Level_1_enemies :MonoBehaviour {
    
	
    void Start()
    {
		// Sets level 1's kill target and resets the kill count on scene start, so a replay does
		// not carry over earlier kills.
		GameManager.ENEMIES_TO_BE_KILLED = 8;
		GameManager.ENEMIES_KILLED = 0;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
