/*
 * Counts collisions at a crossing trigger and reflects lives on screen. Each entry by an
 * Engine-tagged collider lowers life on the phatakScript of Train_Modified and plays the crash
 * sound; at zero lives all wagons get speed 0, and phatakScript then runs the crash sequence.
 * Update hides the Ticket sprite and blinks the signal panel once at one life, and shows the
 * sprite at two.
 */
using UnityEngine;
using System.Collections;

public class phatakcrash : MonoBehaviour 
{
	/// <summary>
	/// Latch so the signal blink runs once per instance; Start clears it.
	/// </summary>
	public bool issignal;

	void Start () 
	{
		issignal=false;
	}
	IEnumerator signal()
	{
		GameObject.Find("Train_Modified").GetComponent<phatakScript>().signal.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Train_Modified").GetComponent<phatakScript>().signal.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Train_Modified").GetComponent<phatakScript>().signal.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Train_Modified").GetComponent<phatakScript>().signal.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Train_Modified").GetComponent<phatakScript>().signal.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Train_Modified").GetComponent<phatakScript>().signal.SetActive(false);
	}

	void Update () 
	{
		// At one life the Ticket sprite hides and the signal panel blinks three times, 0.2 seconds
		// apart.
		if(GameObject.Find("Train_Modified").GetComponent<phatakScript>().life == 1 && !issignal)
		{
			GameObject.Find("Ticket").GetComponent<SpriteRenderer>().enabled=false;
			StartCoroutine(signal());
			issignal=true;
		}
		if(GameObject.Find("Train_Modified").GetComponent<phatakScript>().life == 2)
		{
			GameObject.Find("Ticket").GetComponent<SpriteRenderer>().enabled=true;
		}
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Collider.collider returns the collider itself, so this reads the entering object's tag.
		if (other.collider.tag == "Engine") {
						GameObject.Find ("Train_Modified").GetComponent<phatakScript> ().life--;
						GameObject.Find ("crashsound").audio.Play ();
				}
		// Checked on every trigger entry, engine or not; at zero lives each Wagon-tagged object's
		// TrainSpeedControl speed is set to 0.
		if(GameObject.Find("Train_Modified").GetComponent<phatakScript>().life == 0)
		{
			GameObject[] train=GameObject.FindGameObjectsWithTag("Wagon");
			
			foreach(GameObject go in train)
			{
				go.GetComponent<TrainSpeedControl>().speed=0;
			}
		}
	}
	
}
