/*
 * Drives the level select screen. On start it enables level buttons up to the highest level stored
 * under the "level" PlayerPrefs key, and a chosen button records the level number for gamePlay and
 * loads the next scene in build order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class levelUnlock : MonoBehaviour
{

	
	public GameObject levels;
	public GameObject LoadingScreen;
	public static  int currentLevel=1;
	public static  int currentPerson=1;
	public static  int currentBoat=1;
	public AudioSource audio;
	public AudioClip audiclip;

	public GameObject unlockLevels;

	void Start ()
	{
		
		// The loop is inclusive, so a stored 3 enables children 0 to 3, four buttons; with nothing
		// stored, only the first is enabled.
		for(int a=0;a<=PlayerPrefs.GetInt("level");a++)
		{
			levels.transform.GetChild(a).GetComponent<Button>().interactable=true;			
		}

	}

	void Update ()
	{
	}

	public void LoadLevel(int levelnum)
	{
		audio.PlayOneShot (audiclip);
		currentLevel = levelnum;
		mainmenu.currentlevel = levelnum;

		LoadingScreen.SetActive (true);

		if (PlayerPrefs.GetInt ("removeads") == 0) {
		

		}

		StartCoroutine ("loadLevel");



	}

	public IEnumerator loadLevel ()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
		yield return new WaitForSeconds(3f);
		LoadingScreen.SetActive (false);
	}


	public void Back()
	{
		audio.PlayOneShot (audiclip);
		Application.LoadLevel ("MainMenu");
		if (PlayerPrefs.GetInt ("removeads") == 0) {

		}



	}

	public void unlockAllLevels()
	{
		audio.PlayOneShot (audiclip);
		// Stores the last child index and reruns Start, which then enables every button.
		PlayerPrefs.SetInt ("level", levels.transform.childCount - 1);
		Start ();

	}



}
