/*
 * Each frame resets the RectTransform's local z to zero while leaving x and y unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHorizentleGridArrange : MonoBehaviour {

	Text text;
	string wordGrouping=string.Empty;
	string ButtonsInGame = "ButtonInGame";
	void Awake () {
	}
	void Update()
	{
		Vector3 get_position = GetComponent<RectTransform>().localPosition;
		get_position.z =0;
		GetComponent<RectTransform>().localPosition = get_position;
	}
}
