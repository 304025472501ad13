using UnityEngine;

/// <summary>
/// Item attachment point, such as hand for attaching weapons.
/// Put this script on arbitrary objects, such as bone IK's.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to this bone.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the current child. A different prefab destroys the
		// old child before any new one is made.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation);
				Transform myTrans = mChild.transform;
				// Parented, then zeroed so the instance sits exactly on this point at unit scale.
				myTrans.parent = t;
				myTrans.localPosition = Vector3.zero;
				myTrans.localRotation = Quaternion.identity;
				myTrans.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
