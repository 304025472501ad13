/*
 * Shows the objects in objs one at a time, moving to the next every interval seconds while this
 * component is enabled.
 */
using UnityEngine;

public class ReplaceDisplay : MonoBehaviour {	
	
	public GameObject[] objs;
	public float interval;
	
	int mIndex;


	void OnEnable() {
		for (int i = 0; i < objs.Length; i++) {
			objs[i].SetActive(false);
		}
		mIndex = 0;	

		InvokeRepeating("DisplayRepeat", 0, interval);
	}

	void OnDisable () {
	
		CancelInvoke("DisplayRepeat");
	}

	void DisplayRepeat() {

		// Wraps after the last object, so with three objects the shown index runs 0, 1, 2, 0.
		if (mIndex >= objs.Length) {
			mIndex = 0;
		}
		
		Display(mIndex);
		mIndex++;
	}

	void Display (int index) {
	
		for (int i = 0; i < objs.Length; i++) {
			objs[i].SetActive( i == index);
		}
	}
}
