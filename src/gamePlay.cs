/*
 * Runs one play session of a flight level. At start it picks the level's checkpoint, landing,
 * people and fire or boat groups by the 1-based mainmenu.currentlevel, places the player, and
 * pauses behind a start panel. Trigger hits on the player advance a checkpoint chain, then reveal
 * landing zones and finish points. On drop levels the plane is held and the camera drifts to a
 * drop view. Drop buttons spawn flour, meat or water objects that carry the camera, and per-level
 * counts decide win or fail, while fuel drains each physics step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;


public class gamePlay : MonoBehaviour {

	// Our canvas panels for the game

	public GameObject completePannel;

	[SerializeField]
	private GameObject checkPointParent;



	[SerializeField]
	private GameObject LandinZonesParent;

	[SerializeField]
	private GameObject FinishPointsParent;

	[SerializeField]
	private GameObject PeoplePointsParent;


	[SerializeField]
	private GameObject Fire_BoatPointsParent;

	[SerializeField]
	public Image _healthBarForeground;

	[SerializeField]
	public float _maximumHealth;



	[SerializeField]
	private float _fuelDemage;

    public GameObject canvas;
    public GameObject checkPointLevel;
    public GameObject LandingZoneLevel;
    public GameObject FinsihPointLevel;
    public GameObject PeoplePointLevel;
    public GameObject Fire_BoatPointLevel;

    public Material Material1;
    
    public GameObject Flour;
	public GameObject Meat;
	public GameObject Water;
    public GameObject foodInstatntiatePoint;
	public GameObject FoodCamera;

	/// <summary>
	/// Counts of flour and grocery drops this session; FoodtoDrop and MeattoDrop compare both
	/// against the level's target.
	/// </summary>
	public int FlourCount,GrossaryCount;

	/// <summary>
	/// Fuel left, drained in FixedUpdate; the bar shows its ratio to _maximumHealth.
	/// </summary>
	public float _currentHealth;


	public GameObject missionPannel;
	public GameObject GamePlayPannel;
	public GameObject FailPannel;
	public GameObject PausePannel;
	public GameObject StartPanel;

	/// <summary>
	/// Number of checkpoints collected so far, which is also the child index of the next checkpoint
	/// to show.
	/// </summary>
	int index;

	public GameObject players;

	/// <summary>
	/// Spawn points indexed by currentlevel minus one, so level 1 uses element 0.
	/// </summary>
	public GameObject[] positions;

	public GameObject FlourButton;
	public GameObject MeatButton;
	public GameObject WaterButton;

	public Transform myCamera;

	/// <summary>
	/// While true, Update eases myCamera toward the FoodCamera pose.
	/// </summary>
	public bool cambool;

	GameObject foodtodrop;
	GameObject meattodrop;
	GameObject watertodrop;
	/// <summary>
	/// Session score, reset to zero in each Start; the lasting total is kept separately under the
	/// "coins" PlayerPrefs key.
	/// </summary>
	public static int coins;

	public Text flourtext, ScoreText, startText;
	/// <summary>
	/// Running texture offset for Material1, grown in Update.
	/// </summary>
	float offset;

	public AudioSource audio;
	public AudioClip Buttonaudiclip,completeaudiclip,failaudiclip,CheckPointaudiclip;

	/// <summary>
	/// Set once the fuel-out fail panel has been shown, so healthManager shows it only once.
	/// </summary>
	public bool fuelloow;


	/// <summary>
	/// Set in Start to the latest instance so other scripts can reach it.
	/// </summary>
	public static gamePlay instance;

	// Use this for initialization
	void Start () {


		instance = this;

		fuelloow = false;

		ADManager.HideBannerNative ();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		coins=0;

		_maximumHealth = 100.0f;

		_currentHealth = 100f;

		initHealth ();
		cambool = false;

		index = 0;
		FlourCount = 0;
		GrossaryCount = 0;
		ScoreText.text = coins.ToString (); 

        // Each level container holds one child per level; currentlevel is 1-based, so level 3
        // takes child 2 of each.
        checkPointParent=checkPointLevel.transform.GetChild(mainmenu.currentlevel-1).gameObject;
        LandinZonesParent= LandingZoneLevel.transform.GetChild(mainmenu.currentlevel -1).gameObject;
        FinishPointsParent = FinsihPointLevel.transform.GetChild(mainmenu.currentlevel-1).gameObject;
        PeoplePointsParent = PeoplePointLevel.transform.GetChild(mainmenu.currentlevel-1).gameObject;
        Fire_BoatPointsParent = Fire_BoatPointLevel.transform.GetChild(mainmenu.currentlevel-1).gameObject;

        checkPointParent.SetActive (true);

		PeoplePointsParent.SetActive (true);

		Fire_BoatPointsParent.SetActive (true);

		print (checkPointParent.transform.childCount);

		players.transform.position = positions [mainmenu.currentlevel-1].transform.position;
		players.transform.rotation = positions [mainmenu.currentlevel-1].transform.rotation;




		// The start message depends on the 0-based level index: 2, 3 and 5 are food drops, 1 and 6
		// water drops, 8 boat rescue, 9 transport, and any other a cargo run. Canvas child 2 is
		// the start panel, and time stays frozen until startcross closes it.
		if (mainmenu.currentlevel - 1 == 2 || mainmenu.currentlevel - 1 == 3 || mainmenu.currentlevel - 1 == 5) {
			
			startText.text = "Drop  bags and Grossary Boxes  To Rescuee People";

			canvas.transform.GetChild (2).gameObject.SetActive (true);

			Time.timeScale = 0;

		} else if(mainmenu.currentlevel -1 == 1 || mainmenu.currentlevel-1 == 6)
		{
			
			startText.text = "Throw Water To Extinguish Fire andrescue people";
			canvas.transform.GetChild (2).gameObject.SetActive (true);

			Time.timeScale = 0;


		}else if(mainmenu.currentlevel -1 == 8)
		{

			startText.text = "Rescue people From Drowning Boats";
			canvas.transform.GetChild (2).gameObject.SetActive (true);

			Time.timeScale = 0;


		}

		else if(mainmenu.currentlevel -1 == 9)
		{

			startText.text = "Transport Rescued People to the Main Army Base";
			canvas.transform.GetChild (2).gameObject.SetActive (true);

			Time.timeScale = 0;


		}

		else
 		{
			
			startText.text = "Transport Food and Luggage to Army Air base";
			canvas.transform.GetChild (2).gameObject.SetActive (true);

			Time.timeScale = 0;



		}

	}

	/// <summary>
	/// Fills the tank back to _maximumHealth; Start sets both to 100 first.
	/// </summary>
	void initHealth ()
	{

		_currentHealth = _maximumHealth;
	}

	// Update is called once per frame
	void Update () {

		// Lerp by deltaTime times 2 closes a fraction of the remaining gap each frame, so the
		// camera slows as it nears the drop view; at 60 fps that is about 3 percent per frame.
		if (cambool == true) {
			myCamera.position = Vector3.Lerp (myCamera.position, FoodCamera.transform.position, Time.deltaTime * 2);
			myCamera.rotation = Quaternion.Lerp (myCamera.rotation, FoodCamera.transform.rotation, Time.deltaTime * 2);


		}

		// Offset grows 2 units per second of scaled time, scrolling the texture vertically; it
		// stops while timeScale is 0.
		offset += Time.deltaTime * 2f;
		Material1.mainTextureOffset = new Vector2 (0, offset);


	}

	void FixedUpdate ()
	{

		// Inside FixedUpdate, Time.deltaTime gives the fixed step, so _fuelDemage is fuel lost per
		// second: with 2, a full tank of 100 lasts 50 seconds of play.
		healthManager (_fuelDemage * Time.deltaTime);

	}


	public void Restart(){
		ADManager.HideBannerStandard ();

		ADManager.HideBannerNative ();

		// Reloads the current scene by build index, which runs Start again and resets all session
		// fields.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void MainMenu(){
		ADManager.HideBannerNative ();

		ADManager.HideBannerStandard ();
		Application.LoadLevel (0);
	}
	/// <summary>
	/// Like MainMenu, but sets mainmenu.levleselect before loading scene 0.
	/// </summary>
	public void NextButton(){
		ADManager.HideBannerNative ();

		ADManager.HideBannerStandard ();

		mainmenu.levleselect = true;
		Application.LoadLevel (0);
	}


	public void FlourdropButtonFunction ()
	{

		audio.PlayOneShot (Buttonaudiclip);
		FoodtoDrop ();


		print ("FlourCount");

	}

	public void MeatdropButtonFunction ()
	{
		audio.PlayOneShot (Buttonaudiclip);
		MeattoDrop ();

		print ("GrossaryCount");
	}

	public void WaterdropButtonFunction ()
	{
		audio.PlayOneShot (Buttonaudiclip);
		WatertoDrop ();

		print ("FlourCount");
	}

	public void WatertoDrop ()
	{
		// A drop still falling is destroyed first, as the destruct calls find only the newest; the
		// fire is left for destructWater to put out.
		if (watertodrop) { myCamera.transform.parent = null; Destroy (watertodrop); }
		// Water levels have no count limit: each drop schedules the win panel 2 seconds later,
		// together with the cleanup that hides the first fire or boat point.
		Water.transform.position = foodInstatntiatePoint.transform.position;
		watertodrop = Instantiate (Water, foodInstatntiatePoint.transform.position, Water.transform.rotation) as GameObject;
		myCamera.transform.parent = watertodrop.transform;
		Invoke ("destructWater", 2f);
		Invoke ("GameWinPanel",2);

	}
	/// <summary>
	/// Each call spawns one flour bag at the drop point, makes the camera ride it, counts it and
	/// schedules its removal after 2 seconds. A bag still alive from the previous call is removed
	/// first, which also detaches the camera.
	/// </summary>
	public void FoodtoDrop ()
	{
		if (foodtodrop) destructFlour ();
		Flour.transform.position = foodInstatntiatePoint.transform.position;
		foodtodrop = Instantiate (Flour, foodInstatntiatePoint.transform.position, foodInstatntiatePoint.transform.rotation) as GameObject;
		myCamera.transform.parent = foodtodrop.transform;
		FlourCount++;
		Invoke ("destructFlour", 2f);

		// Each checked level index has a target count: index 1 needs 2, 2 needs 3, 3 needs 4, 5
		// needs 5, 6 needs 6 and 8 needs 7. Winning needs both counts at the target; it hides both
		// drop buttons and shows the win panel 3 seconds later. On index 2, flour 3 with grocery 2
		// does nothing, and the next grocery drop makes 3 and 3 and wins.
		if (mainmenu.currentlevel - 1 == 1) {
			if (FlourCount == 2 && GrossaryCount == 2) {
				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);

			} else if (FlourCount > 2 || GrossaryCount > 2) {

				// The fail panel opens as soon as either count passes the target, e.g. a third bag
				// on index 1.
				GameFailPanel ();
				print ("you have droped more than 2 flour bags");

			}

		}
		if (mainmenu.currentlevel - 1 == 2) {
			if (FlourCount == 3 && GrossaryCount == 3) {
				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);

			}

			else if (FlourCount > 3 || GrossaryCount>3) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 3 flour bags");



			}

		}
		if (mainmenu.currentlevel - 1 == 3) {
			if (FlourCount == 4 && GrossaryCount == 4) {
				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);

			}

			else if (FlourCount > 4 || GrossaryCount>4) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 4 flour bags");



			}
		}

		if (mainmenu.currentlevel - 1 == 5) {
			if (FlourCount == 5 && GrossaryCount == 5) {
				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);

			}

			else if (FlourCount > 5 || GrossaryCount >5) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 5 flour bags");

			}
		}

		if (mainmenu.currentlevel - 1 == 6) {
			if (FlourCount == 6 && GrossaryCount == 6) {

				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);

			} else if (FlourCount >= 6 || GrossaryCount >6) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 6 flour bags");


			}


		}

		if (mainmenu.currentlevel - 1 == 8) {
			if (FlourCount == 7 && GrossaryCount == 7) {
				FlourButton.SetActive (false);
				MeatButton.SetActive (false);

				Invoke ("GameWinPanel", 3);

			} else if (FlourCount >= 7 || GrossaryCount >7) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 7 flour bags");


			}


		}



	}

	/// <summary>
	/// Mirror of FoodtoDrop for grocery boxes, with the same per-level targets; the removal is
	/// scheduled after the checks, so it is still queued when a fail panel opens.
	/// </summary>
	public void MeattoDrop ()
	{
		if (meattodrop) destructMeat ();
		Meat.transform.position = foodInstatntiatePoint.transform.position;
		meattodrop = Instantiate (Meat, foodInstatntiatePoint.transform.position, foodInstatntiatePoint.transform.rotation) as GameObject;
		myCamera.transform.parent = meattodrop.transform;

		GrossaryCount++;

		if (mainmenu.currentlevel - 1 == 1) {
			if (GrossaryCount == 2 && FlourCount == 2) {

				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);

			} else if (GrossaryCount > 2 || FlourCount>2) {

				GameFailPanel ();
				print ("you have droped more than 2 flour bags");

			}

		}

		if (mainmenu.currentlevel - 1 == 2) {
			if (GrossaryCount == 3 && FlourCount == 3) {

				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);


			}

			else if (GrossaryCount >3 || FlourCount > 3) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 3 flour bags");

			}
		}
		if (mainmenu.currentlevel - 1 == 3) {
			if (GrossaryCount == 4 && FlourCount == 4) {

				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);
			} else if (GrossaryCount > 4 || FlourCount>4) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 4 flour bags");

			}
		}

		if (mainmenu.currentlevel - 1 == 5) {
			if (GrossaryCount == 5 && FlourCount == 5) {

				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);
			} else if (GrossaryCount > 5 || FlourCount>5) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 5 flour bags");

			}
		}

		if (mainmenu.currentlevel - 1 == 6) {
			if (GrossaryCount == 6 && FlourCount == 6) {

				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);
			} else if (GrossaryCount >6 || FlourCount >6) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 6 flour bags");

			}
		}

		if (mainmenu.currentlevel - 1 == 8) {
			if (GrossaryCount == 7 && FlourCount == 7) {

				FlourButton.SetActive (false);
				MeatButton.SetActive (false);
				Invoke ("GameWinPanel", 3);
			} else if (GrossaryCount >7 || FlourCount >7) {
				print ("level fail pannel");
				GameFailPanel ();
				print ("you have droped more than 7 flour bags");

			}
		}
		Invoke ("destructMeat", 2f);



	}

	/// <summary>
	/// Detaches the camera before destroying the drop it rides, so the camera survives and stays
	/// where the drop was.
	/// </summary>
	public void destructFlour ()
	{

		myCamera.transform.parent = null;

		Destroy (foodtodrop);

	}

	public void destructWater ()
	{

		myCamera.transform.parent = null;

		Destroy (watertodrop);

		// Hides the first child of this level's fire or boat group, which is how a water drop puts
		// out the fire.
		Fire_BoatPointsParent.transform.GetChild (0).gameObject.SetActive (false);


	}
	public void destructMeat ()
	{

		myCamera.transform.parent = null;
		Destroy (meattodrop);

	}

	/// <summary>
	/// Canvas child 3 is the win panel, and child 0 is turned back on with it; both FinishPoint
	/// triggers and delayed Invoke calls land here.
	/// </summary>
	public void GameWinPanel ()
	{
		ADManager.HideBannerNative();
		canvas.transform.GetChild (3).gameObject.SetActive (true);
		canvas.transform.GetChild (0).gameObject.SetActive (true);


		audio.PlayOneShot (completeaudiclip);

		// Stores the highest level won: with 2 stored, winning level 3 stores 3, while replaying
		// level 1 keeps 2. levelUnlock reads this key to enable level buttons.
		if (mainmenu.currentlevel >= PlayerPrefs.GetInt ("level")) {

			PlayerPrefs.SetInt ("level", mainmenu.currentlevel);

		}
		// Freezes the game so fuel burn stops behind the win panel, as it does behind the fail panel.
		Time.timeScale = 0;

	}


	/// <summary>
	/// Canvas child 1 is the fail panel; child 0 is hidden behind it, the opposite of the win
	/// panel.
	/// </summary>
	public void GameFailPanel ()
	{
		ADManager.HideBannerNative();
		ADManager.Failed ();
		canvas.transform.GetChild (1).gameObject.SetActive (true);

		canvas.transform.GetChild (0).gameObject.SetActive (false);
		audio.PlayOneShot (failaudiclip);
		Time.timeScale = 0;

	}

	/// <summary>
	/// Shows canvas child 5 as the pause panel and hides child 0; resumeButton undoes both and sets
	/// timeScale back to 1.
	/// </summary>
	public void GamePauseButton(){
		ADManager.ShowBannerNative(9);

		ADManager.Paused ();
		canvas.transform.GetChild (5).gameObject.SetActive (true);

		canvas.transform.GetChild (0).gameObject.SetActive (false);

		Time.timeScale = 0;

	}

	public void resumeButton(){

		ADManager.HideBannerNative ();


		canvas.transform.GetChild (0).gameObject.SetActive (true);
		canvas.transform.GetChild (5).gameObject.SetActive (false);

		Time.timeScale = 1;


	}


	/// <summary>
	/// Closes the mission panel (child 4) without touching timeScale, since MissionPannel opens it
	/// while play is running.
	/// </summary>
	public void missioncross(){

		canvas.transform.GetChild (4).gameObject.SetActive (false);

	}


	/// <summary>
	/// Closes the start panel and starts time, ending the freeze set in Start.
	/// </summary>
	public void startcross(){

		canvas.transform.GetChild (2).gameObject.SetActive (false);
		Time.timeScale = 1;
	}
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "FisnishPoint") {

			GameWinPanel ();

			print ("tag entered");
			Time.timeScale = 0;

		}


		if (col.gameObject.tag == "CheckPoint") {

			// Only one checkpoint is active at a time. With three children, the first hit shows
			// child 1 and hides 0, and the second shows 2 and hides 1. The third makes index equal
			// the count, so it hides child 2 and shows the landing zones.
			index++;

			// Each checkpoint adds 50 both to the lasting PlayerPrefs total and to this session's
			// score.
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 50);
			coins += 50;
			ScoreText.text = coins.ToString ();

			print (PlayerPrefs.GetInt ("coins"));



			audio.PlayOneShot (CheckPointaudiclip);


			print ("checkPoint collected");
			if (index < checkPointParent.transform.childCount) {

				checkPointParent.transform.GetChild (index).gameObject.SetActive (true);
				checkPointParent.transform.GetChild (index - 1).gameObject.SetActive (false);


			}

			if (index == checkPointParent.transform.childCount) {

				LandinZonesParent.gameObject.SetActive (true);
				checkPointParent.transform.GetChild (index-1).gameObject.SetActive (false);

			}






			if (checkPointLevel.transform.GetChild(2).gameObject && index == checkPointParent.transform.childCount) {

				print ("hold here");

				// On the drop and rescue level indices 1, 2, 3, 5, 6 and 8, the last checkpoint
				// holds the plane. Its flight, animation and input scripts are disabled and its
				// gravity is turned off, while cambool moves the camera to the drop view and the
				// matching buttons appear. Other levels fly on to the landing zone.
				if (mainmenu.currentlevel - 1 == 1 || mainmenu.currentlevel - 1 == 2 || mainmenu.currentlevel - 1 == 3 || mainmenu.currentlevel - 1 == 5 || mainmenu.currentlevel - 1 == 6 || mainmenu.currentlevel - 1 == 8) {

					GameObject.FindGameObjectWithTag ("Player").GetComponent<AeroplaneController> ().enabled = false;
					GameObject.FindGameObjectWithTag ("Player").GetComponent<AeroplaneControlSurfaceAnimator> ().enabled = false;
					GameObject.FindGameObjectWithTag ("Player").GetComponent<AeroplanePropellerAnimator> ().enabled = false;
					GameObject.FindGameObjectWithTag ("Player").GetComponent<AeroplaneUserControl4Axis> ().enabled = false;


					GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().useGravity = false;

					cambool = true;



					if (mainmenu.currentlevel - 1 == 2 || mainmenu.currentlevel - 1 == 3 || mainmenu.currentlevel - 1 == 5) {
						FlourButton.SetActive (true);
						MeatButton.SetActive (true);

					}
					if (mainmenu.currentlevel - 1 == 1 || mainmenu.currentlevel - 1 == 6) {
						WaterButton.SetActive (true);
						print ("water button enabled");

					}


					// The boat level has no drop buttons; reaching its last checkpoint wins after
					// 3 seconds.
					if (mainmenu.currentlevel - 1 == 8) {
						print ("Shpow Pannel that you have rescued people sucessfully");

						Invoke ("GameWinPanel", 3);

						print ("Rope button enabled");

					}
						
					MissionPannel ();
					// AutoCam is disabled so only the Lerp in Update moves the camera.
					myCamera.GetComponent<UnityStandardAssets.Cameras.AutoCam> ().enabled = false;

				} else {

					print ("no need to hold plane");

				}



			}

		}





		// Reaching a landing zone reveals this level's finish points, whose trigger then wins the
		// level.
		if (col.gameObject.tag == "LandingZone") {

			FinishPointsParent.gameObject.SetActive (true);

		}
	}


	/// <summary>
	/// Sets the mission text for the held levels, putting mainmenu.currentmode into the text as the
	/// count to drop. Index 8 only sets the text and leaves the panel closed.
	/// </summary>
	public void MissionPannel(){
		if (mainmenu.currentlevel - 1 == 2 || mainmenu.currentlevel - 1 == 3 || mainmenu.currentlevel - 1 == 5) {


			flourtext.text = "Drop Only" + mainmenu.currentmode + "Flour bags and " + mainmenu.currentmode +"Grossary Boxes" ;

		



			canvas.transform.GetChild (4).gameObject.SetActive (true);

		}
		if (mainmenu.currentlevel - 1 == 1 || mainmenu.currentlevel - 1 == 6) {
			
			flourtext.text = "Drop Water to secure People and Extinguish fire";



			canvas.transform.GetChild (4).gameObject.SetActive (true);

			print ("water button enabled");

		}





		if (mainmenu.currentlevel - 1 == 8) {

			flourtext.text = "REscue People from drowning in water";

			print ("Rope button enabled");

		}

	


	}
		






	/// <summary>
	/// Subtracts the step's fuel while any remains; once it reaches 0 or less it shows the fail
	/// panel once, guarded by fuelloow. The bar's fillAmount eases toward the remaining ratio by
	/// deltaTime, so it lags the real value; at half a tank it drifts toward 0.5.
	/// </summary>
	private void healthManager (float _demageAmmount)
	{

		if (_currentHealth <= 0) {
			print ("you are dead");

			if (fuelloow == false) {

				GameFailPanel ();
				fuelloow = true;
			}
		} else {
			_currentHealth = _currentHealth - _demageAmmount;

			_healthBarForeground.GetComponent<Image> ().fillAmount = Mathf.Lerp (_healthBarForeground.GetComponent<Image> ().fillAmount, _currentHealth / _maximumHealth, Time.deltaTime);
		}


	}

}
