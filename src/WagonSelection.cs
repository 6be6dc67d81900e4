/*
 * Runs a five-wagon picker in which one of the flags isWagon1 to isWagon5 marks the wagon centred
 * at x 0. A next or back click starts a slide that Update advances each frame. At the end of the
 * slide it snaps both wagons into place and hands the flag on. A Next slide leaves the old wagon
 * at x 10 and the new one at 0, and a Back slide leaves the new one at 0 and the old one at -10.
 * The select button saves the flagged wagon's number under the Wagon key and loads the engine
 * scene.
 */
using UnityEngine;

public class WagonSelection : MonoBehaviour 
{
	/// <summary>
	/// Set by a click and cleared when the slide ends, or at once when there is no next wagon.
	/// </summary>
	private bool isNextBtnPressed;
	private bool isBackBtnPressed;
	private bool isWagon1;
	private bool isWagon2;
	private bool isWagon3;
	private bool isWagon4;
	private bool isWagon5;
	private GameObject wagon1;
	private GameObject wagon2;
	private GameObject wagon3;
	private GameObject wagon4;
	private GameObject wagon5;
	/// <summary>
	/// Distance per frame for a slide, so a 10-unit move takes 50 frames and its duration depends
	/// on the frame rate.
	/// </summary>
	private float speed;

	void Start () {
		isNextBtnPressed = false;
		isBackBtnPressed = false;
		isWagon1 = true;
		isWagon2 = false;
		isWagon3 = false;
		isWagon4 = false;
		isWagon5 = false;
		wagon1 = GameObject.Find ("W1");
		wagon2 = GameObject.Find ("W2");
		wagon3 = GameObject.Find ("W3");
		wagon4 = GameObject.Find ("W4");
		wagon5 = GameObject.Find ("W5");

		speed = 0.2f;
	}

	void Update () 
	{
		// The Android back key reloads this scene, which restarts at wagon 1 because Start resets
		// the flags.
		if (Input.GetKeyDown (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			Application.LoadLevel ("WagonSelection");
		}
		// A Next press slides the current and following wagon right by a fixed amount each frame
		// until the current reaches x = 10. Both are then snapped to exact slots so drift cannot
		// build up.
		if (isNextBtnPressed && isWagon1) {
			if(wagon1.transform.position.x<10)
			{
				wagon1.transform.Translate(new Vector3(speed,0,0));
				wagon2.transform.Translate(new Vector3(speed,0,0));
			}
			else if(wagon1.transform.position.x>=10)
			{
				isNextBtnPressed=false;
				isWagon1=false;
				isWagon2=true;
				wagon1.transform.position=new Vector3(10,wagon1.transform.position.y,wagon1.transform.position.z);
				wagon2.transform.position=new Vector3(0,wagon2.transform.position.y,wagon2.transform.position.z);
			}
		} 
		else if (isNextBtnPressed && isWagon2) {
			if(wagon2.transform.position.x<10)
			{
				wagon2.transform.Translate(new Vector3(speed,0,0));
				wagon3.transform.Translate(new Vector3(speed,0,0));
			}
			else if(wagon2.transform.position.x>=10)
			{
				isNextBtnPressed=false;
				isWagon2=false;
				isWagon3=true;
				wagon2.transform.position=new Vector3(10,wagon2.transform.position.y,wagon2.transform.position.z);
				wagon3.transform.position=new Vector3(0,wagon3.transform.position.y,wagon3.transform.position.z);
			}
		}
		else if (isNextBtnPressed && isWagon3) {
			if(wagon3.transform.position.x<10)
			{
				wagon3.transform.Translate(new Vector3(speed,0,0));
				wagon4.transform.Translate(new Vector3(speed,0,0));
			}
			else if(wagon3.transform.position.x>=10)
			{
				isNextBtnPressed=false;
				isWagon3=false;
				isWagon4=true;
				wagon3.transform.position=new Vector3(10,wagon3.transform.position.y,wagon3.transform.position.z);
				wagon4.transform.position=new Vector3(0,wagon4.transform.position.y,wagon4.transform.position.z);

			}
		}
		else if (isNextBtnPressed && isWagon4) {
			if(wagon4.transform.position.x<10)
			{
				wagon4.transform.Translate(new Vector3(speed,0,0));
				wagon5.transform.Translate(new Vector3(speed,0,0));
			}
			else if(wagon4.transform.position.x>=10)
			{
				isNextBtnPressed=false;
				isWagon4=false;
				isWagon5=true;
				wagon4.transform.position=new Vector3(10,wagon4.transform.position.y,wagon4.transform.position.z);
				wagon5.transform.position=new Vector3(0,wagon5.transform.position.y,wagon5.transform.position.z);
			}
		}
		else
		{
			// Reached with no press, or with wagon 5 showing, so a Next click on the last wagon
			// does nothing.
			isNextBtnPressed = false;
		}

		// Back mirrors Next: the previous wagon, waiting at 10, and the current one slide left
		// until the previous reaches 0, then snap to 0 and -10.
		if (isBackBtnPressed && isWagon2) {
			if(wagon1.transform.position.x>0)
			{
				wagon1.transform.Translate(new Vector3(-speed,0,0));
				wagon2.transform.Translate(new Vector3(-speed,0,0));
			}
			else if(wagon1.transform.position.x<=0)
			{
				isBackBtnPressed=false;
				isWagon1=true;
				isWagon2=false;
				wagon1.transform.position=new Vector3(0,wagon1.transform.position.y,wagon1.transform.position.z);
				wagon2.transform.position=new Vector3(-10,wagon2.transform.position.y,wagon2.transform.position.z);
			}
		} 
		else if (isBackBtnPressed && isWagon3) {
			if(wagon2.transform.position.x>0)
			{
				wagon2.transform.Translate(new Vector3(-speed,0,0));
				wagon3.transform.Translate(new Vector3(-speed,0,0));
			}
			else if(wagon2.transform.position.x<=0)
			{
				isBackBtnPressed=false;
				isWagon2=true;
				isWagon3=false;
				wagon2.transform.position=new Vector3(0,wagon2.transform.position.y,wagon2.transform.position.z);
				wagon3.transform.position=new Vector3(-10,wagon3.transform.position.y,wagon3.transform.position.z);
			}
		}
		else if (isBackBtnPressed && isWagon4) {
			if(wagon3.transform.position.x>0)
			{
				wagon3.transform.Translate(new Vector3(-speed,0,0));
				wagon4.transform.Translate(new Vector3(-speed,0,0));
			}
			else if(wagon3.transform.position.x<=0)
			{
				isBackBtnPressed=false;
				isWagon3=true;
				isWagon4=false;
				wagon3.transform.position=new Vector3(0,wagon3.transform.position.y,wagon3.transform.position.z);
				wagon4.transform.position=new Vector3(-10,wagon4.transform.position.y,wagon4.transform.position.z);
			}
		}
		else if (isBackBtnPressed && isWagon5) {
			if(wagon4.transform.position.x>0)
			{
				wagon4.transform.Translate(new Vector3(-speed,0,0));
				wagon5.transform.Translate(new Vector3(-speed,0,0));
			}
			else if(wagon4.transform.position.x<=0)
			{
				isBackBtnPressed=false;
				isWagon4=true;
				isWagon5=false;
				wagon4.transform.position=new Vector3(0,wagon4.transform.position.y,wagon4.transform.position.z);
				wagon5.transform.position=new Vector3(-10,wagon5.transform.position.y,wagon5.transform.position.z);
			}
		}
		else
		{
			// Back on wagon 1 has no earlier wagon and is dropped here.
			isBackBtnPressed = false;
		}

		if(Input.GetMouseButtonDown(0))
		{
			// A zero-direction 2D raycast returns the collider under the pointer, using this
			// object's camera to map the screen point to world space.
			RaycastHit2D hit = Physics2D.Raycast(camera.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if(hit)
			{
				if(hit.collider.tag == "nextBtn")
				{
					// A press is ignored while the other direction is still sliding.
					isNextBtnPressed = !isBackBtnPressed;
				}
				else if(hit.collider.tag == "backBtn")
				{
					isBackBtnPressed = !isNextBtnPressed;
				}
				else if(hit.collider.tag == "SelectBtn")
				{
					if(isWagon1)
					{
						// Saves 1 to 5 under Wagon, the key TrainSpeedControl reads in Start to
						// pick which wagon model to show.
						PlayerPrefs.SetInt ("Wagon", 1);
					}
					else if(isWagon2)
					{
						PlayerPrefs.SetInt ("Wagon",2);
					}
					else if(isWagon3)
					{
						PlayerPrefs.SetInt ("Wagon",3);
					}
					else if(isWagon4)
					{
						PlayerPrefs.SetInt ("Wagon",4);
					}
					else if(isWagon5)
					{
						PlayerPrefs.SetInt ("Wagon",5);
					}

					Application.LoadLevel("EngineSelection");
				}
			}
		}
	}
}
