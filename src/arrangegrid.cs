using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stacks rows by sibling order: index 0 sits at y = -31, index 2 at -151.
/// </summary>
public class arrangegrid : MonoBehaviour {

    Vector2 tempRect;
	// Use this for initialization
	void Start () {
        tempRect = GetComponent<RectTransform>().anchoredPosition;
        GetComponent<RectTransform>().anchoredPosition = new Vector2(tempRect.x, -31 - 60 * transform.GetSiblingIndex());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
