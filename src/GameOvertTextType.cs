/*
 * Types out the Text's starting content one character every 0.2 seconds, then waits two seconds,
 * shows Loading and reloads the current scene. A ten-character story takes two seconds to type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOvertTextType : MonoBehaviour
{
	public Text txt;
	public string story;
	public GameObject Loading;
	// Use this for initialization
	void Awake()
	{
		// The story comes from whatever the Text holds at Awake, so it is edited on the Text
		// itself.
		story = txt.text;
		txt.text = string.Empty;

		StartCoroutine ("PlayText");
	}

	IEnumerator PlayText()
	{
		foreach (char c in story)
		{
			txt.text += c;
			yield return new WaitForSeconds(0.2f);
		}
		Invoke ("LoadLevel", 2f);
	}

	void LoadLevel(){
		Loading.SetActive (true);
		Application.LoadLevel (Application.loadedLevel);

	}
}
