/*
 * Drives the player train each frame. At start it reads the chosen engine and wagon from
 * PlayerPrefs. Each frame it turns a UI slider into a target speed, eases the current speed toward
 * that target, and moves this object along x by speed times frame time. Fuel drains while a
 * nonzero target is set, and refills only while the train stands still inside the fuel stretch,
 * with the fuel meter enlarged meanwhile. Passing marker objects shifts the path and scenery
 * pieces forward or back. The shown speed, the running sound and the pause or game-over checks all
 * go through the phatakScript on Train_Modified.
 */
using UnityEngine;

public class TrainSpeedControl : MonoBehaviour {
	/// <summary>
	/// Tagged Engine object used as the reference point for every position check; separate from the
	/// Engine1/Engine2 models below, of which at most one is made active.
	/// </summary>
	private GameObject Engine;
	/// <summary>
	/// Every object tagged Wagon; the slider code sets isBrake on the TrainSpeedControl of each
	/// one.
	/// </summary>
	private GameObject[] Wagons;
	public    GameObject Engine1;
	public    GameObject Engine2;
	public    GameObject Wagon1;
	public    GameObject Wagon2;
	public    GameObject Wagon3;
	public    GameObject Wagon4;
	public    GameObject Wagon5;
	private UISlider speedControl;
	/// <summary>
	/// Current speed in units per second along x; it steps 0.05 per frame toward limit, and
	/// negative values run the train backward.
	/// </summary>
	public float speed;
	/// <summary>
	/// Target speed chosen from the slider bands, from -4 to 10; forced to 0 while fuel is empty.
	/// </summary>
	public float limit;
	public float time;
	private int gamemode;
	/// <summary>
	/// When true and speed is above limit, speed falls 0.1 per frame instead of 0.05; every slider
	/// band sets it back to false.
	/// </summary>
	public bool isBrake;
	private bool isfuelmeter;
	private bool isrefilled;
	private bool iscrash;
	public  bool isfuelstationcoming;

	private GameObject resetPoint;
	private GameObject resetPoint1;
	private GameObject resetPoint2;
	private GameObject resetPoint3;
	private GameObject resetPointend;
	private GameObject resetPoint1end;
	private GameObject reverse;
	private GameObject reverseend;
	private GameObject reverse1;
	private GameObject reverse1end;

	/// <summary>
	/// Fuel level, starting full at 110: drained 0.044 per frame while limit is nonzero, refilled
	/// 0.44 per frame at the station, with the needle turned in step.
	/// </summary>
	public float fuelval;
	/// <summary>
	/// Resting place of the meter, so it can be eased back there after a refill.
	/// </summary>
	private Vector3 fuelmeteroriginalposition;
	private GameObject fuel;
	private GameObject fuelstartpoint;
	private GameObject fuelendpoint;
	private GameObject fuelstationcoming;

	void Start () {
		fuelmeteroriginalposition=GameObject.Find("FuelMeter").transform.position;
		Engine = GameObject.FindGameObjectWithTag("Engine");
		Wagons = GameObject.FindGameObjectsWithTag("Wagon");

		resetPoint = GameObject.Find ("ResetPoint");
		resetPoint1 = GameObject.Find ("ResetPoint1");
		resetPoint2 = GameObject.Find ("ResetPoint2");
		resetPoint3 = GameObject.Find ("ResetPoint3");
		resetPointend = GameObject.Find ("ResetPointend");
		resetPoint1end = GameObject.Find ("ResetPoint1end");
		reverse = GameObject.Find ("Reverse");
		reverse1 = GameObject.Find ("Reverse1");
		reverseend = GameObject.Find ("Reverseend");
		reverse1end = GameObject.Find ("Reverse1end");
		fuel = GameObject.Find ("FuelNeedle");
		fuelstartpoint = GameObject.FindGameObjectWithTag ("startpoint");
		fuelendpoint = GameObject.FindGameObjectWithTag ("endpoint");
		fuelstationcoming = GameObject.FindGameObjectWithTag ("fuelstationcoming");
		fuelval = 110f;
		time = 60f;
		gamemode = PlayerPrefs.GetInt ("GameMode");
		speedControl = GameObject.FindGameObjectWithTag ("SpeedControl").GetComponent<UISlider> ();
		speed = 0f;
		isBrake = false;
		iscrash=false;
		isfuelmeter=false;
		isrefilled=true;
		isfuelstationcoming=false;

		// Hide every engine and wagon model first, so that at most one of each is active after the
		// checks below.
		Engine1.SetActive (false);
		Engine2.SetActive (false);
		Wagon1.SetActive (false);
		Wagon2.SetActive (false);
		Wagon3.SetActive (false);
		Wagon4.SetActive (false);
		Wagon5.SetActive (false);

		// WagonSelection stores 1 to 5 under this key; PlayerPrefs returns 0 for a missing key,
		// and 0 or any other value outside 1 to 5 leaves all wagon models hidden.
		int wagon = PlayerPrefs.GetInt ("Wagon");
		if (wagon == 1)
			Wagon1.SetActive (true);
		else if (wagon == 2)
			Wagon2.SetActive (true);
		else if (wagon == 3)
			Wagon3.SetActive (true);
		else if (wagon == 4)
			Wagon4.SetActive (true);
		else if (wagon == 5)
			Wagon5.SetActive (true);

		// Same scheme for the engine: 1 or 2 activates a model, and anything else leaves both
		// hidden.
		int engine = PlayerPrefs.GetInt ("Engine");
		if (engine == 1)
			Engine1.SetActive (true);
		else if (engine == 2)
			Engine2.SetActive (true);
	}


	void Update () {
		// Everything below runs only while the help object of phatakScript is inactive, so
		// movement, fuel and sound all stand still while help is shown.
		if(GameObject.Find("Train_Modified").GetComponent<phatakScript>().help.activeInHierarchy==false)
		{
			if(GameObject.Find("Train_Modified").GetComponent<phatakScript>().isgameover || GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause)
			{
				// Game over or pause stops the running sound; the play branches below also require
				// neither flag, so it stays silent.
				GameObject.Find("trainrunning").audio.Stop();
			}
			// Sound by speed: at 1 or more a stopped sound starts at pitch 0.7 and goes to 1 once
			// speed reaches 4; at 1 or less, reverse included, it starts at 0.8; from 0 up to just
			// under 1 it is paused.
			if(speed>=4 && GameObject.Find("trainrunning").audio.isPlaying==true && !GameObject.Find("Train_Modified").GetComponent<phatakScript>().isgameover && !GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause)
			{
				GameObject.Find("trainrunning").audio.pitch=1f;
			}
			if(speed>=1 && GameObject.Find("trainrunning").audio.isPlaying==false && !GameObject.Find("Train_Modified").GetComponent<phatakScript>().isgameover && !GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause)
			{
				GameObject.Find("trainrunning").audio.Play();
				GameObject.Find("trainrunning").audio.pitch=0.7f;
			}
			if(speed<=1 && GameObject.Find("trainrunning").audio.isPlaying==false  && !GameObject.Find("Train_Modified").GetComponent<phatakScript>().isgameover && !GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause)
			{
				GameObject.Find("trainrunning").audio.Play();
				GameObject.Find("trainrunning").audio.pitch=0.8f;
			}
			if(speed<1 && speed>=0)
			{
				GameObject.Find("trainrunning").audio.Pause();
			}

			// Turns true once the engine passes the marker; nothing in this class sets it back.
			if(Engine.transform.position.x>fuelstationcoming.transform.position.x && isfuelstationcoming==false)
			{
				isfuelstationcoming=true;
			}

			// Any speed between -1 and 1 with a zero target becomes exactly 0, so the refill check
			// below, which needs speed == 0, can pass instead of waiting on 0.05 steps that may
			// not land exactly on 0.
			if(limit==0 && speed<1 && speed >-1){
				speed=0;
			}

			// Refill begins only when stopped with a zero target, the engine x strictly between
			// the endpoint and startpoint markers, and fuel below full: the slider is hidden and
			// the meter eased toward a fixed spot at five times scale.
			if (limit == 0 && speed == 0)
			{
					if(Engine.transform.position.x>fuelendpoint.transform.position.x)
					{
				if ( Engine.transform.position.x<fuelstartpoint.transform.position.x && fuelval<110f)
					{
						GameObject.Find("Train_Modified").GetComponent<phatakScript>().slider.SetActive(false);
						// Lerp by a fraction of deltaTime covers part of the remaining gap each
						// frame, so the scale only approaches 5; the 4.95 check further down is
						// what starts the refill.
						GameObject.Find("FuelMeter").transform.position=Vector3.Lerp(new Vector3(GameObject.Find("FuelMeter").transform.position.x,GameObject.Find("FuelMeter").transform.position.y,GameObject.Find("FuelMeter").transform.position.z),new Vector3(-0.0570423f,-0.04069233f,0),Time.deltaTime*0.5f);
						GameObject.Find("FuelMeter").transform.localScale=Vector3.Lerp(new Vector3(GameObject.Find("FuelMeter").transform.localScale.x,GameObject.Find("FuelMeter").transform.localScale.y,GameObject.Find("FuelMeter").transform.localScale.z),new Vector3(5,5,0),Time.deltaTime*0.4f);
					}
				}
			}
			// Full tank: ease the meter back to its start position and normal scale, and clamp any
			// overshoot from the last refill step, e.g. 109.8 + 0.44 = 110.24 becomes 110 on the
			// next frame.
			if(fuelval>=110f)
			{
				GameObject.Find("FuelMeter").transform.position=Vector3.Lerp(new Vector3(GameObject.Find("FuelMeter").transform.position.x,GameObject.Find("FuelMeter").transform.position.y,GameObject.Find("FuelMeter").transform.position.z),fuelmeteroriginalposition,Time.deltaTime*0.5f);
				GameObject.Find("FuelMeter").transform.localScale=Vector3.Lerp(new Vector3(GameObject.Find("FuelMeter").transform.localScale.x,GameObject.Find("FuelMeter").transform.localScale.y,GameObject.Find("FuelMeter").transform.localScale.z),new Vector3(1,1,0),Time.deltaTime*0.4f);
				fuelval=110f;
			}
			// Refill runs each frame while the meter is nearly at full size: +0.44 fuel and -0.07
			// degrees, ten times the drain rate on both, so needle and value stay in step.
			if(GameObject.Find("FuelMeter").transform.localScale.x>4.95f)
			{
				if(GameObject.Find("FuelMeter").transform.localScale.y>4.95f && fuelval<110f)
				{
				isrefilled=false;
				fuel.transform.Rotate(new Vector3(0, 0, -0.07f));
				fuelval=fuelval+0.44f;
					// On passing 110 the slider comes back, and the fuel sound plays if it is not
					// already playing.
					if(fuelval>110f)
					{
					GameObject.Find("Train_Modified").GetComponent<phatakScript>().slider.SetActive(true);
					if(!GameObject.Find("fuelsound").audio.isPlaying)
						{
							GameObject.Find("fuelsound").audio.Play();
							print("here");
						 	isrefilled=true;
						}
					}
				}
			}
			// Fuel drains for any nonzero target, reverse included, even while speed is still
			// ramping.
			if(fuelval>0f && limit!=0f)
			{
			fuel.transform.Rotate(new Vector3(0, 0, 0.007f));
			fuelval=fuelval-0.044f;
			}

		

		// Driving forward past this marker moves path3 to path1's spot and pushes path1, env and
		// the fuel station 280 units further along x.
		if (resetPoint.transform.position.x < Engine.transform.position.x && speed>0) 
		{
			GameObject p1 = GameObject.Find ("path1");
			GameObject env = GameObject.Find ("env");
			GameObject p2 = GameObject.Find ("path3");
			p2.transform.position=p1.transform.position;
			p1.transform.position = new Vector3 (p1.transform.position.x + 280, p1.transform.position.y, p1.transform.position.z);
			env.transform.position = new Vector3 (env.transform.position.x + 280, env.transform.position.y, env.transform.position.z);
			GameObject.FindGameObjectWithTag("fuelstation").transform.position = new Vector3 (GameObject.FindGameObjectWithTag("fuelstation").transform.position.x + 280, GameObject.FindGameObjectWithTag("fuelstation").transform.position.y, GameObject.FindGameObjectWithTag("fuelstation").transform.position.z);
		}

		// Same step for path2, without moving the fuel station.
		if (resetPoint1.transform.position.x < Engine.transform.position.x && speed>0) 
		{
			GameObject p1 = GameObject.Find ("path2");
			GameObject p2 = GameObject.Find ("path3");
			GameObject env = GameObject.Find ("env");
			p2.transform.position=p1.transform.position;
			p1.transform.position = new Vector3 (p1.transform.position.x + 280, p1.transform.position.y, p1.transform.position.z);
			env.transform.position = new Vector3 (env.transform.position.x + 280, env.transform.position.y, env.transform.position.z);
		}

		// Reversing (speed and limit both negative) with the engine between Reverse and Reverseend
		// pulls path1 back 280 and path2 back 564; otherwise, left of Reverse1end and right of
		// Reverse1, path3 goes back 440.
		if ( reverseend.transform.position.x > Engine.transform.position.x && reverse.transform.position.x < Engine.transform.position.x && speed < 0 && limit < 0) 
		{
				print ("Reset2");
				GameObject p1 = GameObject.Find ("path1");
				GameObject p2 = GameObject.Find ("path2");
				p1.transform.position = new Vector3 (p1.transform.position.x - 280, p1.transform.position.y, p1.transform.position.z);
				p2.transform.position = new Vector3 (p2.transform.position.x - 564, p2.transform.position.y, p2.transform.position.z);
		}
		else if ( reverse1end.transform.position.x > Engine.transform.position.x) 
		{
			if (reverse1.transform.position.x < Engine.transform.position.x && speed < 0 && limit < 0) 
			{
				GameObject p3 = GameObject.Find ("path3");
				p3.transform.position = new Vector3 (p3.transform.position.x -440, p3.transform.position.y, p3.transform.position.z);
			}
		}


		// Speed steps 0.05 per frame toward limit, so reaching 10 from rest takes 200 frames; the
		// brake only speeds up the fall when speed is above the target.
		if (speed < limit) {
			speed = speed + 0.05f;
		}

		else if (speed > limit && isBrake == false) {
			speed = speed - 0.05f;
		}
		else if (speed > limit && isBrake == true) {
			speed=speed-0.1f;
		}
		// An empty tank forces a zero target each frame and puts the slider back to 0.5, which
		// lies in no band below, so limit stays 0 until fuel rises above 0.
		if (fuelval <= 0) {
			limit = 0f;
			speedControl.value = 0.5f;
		}
		if (iscrash == false) {
			// Position moves by speed times frame time, e.g. speed 4 at 60 fps adds about 0.067
			// per frame.
			transform.position = new Vector3 (transform.position.x + Time.deltaTime * speed, transform.position.y, transform.position.z);
		}

		// Displayed value is speed times 15, truncated toward zero: speed 4 shows 60, and reverse
		// -2 shows -30.
		float kmph = speed * 15f;
		int shownKmph = (int)kmph;
		if (iscrash == false && !GameObject.Find("Train_Modified").GetComponent<phatakScript>().isgameover && !GameObject.Find("Train_Modified").GetComponent<phatakScript>().ispause) {
			GameObject.Find("Train_Modified").GetComponent<phatakScript>().speed.GetComponent<TextMesh>().text=shownKmph.ToString();
		}
		if (iscrash == true) {
			GameObject.Find ("Speed").GetComponent<TextMesh> ().text = "0";
		}
		// Speed settles around 10 in 0.05 steps, so kmph can read 149; with the top target and
		// kmph above 148, the display is pinned at 150.
		if (iscrash==false  && limit == 10f && kmph>148.0f) {
			GameObject.Find("Train_Modified").GetComponent<phatakScript>().speed.GetComponent<TextMesh>().text = "150";
		}

		// Slider bands: 0.1–0.5 give reverse targets -4 to -1, 0.5–0.55 gives 0, and 0.55–1 gives
		// 2 to 10. A value on a band edge, or at 0.1 or below, matches nothing and keeps the
		// previous limit. Each band also clears isBrake on the engine and every wagon.
		if (speedControl.value>0.1f && speedControl.value<0.2f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = -4f;
		}
		else if (speedControl.value>0.2f && speedControl.value<0.3f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = -3f;
		}
		else if (speedControl.value>0.3f && speedControl.value<0.4f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = -2f;
		}
		else if (speedControl.value>0.4f && speedControl.value<0.5f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit=-1f;
		}
		else if (speedControl.value>0.55f && speedControl.value<0.6f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = 2f;
		}
		else if (speedControl.value>0.6f && speedControl.value<0.7f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = 4f;
		}
		else if (speedControl.value>0.7f && speedControl.value<0.8f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = 6f;
		}
		else if (speedControl.value>0.8f && speedControl.value<0.9f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = 8f;
		}
		else if (speedControl.value>0.9f && speedControl.value <= 1.0f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = 10f;
		}
		else if (speedControl.value>0.5f && speedControl.value<0.55f) {
			Engine.GetComponent<TrainSpeedControl>().isBrake = false;
			foreach (GameObject wagon in Wagons)
				wagon.GetComponent<TrainSpeedControl>().isBrake = false;
			limit = 0f;
		}

	}
	}
}
