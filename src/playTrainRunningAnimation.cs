using UnityEngine;

/// <summary>
/// Matches the engine's animation speed to TrainSpeedControl speed.
/// </summary>
public class playTrainRunningAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
		animation.Play ("Take 001");
		animation.wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Stops only when nearly still and the limit is 0; the speed bands below are skipped then.
		if (GameObject.Find ("Engine").GetComponent<TrainSpeedControl> ().speed < 1 && GameObject.Find ("Engine").GetComponent<TrainSpeedControl> ().limit == 0) {
			animation.Stop();
		}
		// Speeds of exactly 6 or 8, or up to 4, leave the playback rate unchanged and just keep
		// the loop playing.
		else if(GameObject.Find ("Engine").GetComponent<TrainSpeedControl>().speed > 4 && GameObject.Find ("Engine").GetComponent<TrainSpeedControl>().speed < 6)
		{
			animation["Take 001"].speed = 1.5f;
		}
		else if(GameObject.Find ("Engine").GetComponent<TrainSpeedControl> ().speed > 6 && GameObject.Find ("Engine").GetComponent<TrainSpeedControl>().speed < 8)
		{
			animation["Take 001"].speed = 2f;
		}
		else if(GameObject.Find ("Engine").GetComponent<TrainSpeedControl> ().speed > 8)
		{
			animation["Take 001"].speed = 3f;
		}
		else if(!animation.IsPlaying("Take 001"))
		{
			animation.Play("Take 001");
			animation.wrapMode = WrapMode.Loop;
		}
			


	}
}
