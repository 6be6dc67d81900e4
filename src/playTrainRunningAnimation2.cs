using UnityEngine;
 
/// <summary>
/// Same speed banding as playTrainRunningAnimation, using the idle clip.
/// </summary>
public class playTrainRunningAnimation2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		animation.Play ("idle");
		animation.wrapMode = WrapMode.Loop;

	}
	
	// Update is called once per frame
	void Update () 
	{
		// The stop test runs before the bands, and a stop skips them in that frame.
		if (GameObject.Find ("Engine").GetComponent<TrainSpeedControl> ().speed < 1 && GameObject.Find ("Engine").GetComponent<TrainSpeedControl> ().limit == 0) {
						animation.Stop ();
				}
		else if(GameObject.Find ("Engine").GetComponent<TrainSpeedControl>().speed > 4 && GameObject.Find ("Engine").GetComponent<TrainSpeedControl>().speed < 6)
		{
			animation["idle"].speed = 1.5f;
		}
		else if(GameObject.Find ("Engine").GetComponent<TrainSpeedControl> ().speed > 6 && GameObject.Find ("Engine").GetComponent<TrainSpeedControl>().speed < 8)
		{
			animation["idle"].speed = 2f;
		}
		else if(GameObject.Find ("Engine").GetComponent<TrainSpeedControl> ().speed > 8)
		{
			animation["idle"].speed = 3f;
		}
		else if(!animation.IsPlaying("idle"))
		{
			animation.Play("idle");
			animation.wrapMode = WrapMode.Loop;
		}
	
	}
}
