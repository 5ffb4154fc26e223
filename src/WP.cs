using UnityEngine;

public class WP : MonoBehaviour {
    // The waypoints a car may drive to next from this one.
    public Transform[] next_wps;
}
