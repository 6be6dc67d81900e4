/*
 * Loops the Take 001 clip, stopping it while Train_Modified's x lies within 27 to 27.1 and
 * restarting the loop once the train leaves that range.
 */
using UnityEngine;

public class playTrainRunningAnimation1 : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
		animation.Play ("Take 001");
		animation.wrapMode = WrapMode.Loop;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.Find ("Train_Modified").transform.position.x >= 27f && GameObject.Find ("Train_Modified").transform.position.x <= 27.1f)
		{
			animation.Stop ();
		
		}
		else if(!animation.IsPlaying("Take 001"))
		{
			animation.Play("Take 001");
			animation.wrapMode = WrapMode.Loop;
		}
	}
}
