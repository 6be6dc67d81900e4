using UnityEngine;

public class MoveToObject : MonoBehaviour {
	public Transform objectToMoveTowards;
	public float speed;
	public float turnSpeed;
	void Update () {
		// Clamp01 caps the slerp fraction at 1, so a large turnSpeed or slow frame snaps to the
		// target heading.
		float t = Mathf.Clamp01(turnSpeed * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(objectToMoveTowards.position - transform.position), t);
		
		// move the rotator towards the target at a constant speed regardless of how quickly the heading was converted
		float s = speed * Time.deltaTime;
		transform.position += transform.forward * s;
		
		// draw a line between the rotator and the target
		Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan);
	}
}
