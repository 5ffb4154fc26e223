/*
 * Draws green editor gizmo lines from this point to each non-null entry in next, with both ends
 * raised 5 units.
 */
using UnityEngine;

public class Point_car : MonoBehaviour {
	public GameObject[] next;
	public void OnDrawGizmos(){
		foreach(GameObject obj in next){
			if(obj != null){
				Gizmos.color = Color.green;
				Gizmos.DrawLine(transform.position + new Vector3(0,5,0), obj.transform.position + new Vector3(0,5,0));
			}
		}
	}
}
