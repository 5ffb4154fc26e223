using UnityEngine;

public class MyAdsController : MonoBehaviour {

    static int startCounter;

    // Use this for initialization
    void Start () {
        // Static, so it counts Start calls for the whole app run, not per scene.
        startCounter++;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
