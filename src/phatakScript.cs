/*
 * Runs the level state on the train. Start plays one of three music objects chosen by the stored
 * Environment setting, resets the flags and shows the help panel. Each frame, Update keeps one
 * overlay panel active, shows or hides the HUD by pause and game-over state, and during play polls
 * the engine's TrainSpeedControl for fuel warnings and running out of fuel. It also cycles the
 * crossing gates through timed open and close phases, and starts the crash sequence once life,
 * lowered by phatakcrash, reaches zero.
 */
using UnityEngine;
using System.Collections;

public class phatakScript : MonoBehaviour 
{
	/// <summary>
	/// Gate phase flags: isphatakopen is set by the 5-second openphatak timer and cleared at 270
	/// degrees; isphatakclose is set by the 10-second closephatak timer and cleared past 359
	/// degrees.
	/// </summary>
	bool isphatakopen;
	bool isphatakclose;
	/// <summary>
	/// Latches the crash sequence so it starts once; while set, the gates stop moving.
	/// </summary>
	bool iscrash;
	/// <summary>
	/// One-shot latches: nothing in this class clears them, so each fuel warning flashes at most
	/// once.
	/// </summary>
	bool isfuelcoming;
	bool isfuelending;
	public bool ispause;
	public bool isgameover;
	/// <summary>
	/// Remaining lives; phatakcrash decrements it on each engine collision, and zero triggers the
	/// crash sequence in Update.
	/// </summary>
	public int life=2;
	/// <summary>
	/// Set when the engine is between the cross and crossend markers during a closing phase; keeps
	/// the cross warning to a single flash.
	/// </summary>
	bool iscrossahead;
	public bool isHelpScreen;
	public bool isokbutton;
	public bool isslidertouch;
	public bool issliderdrag;
	
	public GameObject crash;
	public GameObject fuel;
	public GameObject fuelstationcoming;
	public GameObject fuelending;
	public GameObject pauseMenu;
	public GameObject cross;
	public GameObject signal;
	public GameObject help;
	public GameObject slider;
	public GameObject graylight1;
	public GameObject graylight2;
	public GameObject redLight;
	public GameObject greenLight;
	public GameObject speed;
	public GameObject km;
	public GameObject rate;
	/// <summary>
	/// Found by name in Start; Update reads fuel and the fuel-station flag from its
	/// TrainSpeedControl.
	/// </summary>
	GameObject engine;
	
	// Use this for initialization 
	void Start () 
	{
		// A missing key reads as 0, and 0 or any value outside 1 to 3 plays no music.
		int	environment = PlayerPrefs.GetInt ("Environment");
		if(environment == 1)
		{
			GameObject.Find ("Gameplay").audio.Play ();		
		}
		else if(environment == 2)
		{

			GameObject.Find ("Gameplay2").audio.Play ();	
		}
		else if(environment == 3)
		{
			GameObject.Find ("Gameplay1").audio.Play ();
		}
		
		isokbutton=true;
		isHelpScreen=false;
		isfuelcoming=false;
		isfuelending=false;
		iscrossahead=false;
		ispause=false;
		isgameover=false;
		isphatakopen =false; 
		isphatakclose=false;
		// Begins the gate cycle: after 5 seconds the gates start opening.
		StartCoroutine (openphatak());
		help.SetActive(true);
		signal.SetActive(false);
		cross.SetActive(false);
		crash.SetActive(false);
		fuel.SetActive(false);
		pauseMenu.SetActive(false);
		fuelstationcoming.SetActive(false);
		fuelending.SetActive(false);
		slider.SetActive(true);
		km.SetActive(false);
		rate.SetActive(false);
		engine=GameObject.Find ("Engine");

	}


	/// <summary>
	/// WaitForSeconds uses scaled time, so these timers freeze while Time.timeScale is 0.
	/// </summary>
	IEnumerator closephatak()
	{
		yield return new WaitForSeconds (10f);
		isphatakclose=true;
	}

	IEnumerator openphatak()
	{
		yield return new WaitForSeconds (5f);
		isphatakopen=true;
	}
	/// <summary>
	/// Switches the crossing light to green; Update does the reverse when a closing phase ends.
	/// </summary>
	void off()
	{
		GameObject.Find("RedLight").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.FindGameObjectWithTag("green").GetComponent<SpriteRenderer>().enabled=true;
	}
	
	/// <summary>
	/// Three blinks with 0.2-second steps, about 1.2 seconds in all; showfuelending and
	/// showcrossahead blink the same way, the latter with 0.4-second steps.
	/// </summary>
	IEnumerator showfuelcoming()
	{
		fuelstationcoming.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		fuelstationcoming.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		fuelstationcoming.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		fuelstationcoming.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		fuelstationcoming.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		fuelstationcoming.SetActive(false);
	}
	IEnumerator showfuelending()
	{
		GameObject.Find ("fuelending").audio.Play ();
		fuelending.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		fuelending.SetActive (false);
	}
	
	
	IEnumerator signalbreak()
	{
		// Waits for the length of the break1 clip on the first pole found, so the panel appears
		// after the break animation.
		yield return new WaitForSeconds (GameObject.FindGameObjectWithTag("phataksingh").animation["break1"].length);
		int rateus=PlayerPrefs.GetInt("rateusfakhar");
		int rated=PlayerPrefs.GetInt("ratedfakhar");
		print (rateus);
		// The counter reads 0 when unset, so the rate panel shows on crashes 1, 4, 7 and so on,
		// until the rated key holds 1.
		if (rateus % 3 == 0 && rated != 1) {
						rate.SetActive (true);

				}
		rateus++;
		PlayerPrefs.SetInt("rateusfakhar",rateus);
		crash.SetActive (true);
		// Freezing time here also halts every coroutine waiting on scaled time.
		Time.timeScale=0;
		SelteMex.MelrovikAds.getInterestitial("GamePlay");
	}

	IEnumerator showcrossahead()
	{
		cross.SetActive (true);
		yield return new WaitForSeconds (0.4f);
		cross.SetActive (false);
		yield return new WaitForSeconds (0.4f);
		cross.SetActive (true);
		yield return new WaitForSeconds (0.4f);
		cross.SetActive (false);
		yield return new WaitForSeconds (0.4f);
		cross.SetActive (true);
		yield return new WaitForSeconds (0.4f);
		cross.SetActive (false);
	}

	// Update is called once per frame
	void Update () 
	{
		// Priority order fuel, help, signal, cross, crash, pause, fuel ending, fuel station
		// coming: the first active panel stays and the others are switched off.
		if(fuel.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive(false);
			pauseMenu.SetActive(false);
			fuelstationcoming.SetActive(false);
			fuelending.SetActive(false);
		}
		else if(help.activeInHierarchy)
		{
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive(false);
			fuel.SetActive(false);
			pauseMenu.SetActive(false);
			fuelstationcoming.SetActive(false);
			fuelending.SetActive(false);
		}
		else if(signal.activeInHierarchy)
		{
			help.SetActive(false);
			cross.SetActive(false);
			crash.SetActive(false);
			fuel.SetActive(false);
			pauseMenu.SetActive(false);
			fuelstationcoming.SetActive(false);
			fuelending.SetActive(false);
		}
		else if(cross.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			crash.SetActive(false);
			fuel.SetActive(false);
			pauseMenu.SetActive(false);
			fuelstationcoming.SetActive(false);
			fuelending.SetActive(false);
		}
		else if(crash.activeInHierarchy)
		{
			
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			fuel.SetActive(false);
			pauseMenu.SetActive(false);
			fuelstationcoming.SetActive(false);
			fuelending.SetActive(false);
		}
		else if(pauseMenu.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive(false);
			fuel.SetActive(false);
			fuelstationcoming.SetActive(false);
			fuelending.SetActive(false);
		}
		else if(fuelending.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive(false);
			fuel.SetActive(false);
			pauseMenu.SetActive(false);
			fuelstationcoming.SetActive(false);
		}
		else if(fuelstationcoming.activeInHierarchy)
		{
			help.SetActive(false);
			signal.SetActive(false);
			cross.SetActive(false);
			crash.SetActive(false);
			fuel.SetActive(false);
			pauseMenu.SetActive(false);
			fuelending.SetActive(false);
		}
		if(isgameover||ispause)
		{
			slider.SetActive(false);
			graylight1.SetActive(false);
			graylight2.SetActive(false);
			redLight.SetActive(false);
			greenLight.SetActive(false);
			km.SetActive(false);
			speed.SetActive(false);
		}
		else if(!isgameover||!ispause)
		{
			slider.SetActive(true);
			graylight1.SetActive(true);
			graylight2.SetActive(true);
			redLight.SetActive(true);
			greenLight.SetActive(true);
			// Start sets isokbutton true, so the distance display stays hidden until it is
			// cleared.
			if(!isokbutton)
			{
				km.SetActive(true);
			}
			speed.SetActive(true);
		}
		// Everything below, including the gates and the crash check, runs only while not over, not
		// paused and the help panel is hidden.
		if(!isgameover&&!ispause && !help.activeInHierarchy)
		{
			if(!iscrossahead)
			{
				// Position tests use the object tagged Engine, while fuel reads use the one found
				// by name in Start.
				if(GameObject.FindGameObjectWithTag ("Engine").transform.position.x > GameObject.Find ("cross").transform.position.x)
				{
					if(GameObject.FindGameObjectWithTag ("Engine").transform.position.x < GameObject.Find ("crossend").transform.position.x && isphatakclose)
					{
						iscrossahead=true;
						StartCoroutine(showcrossahead());
					}
				}
			}
		// Setting isgameover shuts this enclosing block from the next frame, so the out-of-fuel
		// sequence and getInterestitial call happen once.
		if(engine.GetComponent<TrainSpeedControl>().fuelval < 0f )
		{
			isgameover=true;
			fuelending.SetActive(false);
			fuel.SetActive(true);
			Time.timeScale=0;
			SelteMex.MelrovikAds.getInterestitial("GamePlay");
		}
		if(engine.GetComponent<TrainSpeedControl>().isfuelstationcoming && !isfuelcoming)
		{
			isfuelcoming=true;
			
			StartCoroutine(showfuelcoming());
		}
		
		// Example: fuel at 29.5 starts one warning flash; later frames skip it because the latch
		// is set.
		if(engine.GetComponent<TrainSpeedControl>().fuelval < 30 && !isfuelending)
		{
			isfuelending=true;
			print ("FuelEnding");
			StartCoroutine(showfuelending());
			
		}
		
		
		
		if(isphatakopen && !iscrash)
		{
			
			GameObject[] gate=GameObject.FindGameObjectsWithTag("phatak");
			
			
			foreach(GameObject go in gate)
			{
				// Each frame turns every gate above 270 degrees by 0.9 degrees; from the 358 reset
				// that takes about 98 frames.
				if(go.transform.eulerAngles.x > 270)
				{
					go.transform.Rotate(new Vector3(-0.9f,0,0));
				}
				// Any gate at or below 270 ends the opening phase, turns the light green and
				// starts the 10-second close timer.
				if(go.transform.eulerAngles.x <= 270)
				{
					isphatakopen=false;
					off();
					StartCoroutine(closephatak());
				}
			}
		}
		
		if(isphatakclose && !iscrash)
		{
			
			GameObject[] gate=GameObject.FindGameObjectsWithTag("phatak");
			
			foreach(GameObject go1 in gate)
			{
				// Closing raises the angle by 0.9 degrees per frame while it lies between 265 and
				// 359.
				if(go1.transform.eulerAngles.x > 265 && go1.transform.eulerAngles.x < 359)
				{
					go1.transform.Rotate(new Vector3(0.9f,0,0));
				}
				else if(go1.transform.eulerAngles.x > 359 )
				{
					// Past 359 the phase ends: the light turns red, the angle snaps back to 358
					// and the 5-second open timer restarts.
					isphatakclose=false;
					GameObject.FindGameObjectWithTag("green").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find("RedLight").GetComponent<SpriteRenderer>().enabled=true;
					go1.transform.eulerAngles = new Vector3(358,go1.transform.eulerAngles.y,go1.transform.eulerAngles.z);
					StartCoroutine(openphatak());
				}
			}
		}
		
		// The crash check sits inside a loop over these objects, so it runs only if at least one
		// object has this tag.
		GameObject[] plane=GameObject.FindGameObjectsWithTag("polySurface492");
		GameObject[] phataksignal=GameObject.FindGameObjectsWithTag("phataksingh");
		
		for(int i=0;i<plane.Length;i++)
		{
			
			// With zero lives this runs once: it plays the break animation on every pole and starts
			// one coroutine for the crash panel and ad call.
			if(life == 0 && !iscrash)
			{
				iscrash=true;
				isgameover=true;
				foreach(GameObject signalpole in phataksignal)
				{
					signalpole.animation.Play("break1");
				}
				StartCoroutine(signalbreak());
			}
		}
		}
	}
}
