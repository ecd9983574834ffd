/*
 * Loads a scene by the given name, for UI event hookups.
 */
using UnityEngine;


public class LoadManagerScript : MonoBehaviour {
	public void LoadScene (string name) {
		Application.LoadLevel (name);
		
	}
	
}
