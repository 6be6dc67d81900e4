/*
 * Loops a menu-scene train along x. It runs at 1 unit per second to x 25, slows and sounds the
 * horn up to 27, then halts. An announcement plays after 3 seconds, and the train moves again
 * after 10. It wraps from past 50 back to x 10, and the running sound stops beyond x 42.
 */
using UnityEngine;

public class mainmenutrainmoving : MonoBehaviour {
	private float speed=0.8f;
	private bool isstop;
	private bool isagainmove;
	void Start () {
		isstop=false;
		isagainmove=false;
		if(!GameObject.Find("Train").audio.isPlaying)
			GameObject.Find("Train").audio.Play();
	
	}
	void againmove()
	{
		print ("againnmove");
		isstop=false;
	}
	void anouncement()
	{
		GameObject.Find ("Anouncment").audio.Play ();
	}
	void Update () {
	if(transform.position.x>42.0f)
	{
			if(GameObject.Find("Train").audio.isPlaying)
			{
			GameObject.Find("Train").audio.Stop();
			}
	}
		else
		{
		if(!GameObject.Find("Train").audio.isPlaying)
		GameObject.Find("Train").audio.Play();
		}
		if(transform.position.x>50)
		{
			transform.position=new Vector3(10,transform.position.y,transform.position.z);
		}
		if (transform.position.x < 25.0f && isstop==false) {
			transform.Translate (Vector3.right * Time.deltaTime);
			GameObject.Find("Train").audio.volume=GameObject.Find("Train").audio.volume+0.1f;
		} else if (transform.position.x >= 25.0f && transform.position.x < 27.0f && isstop==false) {
			if(!GameObject.Find("Horn").audio.isPlaying)
				GameObject.Find("Horn").audio.Play();
			GameObject.Find("Train").audio.volume=GameObject.Find("Train").audio.volume-0.1f;
			transform.Translate (Vector3.right * Time.deltaTime * speed);
			if(speed>0.1f)
			{
				speed=speed-0.003f;
			}
		} else if (isstop==false && isagainmove==true) {
			
			transform.Translate (Vector3.right * Time.deltaTime * speed);
			if(speed<0.5f)
			{
				speed=speed+0.001f;
			}
			
			GameObject.Find("Train").audio.volume=GameObject.Find("Train").audio.volume+0.1f;
		}
		else if(isagainmove==false)
		{
			isstop=true;
		}
		// Runs once: isagainmove is never cleared, so later passes slow through 25 to 27 but no
		// longer halt.
		if (isstop == true && isagainmove==false) 
		{
			isagainmove=true;
			Invoke("anouncement",3.0f);
			Invoke("againmove",10.0f);
		}
	
		
	}
}
