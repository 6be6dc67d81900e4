using UnityEngine;

/// <summary>
/// Attach this script to an empty child object to specify that the specified slot should be attached at this point.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	public GameObject Attach (GameObject prefab)
	{
		// Attaching the same prefab again keeps and returns the existing child; a null prefab
		// removes the current child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// Remove the current child
			if (mChild != null) Destroy(mChild);

			// Create a new child
			if (mPrefab != null)
			{
				Transform ct = transform;
				mChild = Instantiate(mPrefab, ct.position, ct.rotation) as GameObject;
				Transform t = mChild.transform;
				// Parent first, then reset local values, so the child sits exactly on this point
				// at unit scale whatever the prefab's own transform.
				t.parent = ct;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
