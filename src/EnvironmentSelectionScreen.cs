/*
 * Runs a menu with three vertical carousels: environments (three items), engines (two) and wagons
 * (five), plus free-play and back buttons. An arrow click is found by a 2D raycast and only raises
 * a request flag. Update then slides the current item and its neighbour by speed each frame, and
 * at the end snaps both into place, flips the one-hot selection flags, and shows or hides the
 * arrows at the ends of each list. Every frame Update also writes the current selection to
 * PlayerPrefs, where the free-play listener and later scenes read it. Start must run before any
 * click, since it wires the button events and finds every object by name.
 */
using UnityEngine;

public class EnvironmentSelectionScreen : MonoBehaviour 
{
	/// <summary>
	/// Resolved in Start from the object named "Main Camera". It turns the pointer position into
	/// world space for the raycast.
	/// </summary>
	private Camera camera;
	/// <summary>
	/// free and back are assigned in the Inspector and must carry a DialogButton, whose touch-down
	/// and touch-up events Start subscribes to.
	/// </summary>
	public GameObject free;
	public GameObject back;
	
	/// <summary>
	/// These are pending slide requests, one pair per carousel: 1 for environments, 2 for engines,
	/// 3 for wagons. Each is cleared when its slide ends, or at once if it is not valid for the
	/// current item.
	/// </summary>
	private bool isUp1;
	private bool isUp2;
	private bool isUp3;
	
	private bool isDown1;
	private bool isDown2;
	private bool isDown3;
	
	/// <summary>
	/// Within each group of item flags exactly one is true and names the item in view. Every slide
	/// sets the neighbour's flag in the same step that clears the old one.
	/// </summary>
	private bool isWagon1;
	private bool isWagon2;
	private bool isWagon3;
	private bool isWagon4;
	private bool isWagon5;
	
	private bool isEngine1;
	private bool isEngine2;
	
	private bool isEnvironment1;
	private bool isEnvironment2;
	private bool isEnvironment3;
	
	private GameObject wagon1;
	private GameObject wagon2;
	private GameObject wagon3;
	private GameObject wagon4;
	private GameObject wagon5;
	
	private GameObject engine1;
	private GameObject engine2;
	
	private GameObject env1;
	private GameObject env2;
	private GameObject env3;
	
	/// <summary>
	/// These are the arrows for each carousel. Their SpriteRenderer and BoxCollider2D are always
	/// toggled together, so a hidden arrow cannot be hit by the raycast.
	/// </summary>
	private GameObject up1;
	private GameObject up2;
	private GameObject up3;
	
	private GameObject down1;
	private GameObject down2;
	private GameObject down3;
	
	
	/// <summary>
	/// World units moved per frame, so slide time depends on frame rate. Going from -0.84 up past 7
	/// at 0.3 takes 27 steps, and the snap happens on the frame after that.
	/// </summary>
	private float speed;
	
	void Start()
	{
		// The banner and interstitial are requested on entry. Every exit destroys the banners
		// before loading another scene.
		SelteMex.MelrovikAds.getBanner ("MainMenu", SelteMex.MelrovikAds.BannerTopLeftPosition, true);		
		SelteMex.MelrovikAds.getInterestitial ("MainMenu");
		
		free.GetComponent<DialogButton> ().TouchDown_Click_Event += freeClickListener;
		free.GetComponent<DialogButton> ().TouchUp_Click_Event += freeUpClickListener;
		
		back.GetComponent<DialogButton> ().TouchDown_Click_Event += backClickListener;
		back.GetComponent<DialogButton> ().TouchUp_Click_Event += backUpClickListener;
		
		
		camera = GameObject.Find("Main Camera").camera;
		
		env1 = GameObject.Find("desert");
		env2 = GameObject.Find("city");
		env3 = GameObject.Find("jungle");
		
		engine1 = GameObject.Find("E1");
		engine2 = GameObject.Find("E2");
		wagon1 = GameObject.Find("W1");
		wagon2 = GameObject.Find("W2");
		wagon3 = GameObject.Find("W3");
		wagon4 = GameObject.Find("W4");
		wagon5 = GameObject.Find("W5");
		
		up1 = GameObject.Find("Up");
		down1 = GameObject.Find("Down");
		
		up2 = GameObject.Find("Up1");
		down2 = GameObject.Find("Down1");
		
		up3 = GameObject.Find("Up2");
		down3 = GameObject.Find("Down2");
		
		isEngine1 = true;
		isEngine2 = false;
		
		isWagon1 = true;
		isWagon2 = false;
		isWagon3 = false;
		isWagon4 = false;
		isWagon5 = false;
		
		isUp1 = false;
		isUp2 = false;
		isUp3 = false;
		
		isEnvironment1 = true;
		isEnvironment2 = false;
		isEnvironment3 = false;
		
		speed = 0.3f;
		// All down arrows start hidden because each carousel opens on its first item.
		down1.GetComponent<SpriteRenderer>().enabled = false;
		down1.GetComponent<BoxCollider2D>().enabled = false;
		down2.GetComponent<SpriteRenderer>().enabled = false;
		down2.GetComponent<BoxCollider2D>().enabled = false;
		down3.GetComponent<SpriteRenderer>().enabled = false;
		down3.GetComponent<BoxCollider2D>().enabled = false;
	}
		
	/// <summary>
	/// Touch-down only plays the click sound. Navigation waits for touch-up in the listeners below.
	/// </summary>
	void freeClickListener (GameObject sender)
	{
		GameObject.Find("buttonsound").audio.Play();
	}
	
	void backClickListener (GameObject sender)
	{
		GameObject.Find("buttonsound").audio.Play();
	}
	
	void backUpClickListener(GameObject sender)
	{
		SelteMex.MelrovikAds.destroyBanners ();
		GameObject.Find("Loading").GetComponent<SpriteRenderer>().enabled = true;
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Reads the Environment value that Update last stored. 1 loads "temp", 2 loads Track3FreeMode
	/// and 3 loads Track2FreeMode. With any other value no scene loads, but the banners are already
	/// destroyed and the loading sprite stays visible.
	/// </summary>
	void freeUpClickListener(GameObject sender)
	{
		GameObject.Find("Loading").GetComponent<SpriteRenderer>().enabled = true;
		SelteMex.MelrovikAds.destroyBanners ();
		PlayerPrefs.SetInt("GameMode", 1);
		int environment = PlayerPrefs.GetInt("Environment");
		
		if(environment == 1) {
			
			Application.LoadLevel("temp");
		} else if(environment == 2) {
			Application.LoadLevel("Track3FreeMode");
		} else if(environment == 3) {
			Application.LoadLevel("Track2FreeMode");
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Selection is written before the animation runs, so the stored values are those in effect
		// when this Update began. A slide that finishes in this frame is saved on the next frame.
		if(isEngine1) {
			PlayerPrefs.SetInt("Engine", 1);
		} else if(isEngine2) {
			PlayerPrefs.SetInt("Engine", 2);
		}
		
		if(isEnvironment1) {
			PlayerPrefs.SetInt("Environment", 1);
		} else if(isEnvironment2) {
			PlayerPrefs.SetInt("Environment", 2);
		} else if(isEnvironment3) {
			PlayerPrefs.SetInt("Environment", 3);
		} 
		
		if(isWagon1) {
			PlayerPrefs.SetInt("Wagon", 1);
		} else if(isWagon2) {
			PlayerPrefs.SetInt("Wagon", 2);
		} else if(isWagon3) {
			PlayerPrefs.SetInt("Wagon", 3);
		}else if(isWagon4) {
			PlayerPrefs.SetInt("Wagon", 4);
		}else if(isWagon5) {
			PlayerPrefs.SetInt("Wagon", 5);
		}
		
		#region Animation
		#region Animation for environment
		if(isUp1 && isEnvironment1) {
			// Same stepping rule as the others. The slide ends once y reaches 7. The outgoing item
			// is parked at 7 and the incoming one sits at the view height -0.84.
			if(env1.transform.position.y < 7) {
				env1.transform.Translate(new Vector3(0, speed, 0));
				env2.transform.Translate(new Vector3(0, speed, 0));
			} else if(env1.transform.position.y >= 7) {
				down1.GetComponent<SpriteRenderer>().enabled = true;
				down1.GetComponent<BoxCollider2D>().enabled = true;
				isUp1 = false;
				isEnvironment1 = false;
				isEnvironment2 = true;
				
				env1.transform.position = new Vector3(env1.transform.position.x, 7, env1.transform.position.z);
				// -0.84 is the view height for environments. A down slide parks the outgoing lower
				// item out of view at -8.7.
				env2.transform.position = new Vector3(env2.transform.position.x, -0.84f, env2.transform.position.z);
			}
		} else if(isUp1 && isEnvironment2) {
			if(env2.transform.position.y < 7) {
				env2.transform.Translate(new Vector3(0, speed, 0));
				env3.transform.Translate(new Vector3(0, speed, 0));
			} else if(env2.transform.position.y >= 7) {
				
				// Environment 3 is the last item, so the up arrow is hidden here while down stays
				// usable.
				up1.GetComponent<SpriteRenderer>().enabled = false;
				up1.GetComponent<BoxCollider2D>().enabled = false;
				down1.GetComponent<SpriteRenderer>().enabled = true;
				down1.GetComponent<BoxCollider2D>().enabled = true;
				isUp1= false;
				isEnvironment2 = false;
				isEnvironment3 = true;
				
				env2.transform.position = new Vector3(env2.transform.position.x, 7, env2.transform.position.z);
				env3.transform.position = new Vector3(env3.transform.position.x, -0.84f, env3.transform.position.z);
			}
		} else
		{
			// A request that fits no valid state, such as up while environment 3 is shown, is
			// discarded here.
			isUp1 = false;
		}
		
		if(isDown1 && isEnvironment2) {
			// A down slide tracks the upper item, which returns to -0.84 while its lower partner
			// drops out of view.
			if(env1.transform.position.y > -0.84f) {
				env1.transform.Translate(new Vector3(0, -speed, 0));
				env2.transform.Translate(new Vector3(0, -speed, 0));
			} else if(env1.transform.position.y <= -0.84f) {
				down1.GetComponent<SpriteRenderer>().enabled = false;
				down1.GetComponent<BoxCollider2D>().enabled = false;
				isDown1 = false;
				isEnvironment1 = true;
				isEnvironment2 = false;
				
				env1.transform.position = new Vector3(env1.transform.position.x, -0.84f, env1.transform.position.z);
				env2.transform.position = new Vector3(env2.transform.position.x, -8.7f, env2.transform.position.z);
			}
		} else if(isDown1 && isEnvironment3){
			if(env2.transform.position.y > -0.84f) {
				env2.transform.Translate(new Vector3(0, -speed, 0));
				env3.transform.Translate(new Vector3(0, -speed, 0));
			} else if(env2.transform.position.y <= -0.84f) {
				up1.GetComponent<SpriteRenderer>().enabled = true;
				up1.GetComponent<BoxCollider2D>().enabled = true;
				// Both arrows are shown again on returning to environment 2, since it has
				// neighbours on both sides.
				down1.GetComponent<SpriteRenderer>().enabled = true;
				down1.GetComponent<BoxCollider2D>().enabled = true;
				isDown1 = false;
				isEnvironment2 = true;
				isEnvironment3 = false;
				
				env2.transform.position = new Vector3(env2.transform.position.x, -0.84f, env2.transform.position.z);
				env3.transform.position = new Vector3(env3.transform.position.x, -8.7f, env3.transform.position.z);
			}
		} else
		{
			isDown1 = false;
		}
		
		#endregion
		
		#region Animation for Engine
		// Engines have only two items, so each slide swaps the up and down arrows together. The
		// engine view height is -1.509139, and engine 2 is parked at -10 after a down slide.
		if(isUp2 && isEngine1) {
			if(engine1.transform.position.y < 7) {
				engine1.transform.Translate(new Vector3(0, speed, 0));
				engine2.transform.Translate(new Vector3(0, speed, 0));
			} else if(engine1.transform.position.y >= 7) {
				down2.GetComponent<SpriteRenderer>().enabled = true;
				down2.GetComponent<BoxCollider2D>().enabled = true;
				up2.GetComponent<SpriteRenderer>().enabled = false;
				up2.GetComponent<BoxCollider2D>().enabled = false;
				isUp2 = false;
				isEngine1 = false;
				isEngine2 = true;
				
				engine1.transform.position = new Vector3(engine1.transform.position.x, 7, engine1.transform.position.z);
				engine2.transform.position = new Vector3(engine2.transform.position.x, -1.509139f, engine2.transform.position.z);
			}
		} else
		{
			// Clicks set isUp2 and isDown2 without checking the current engine. This else clears a
			// request made while the wrong engine is shown.
			isUp2 = false;
		}
		
		if(isDown2 && isEngine2) {
			if(engine1.transform.position.y > (-1.509139f)) {
				engine1.transform.Translate(new Vector3(0, -speed, 0));
				engine2.transform.Translate(new Vector3(0, -speed, 0));
			} else if(engine1.transform.position.y <= (-1.509139f)){
				down2.GetComponent<SpriteRenderer>().enabled = false;
				down2.GetComponent<BoxCollider2D>().enabled = false;
				up2.GetComponent<SpriteRenderer>().enabled = true;
				up2.GetComponent<BoxCollider2D>().enabled = true;
				
				isDown2 = false;
				isEngine1 = true;
				isEngine2 = false;
				
				engine1.transform.position = new Vector3(engine1.transform.position.x, -1.509139f, engine1.transform.position.z);
				engine2.transform.position = new Vector3(engine2.transform.position.x, -10, engine2.transform.position.z);
			}
		} else
		{
			isDown2 = false;
		}
		#endregion
		
		#region Animation for wagon
		// Wagons follow the same pattern over five items, with a view height of -1.006681. up3 is
		// hidden only on reaching wagon 5.
		if(isUp3 && isWagon1) {
			if(wagon1.transform.position.y < 7) {
				wagon1.transform.Translate(new Vector3(0, speed, 0));
				wagon2.transform.Translate(new Vector3(0, speed, 0));
			} else if(wagon1.transform.position.y >= 7) {
				down3.GetComponent<SpriteRenderer>().enabled = true;
				down3.GetComponent<BoxCollider2D>().enabled = true;
				isUp3 = false;
				isWagon1 = false;
				isWagon2 = true;
				
				wagon1.transform.position = new Vector3(wagon1.transform.position.x, 7, wagon1.transform.position.z);
				wagon2.transform.position = new Vector3(wagon2.transform.position.x, -1.006681f, wagon2.transform.position.z);
			}
		} else if(isUp3 && isWagon2) {
			if(wagon2.transform.position.y < 7) {
				wagon2.transform.Translate(new Vector3(0, speed, 0));
				wagon3.transform.Translate(new Vector3(0, speed, 0));
			} else if(wagon2.transform.position.y >= 7) {
				down3.GetComponent<SpriteRenderer>().enabled = true;
				down3.GetComponent<BoxCollider2D>().enabled = true;
				isUp3 = false;
				isWagon2 = false;
				isWagon3 = true;
				
				wagon2.transform.position = new Vector3(wagon2.transform.position.x, 7, wagon2.transform.position.z);
				wagon3.transform.position = new Vector3(wagon3.transform.position.x, -1.006681f, wagon3.transform.position.z);
			}
		} else if(isUp3 && isWagon3) {
			if(wagon3.transform.position.y < 7) {
				wagon3.transform.Translate(new Vector3(0, speed, 0));
				wagon4.transform.Translate(new Vector3(0, speed, 0));
			} else if(wagon3.transform.position.y >= 7) {
				down3.GetComponent<SpriteRenderer>().enabled = true;
				down3.GetComponent<BoxCollider2D>().enabled = true;
				isUp3 = false;
				isWagon3 = false;
				isWagon4 = true;
				
				wagon3.transform.position = new Vector3(wagon3.transform.position.x, 7, wagon3.transform.position.z);
				wagon4.transform.position = new Vector3(wagon4.transform.position.x, -1.006681f, wagon4.transform.position.z);
			}
		} else if(isUp3 && isWagon4) {
			if(wagon4.transform.position.y < 7) {
				wagon4.transform.Translate(new Vector3(0, speed, 0));
				wagon5.transform.Translate(new Vector3(0, speed, 0));
			} else if(wagon4.transform.position.y >= 7) {
				down3.GetComponent<SpriteRenderer>().enabled = true;
				down3.GetComponent<BoxCollider2D>().enabled = true;
				up3.GetComponent<SpriteRenderer>().enabled = false;
				up3.GetComponent<BoxCollider2D>().enabled = false;
				isUp3 = false;
				isWagon4 = false;
				isWagon5 = true;
				
				wagon4.transform.position = new Vector3(wagon4.transform.position.x, 7, wagon4.transform.position.z);
				wagon5.transform.position = new Vector3(wagon5.transform.position.x, -1.006681f, wagon5.transform.position.z);
			}
		} else
		{
			isUp3 = false;
		}
		
		
		// Each down branch moves the item above the current one together with the current one. A
		// wagon leaving view downward is parked at -9, and down3 is hidden only on returning to
		// wagon 1.
		if(isDown3 && isWagon2) {
			if(wagon1.transform.position.y > (-1.006681f)) {
				wagon1.transform.Translate(new Vector3(0, -speed, 0));
				wagon2.transform.Translate(new Vector3(0, -speed, 0));
			} else if(wagon1.transform.position.y <= (-1.006681f)){
				down3.GetComponent<SpriteRenderer>().enabled = false;
				down3.GetComponent<BoxCollider2D>().enabled = false;
				up3.GetComponent<SpriteRenderer>().enabled = true;
				up3.GetComponent<BoxCollider2D>().enabled = true;
				
				isDown3 = false;
				isWagon1 = true;
				isWagon2 = false;
				
				wagon1.transform.position = new Vector3(wagon1.transform.position.x, -1.006681f, wagon1.transform.position.z);
				wagon2.transform.position = new Vector3(wagon2.transform.position.x, -9f, wagon2.transform.position.z);
			}
		} else if(isDown3 && isWagon3) {
			if(wagon2.transform.position.y > (-1.006681f)) {
				wagon2.transform.Translate(new Vector3(0, -speed, 0));
				wagon3.transform.Translate(new Vector3(0, -speed, 0));
			} else if(wagon2.transform.position.y <= (-1.006681f)){
				// down3 stays visible here because wagon 2 still has wagon 1 above it to return
				// to.
				up3.GetComponent<SpriteRenderer>().enabled = true;
				up3.GetComponent<BoxCollider2D>().enabled = true;
				isDown3 = false;
				isWagon2 = true;
				isWagon3 = false;
				
				wagon2.transform.position = new Vector3(wagon2.transform.position.x, -1.006681f, wagon2.transform.position.z);
				wagon3.transform.position = new Vector3(wagon3.transform.position.x, -9f, wagon3.transform.position.z);
			}
		} else if(isDown3 && isWagon4) {
			if(wagon3.transform.position.y > (-1.006681f)) {
				wagon3.transform.Translate(new Vector3(0, -speed, 0));
				wagon4.transform.Translate(new Vector3(0, -speed, 0));
			} else if(wagon3.transform.position.y <= (-1.006681f)){
				up3.GetComponent<SpriteRenderer>().enabled = true;
				up3.GetComponent<BoxCollider2D>().enabled = true;
				isDown3 = false;
				isWagon3 = true;
				isWagon4 = false;
				
				wagon3.transform.position = new Vector3(wagon3.transform.position.x, -1.006681f, wagon3.transform.position.z);
				wagon4.transform.position = new Vector3(wagon4.transform.position.x, -9f, wagon4.transform.position.z);
			}
		} else if(isDown3 && isWagon5) {
			if(wagon4.transform.position.y > (-1.006681f)) {
				wagon4.transform.Translate(new Vector3(0, -speed, 0));
				wagon5.transform.Translate(new Vector3(0, -speed, 0));
			} else if(wagon4.transform.position.y <= (-1.006681f)){
				up3.GetComponent<SpriteRenderer>().enabled = true;
				up3.GetComponent<BoxCollider2D>().enabled = true;
				isDown3 = false;
				isWagon4 = true;
				isWagon5 = false;
				
				wagon4.transform.position = new Vector3(wagon4.transform.position.x, -1.006681f, wagon4.transform.position.z);
				wagon5.transform.position = new Vector3(wagon5.transform.position.x, -9f, wagon5.transform.position.z);
			}
		} else
		{
			isDown3 = false;
		}
		#endregion
		#endregion
		
		#region Back Button Handling For Android
		// The Android back key skips the loading sprite that backUpClickListener shows.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				SelteMex.MelrovikAds.destroyBanners ();
				Application.LoadLevel("MainMenu");
			}
		}
		#endregion
		
		#region Mouse Handling
		if (Input.GetMouseButtonDown(0)) {
			// Physics2D.Raycast with a zero direction returns the collider lying under the point,
			// so it works as a point hit-test.
			var mousePos2D = camera.ScreenToWorldPoint(Input.mousePosition);
			var hit = Physics2D.Raycast(mousePos2D, Vector2.zero);
	        // Each tag sets only a request flag, and none while the opposite slide runs. The animation
	        // blocks above drop any request that is not valid for the current item.
	        if(hit != null && hit.collider != null)
			{
				// The tag suffix is offset from the field suffix: "up"/"down" drive the
				// environment carousel, "up1"/"down1" the engines and "up2"/"down2" the wagons.
				if(hit.collider.tag == "up") {
					isUp1 = !isDown1;
				} else if(hit.collider.tag == "down") {
					isDown1 = !isUp1;
				} else if(hit.collider.tag == "up1") {
					// The engine flags are set without the opposite-flag check used for the other
					// two carousels, so only the animation blocks filter them.
					isUp2 = true;
				} else if(hit.collider.tag == "down1") {
					isDown2 = true;
				} else if(hit.collider.tag == "up2") {
					isUp3 = !isDown3;
				} else if(hit.collider.tag == "down2") {
					isDown3 = !isUp3;
				}
			}
		}
		#endregion
	}
}
