/*
 * Hides this object's renderer when the scene starts, so the point is seen only in the editor.
 */
using UnityEngine;

public class Point : MonoBehaviour {
	void Start () {
		GetComponent<Renderer>().enabled = false;
	}
}
