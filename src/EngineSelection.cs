/*
 * Lets the player flip between two engine sprites, store the chosen one, then pick free or
 * time-challenge mode and load the matching track scene. A click is located by a 2D raycast at the
 * pointer and only raises a request flag. The animation blocks in Update then slide both engines
 * ten units over many frames and swap isEngine1 and isEngine2 when the slide ends. The engine
 * number is stored under the "Engine" key, and the track is chosen from the "Environment" key that
 * the environment screen writes.
 */
using UnityEngine;

public class EngineSelection : MonoBehaviour 
{
	private bool isNextBtnPressed;
	private bool isBackBtnPressed;
	/// <summary>
	/// isEngine1 and isEngine2 are kept mutually exclusive. The one that is true names the engine
	/// in view, which is the one the select button saves.
	/// </summary>
	private bool isEngine1;
	private bool isEngine2;
	
	private GameObject engine1;
	private GameObject engine2;
	private GameObject free;
	private GameObject challenge;
	
	private float speed;
	
	// Use this for initialization
	void Start () {
		isNextBtnPressed = false;
		isBackBtnPressed = false;
		isEngine1 = true;
		isEngine2 = false;
		
		engine1 = GameObject.Find("W1");
		engine2 = GameObject.Find("W2");
		
		free = GameObject.FindGameObjectWithTag("freeMode");
		challenge = GameObject.FindGameObjectWithTag("challengeMode");
		// The mode buttons start hidden and appear only after an engine is chosen. Their
		// references must be taken while they are still active, because the FindGameObjectWithTag
		// lookups do not return inactive objects.
		free.SetActive(false);
		challenge.SetActive(false);
		
		speed = 0.2f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		#region Back Key Handling For Android
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				Application.LoadLevel("EnvironmentSelection");
			}
		}
		#endregion
		
		#region Animation
		#region Engine selection animation
		if(isNextBtnPressed && isEngine1) {
			// Each frame moves both engines by speed. The step ends once x reaches 10.
			if(engine1.transform.position.x < 10) {
				engine1.transform.Translate(new Vector3(speed, 0, 0));
				engine2.transform.Translate(new Vector3(speed, 0, 0));
			} else if(engine1.transform.position.x >= 10) {
				isNextBtnPressed = false;
				isEngine1 = false;
				isEngine2 = true;
				// Snapping to the exact end positions removes overshoot. At 0.2 per frame it takes
				// about fifty steps to carry x from 0 past 10, and float rounding can leave it
				// slightly above 10.
				engine1.transform.position = new Vector3(10, engine1.transform.position.y, 											engine1.transform.position.z);
				engine2.transform.position = new Vector3(0, engine2.transform.position.y, 											engine2.transform.position.z);
			}
		} else {
			// A next press while engine 2 is already shown is dropped here, so it cannot fire
			// later after a back slide.
			isNextBtnPressed = false;
		}
		
		if(isBackBtnPressed && isEngine2) {
			if(engine1.transform.position.x > 0) {
				engine1.transform.Translate(new Vector3(-speed, 0, 0));
				engine2.transform.Translate(new Vector3(-speed, 0, 0));
			} else if(engine1.transform.position.x <= 0) {
				isBackBtnPressed = false;
				isEngine1 = true;
				isEngine2 = false;
				engine1.transform.position = new Vector3(0, engine1.transform.position.y, 											engine1.transform.position.z);
				engine2.transform.position = new Vector3(-10, engine2.transform.position.y, 										  engine2.transform.position.z);
			}
		}
		else {
			isBackBtnPressed = false;
		}
		#endregion
		#endregion
		
		#region Mouse Handling
		if (Input.GetMouseButtonDown(0)) 
		{
			var mousePos2D = camera.ScreenToWorldPoint(Input.mousePosition);
			var hit = Physics2D.Raycast(mousePos2D, Vector2.zero);
	        if(hit != null && hit.collider != null)
	        {
				if(hit.collider.tag == "nextBtn") 
				{
					isNextBtnPressed = true;
				} 
				else if(hit.collider.tag == "backBtn") 
				{
					isBackBtnPressed = true;
				} 
				else if(hit.collider.tag == "SelectEngineBtn")
				{
					// Saves whichever engine is currently in view, then hides the carousel buttons
					// and reveals the two mode buttons in their place.
					if(isEngine1) {
						PlayerPrefs.SetInt("Engine", 1);
					} else if (isEngine2) {
						PlayerPrefs.SetInt("Engine", 2);
					}
					free.SetActive(true);
					challenge.SetActive(true);
					GameObject.FindGameObjectWithTag("nextBtn").SetActive(false);
					GameObject.FindGameObjectWithTag("backBtn").SetActive(false);
					GameObject.FindGameObjectWithTag("SelectEngineBtn").SetActive(false);
				}
				else if(hit.collider.tag == "freeMode")
				{
					PlayerPrefs.SetInt("GameMode", 1);
					int environment = PlayerPrefs.GetInt("Environment");
					
					// Environment 2 loads a Track3 scene and 3 loads a Track2 scene. Any other
					// value loads nothing, including the 0 that GetInt returns when the key was
					// never set.
					if(environment == 1) {
						Application.LoadLevel("Track1FreeMode");
					} else if(environment == 2) {
						Application.LoadLevel("Track3FreeMode");
					} else if(environment == 3) {
						Application.LoadLevel("Track2FreeMode");
					}
				}
				else if(hit.collider.tag == "challengeMode")
				{
					PlayerPrefs.SetInt("GameMode", 2);
					int environment = PlayerPrefs.GetInt("Environment");
					if(environment == 1) {
						Application.LoadLevel("Track1TimeChallenge");
					} else if(environment == 2) {
						Application.LoadLevel("Track3TimeChallenge");
					} else if(environment == 3) {
						Application.LoadLevel("Track2TimeChallenge");
					}
				}
	        }
		}
		# endregion
	}
}
