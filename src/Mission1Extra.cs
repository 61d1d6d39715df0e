/*
 * On each enable, a coroutine switches on three camera objects one after another, hides them
 * together, then shows the menu panel.
 */
using UnityEngine;
using System.Collections;

public class Mission1Extra : MonoBehaviour 
{
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject menupaenl;
	void OnEnable () 
	{
		StartCoroutine ("waitForCams");
	}
	IEnumerator waitForCams()
	{
		// Timeline from enable: cameras on at 2, 4 and 6 seconds, all hidden at 11, menu shown at
		// 13.
		yield return new WaitForSeconds (2f);
		cam1.SetActive (true);
		yield return new WaitForSeconds (2f);
		cam2.SetActive (true);
		yield return new WaitForSeconds (2f);
		cam3.SetActive (true);
		yield return new WaitForSeconds (5f);
		HideAll ();
		yield return new WaitForSeconds (2f);
		menupaenl.SetActive (true);
		StopAllCoroutines ();
	}
	void HideAll()
	{
		cam3.SetActive (false);
		cam2.SetActive (false);
		cam1.SetActive (false);
	}

}
