/*
 * Handles taps on the HUD in the train scene. A 2D raycast from the HUD camera finds a tagged
 * button, and the tag picks the action: brake, pause, horn, camera switch, or a menu action. Start
 * caches the engine, the wagons, the tagged cameras and the speed slider, and shows only the first
 * camera. Game state is read from and written to the phatakScript on the object named
 * Train_Modified, which is looked up again on each use.
 */
using UnityEngine;

public class InputScript : MonoBehaviour
{
	public Camera hudCamera;
	private GameObject Engine ;
	private GameObject[] Wagons ;
	private GameObject[] cameras ;
	private int camIndex;
	private UISlider speedControl;
	// Use this for initialization
	void Start()
	{
		camIndex = 0;
		Engine = GameObject.FindGameObjectWithTag ("Engine");
		Wagons 	= GameObject.FindGameObjectsWithTag ("Wagon");
		cameras = GameObject.FindGameObjectsWithTag ("MainCamera");
		speedControl = GameObject.FindGameObjectWithTag("SpeedControl").GetComponent<UISlider>();
		foreach (GameObject gameObj in cameras) {
			gameObj.SetActive(false);
		}
		// Cameras are in the order FindGameObjectsWithTag returns them, and index 0 is the one
		// shown first.
		cameras [0].SetActive (true);
	}

	/// <summary>
	/// Sets the speed limit to zero and turns the brake flag on for every wagon and the engine,
	/// then plays one of the named brake sounds picked at random.
	/// </summary>
	private void brake(){

		foreach(GameObject wag in Wagons)
		{
			wag.GetComponent<TrainSpeedControl>().limit = 0;
			wag.GetComponent<TrainSpeedControl>().isBrake = true;
		}

		Engine.GetComponent<TrainSpeedControl>().limit = 0;
		Engine.GetComponent<TrainSpeedControl>().isBrake = true;

		int brakesound = UnityEngine.Random.Range (1, 4);
		if (brakesound == 1) {
			GameObject.Find ("brake1").audio.Play ();
		} else if (brakesound == 2) {
			GameObject.Find ("brake2").audio.Play ();
		}
		else if (brakesound == 3) {
			GameObject.Find ("brake3").audio.Play ();
		}
		else if (brakesound == 4) {
			GameObject.Find ("brake4").audio.Play ();
		}
	}

	/// <summary>
	/// Advances the index and wraps from 6 back to 0. All cameras are turned off before the chosen
	/// one is turned on, so only one stays active.
	/// </summary>
	private void SwitchCamera()
	{
		camIndex++;
		if(camIndex > 6)
			camIndex = 0;
		foreach (GameObject gameObj in cameras) {
			gameObj.SetActive(false);
		}
		cameras[camIndex].SetActive(true);
	}

	void Update ()
	{
		// Time scale is reset before loading because pausing sets it to 0.
		if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			Time.timeScale = 1f;
			Application.LoadLevel("EngineSelection");
		}

		if (Input.GetMouseButtonDown(0))
		{
			var worldPos = hudCamera.ScreenToWorldPoint(Input.mousePosition);
			// A raycast with a zero direction returns the collider under the tapped world point.
			var hit = Physics2D.Raycast(worldPos, Vector2.zero);
			if(hit)
			{
				// Gameplay buttons respond only when the game is not over, is not paused, and
				// isHelpScreen is true. The ok handler below sets that flag.
				if(!(GameObject.Find("Train_Modified").GetComponent<phatakScript>().isgameover) &&
					!(GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause) &&
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().isHelpScreen){

					if(hit.collider.tag == "Brake")
					{
						speedControl.value = 0.5f;
						brake();
					}

					else if(hit.collider.tag == "pause")
					{
						SelteMex.MelrovikAds.getInterestitial ("Pause");
						// Time scale 0 freezes time-based movement. Resume, home, restart and ok
						// set it back to 1.
						Time.timeScale = 0f;
						GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause = true;
						GameObject.Find("Train_Modified").GetComponent<phatakScript>().pauseMenu.SetActive(true);
					}

					else if( hit.collider.tag == "Horn")
					{
						print("horn");
						// The horn depends on the stored Engine preference. A value of 2 plays the
						// HornSound-tagged object and 1 plays the object named Horn1. Any other
						// value plays nothing.
						if(PlayerPrefs.GetInt("Engine") == 2)
						{
							GameObject.FindGameObjectWithTag("HornSound").audio.Play();
						}
						if(PlayerPrefs.GetInt("Engine") == 1)
						{
							GameObject.Find("Horn1").audio.Play();
						}
					}
					
					else if(hit.collider.tag == "SwitchCamera"){
						SwitchCamera();
					}
				}
					
				// These buttons are checked outside the gameplay condition, so they still respond
				// while paused or after game over.
				if(hit.collider.tag == "home"){
					Time.timeScale = 1f;
					GameObject.Find("buttonsound").audio.Play();
					Application.LoadLevel("MainMenu");
				}

				else if(hit.collider.tag == "restart"){
					Time.timeScale = 1f;
					GameObject.Find("buttonsound").audio.Play();
					Application.LoadLevel(Application.loadedLevel); 
				}

				else if(hit.collider.tag == "resume"){
					Time.timeScale = 1f;
					GameObject.Find("buttonsound").audio.Play();
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause = false;
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().pauseMenu.SetActive(false);
				}

				else if(hit.collider.tag == "ok"){
					// Closing help sets isHelpScreen, which the gameplay check above requires.
					Time.timeScale = 1f;
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().isokbutton = false;
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().isHelpScreen = true;
					GameObject.Find("buttonsound").audio.Play();
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().help.SetActive(false);
				}

				else if(hit.collider.tag == "notnow"){
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().rate.SetActive(false);
				}
				else if(hit.collider.tag == "rateit"){
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().rate.SetActive(false);
					// Stores the ratedfakhar flag as 1, then opens the store page for this
					// package.
					PlayerPrefs.SetInt("ratedfakhar",1);
					Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME);
				}
			}
		}
	}
}
