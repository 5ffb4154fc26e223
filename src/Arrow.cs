using UnityEngine;

public class Arrow : MonoBehaviour {
    public static Arrow instance;

    // The route marker to point at; MarkersBihaviour hands it over.
    public Transform tar;

    void Awake () {
        instance = this;
    }

    void Update () {
        if (tar != null)
            transform.forward = tar.position - transform.position;
    }
}
