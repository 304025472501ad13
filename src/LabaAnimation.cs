/*
 * Turns each labas object on in turn, interval seconds apart, then all off, repeating count times
 * before deactivating its own GameObject.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Laba animation.
/// </summary>
public class LabaAnimation : MonoBehaviour
{
	/// <summary>The labas.</summary>
	public GameObject[] labas;
	private GameObject mLast;

	/// <summary> The interval.</summary>
	public float interval = 0.3f;
	/// <summary> The count.</summary>
	public float count = 3f;

	void OnEnable(){
		StartCoroutine("PlayAnimation");
	}

	IEnumerator PlayAnimation ()
	{
		// Setting count to -1 loops forever; for example, 3 gives three sweeps.
		for (int j = 0; j < count||count == -1; j++) {
			for(int l = 0;l < labas.Length;l++){
					labas [l].SetActive (false);
			}
			for (int i = 0; i < labas.Length; i++) {
				labas [i].SetActive (true);
				yield return new WaitForSeconds (interval);
			}
			for(int l = 0;l < labas.Length;l++){
					labas [l].SetActive (false);
			}
			yield return new WaitForSeconds (interval);
		}
		gameObject.SetActive (false);
	}
}
