using UnityEngine;
using System.Collections;

/// <summary>
/// UILabel animation.
/// </summary>
public class UILabelAnimation : MonoBehaviour
{
	/// <summary>UILabel.</summary>
	public UILabel label;


	/// <summary> The interval.</summary>
	public float interval = 0.3f;

	/// <summary> The count.</summary>
	public int count = 3;

	void OnEnable(){
		StartCoroutine("OnPlayAnimation");
	}

	IEnumerator OnPlayAnimation ()
	{
		while (true) {
			// Shows 0 to count dots in turn: count 3 gives "", ".", "..", "..." and repeats while
			// enabled.
			for (int i = 0; i < count+1; i++) {
				label.text = GetString (i);
				yield return new WaitForSeconds (interval);
			}
		}
	}

	/// <summary>
	/// Gets the string.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="count">Count.</param>
	private string GetString (int count)
	{
		string str = string.Empty;
		for (int i = 0; i < count; i++) {
			str += ".";
		}
		return str;
	}
}
