using UnityEngine;

public class BasSttnBih : MonoBehaviour {
    public float levelTime;
    // The station marker of this stop; a level's first stop has none and only starts the timer.
    public MarkerBihaviour marker;
    public bool lastStation;

    public void ReactionOn () {
        LavelTimerBihaviur.instance.SetTimer(levelTime);
    }

    void Update () {
        if (marker == null || marker.flagComplite)
            return;

        // Only horizontal distance counts, as in MarkersBihaviour.
        Transform bus = LavelPointsBihaviour.instance.tPlayerCar;
        Vector3 _bus = new Vector3(bus.position.x, 0, bus.position.z);
        Vector3 _stop = new Vector3(transform.position.x, 0, transform.position.z);

        // The stop is made when the bus stands within 10 units of it.
        if ((_stop - _bus).magnitude < 10 && bus.GetComponent<Rigidbody>().velocity.magnitude < 1)
        {
            marker.flagComplite = true;
            GameController.instance.Pay();
            LavelTimerBihaviur.instance.AddBusStationTime();
            if (lastStation)
                LavelPointsBihaviour.instance.NextPoint();
        }
    }
}
