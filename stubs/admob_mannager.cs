// Stand-in for the ad service: it shows no ad, it only records and logs each request.
using System.Collections.Generic;
using UnityEngine;

public class admob_mannager
{
	public static admob_mannager Instance = new admob_mannager ();
	public List<string> requests = new List<string> ();

	public void Showbanner () { Request ("Showbanner"); }
	public void ShowVideo () { Request ("ShowVideo"); }
	public void ShowInstantiate () { Request ("ShowInstantiate"); }

	void Request (string ad)
	{
		requests.Add (ad);
		Debug.Log ("ad requested: " + ad);
	}
}
