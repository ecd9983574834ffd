using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Gives every text in a group the smallest best-fit size any of them got, so they all match.
/// </summary>
public class textSizeadjust : MonoBehaviour {
	/// <summary>
	/// Shared by all instances; starts high so the first measured size always replaces it. Both are
	/// set back when the group is destroyed, so a reloaded scene counts again from 0.
	/// </summary>
	public static int leastSize = 1000;
	public static int count;
	// Use this for initialization
	Text myText;

	void Start()
	{
		myText = GetComponent<Text>();
		StartCoroutine(SetSizes());
	}

	// Update is called once per frame
	void Update () 
	{
		// Runs only once 15 texts have reported, so the group is expected to hold exactly 15
		// members; with fewer nothing is resized.
		if (count == 15)
		{
			print("Dont with loop");
			// The object named "obj" keeps best fit and its own minimum size and only has its
			// maximum capped.
			if(name!="obj")
			{
				myText.resizeTextForBestFit = false;
			}
			myText.resizeTextMaxSize = leastSize;
			if(name!="obj")
			{
				myText.resizeTextMinSize = leastSize;
			}
			myText.fontSize=leastSize;
		}
	}

	void OnDestroy()
	{
		count = 0;
		leastSize = 1000;
	}

	IEnumerator SetSizes()
	{
		yield return new WaitForEndOfFrame (); // for this routine to be called after layout is applied
		var size = myText.cachedTextGenerator.fontSizeUsedForBestFit;

		// Keeps the running minimum across all instances.
		if (size < leastSize)
		{
			leastSize = size;
		}
		count++;
		print("LeastSize for "+count+" is "+leastSize+" and own fontsize is "+size);
	}
}
