/*
 * Spawns traffic once at start. Each object tagged NewWP gets a random prefab from cars with a
 * chance of 1 in k; the car starts on that waypoint, and its name gets a running counter.
 */
using UnityEngine;

public class CreateBotsOnWP : MonoBehaviour {
    public int k;
    public GameObject[] cars;
    private GameObject car;
    private GameObject[] wps;
    private int carCount = 0;

    void Start()
    {
        wps = GameObject.FindGameObjectsWithTag("NewWP");

        foreach (GameObject wp in wps)
        {
            // Random.Range with ints excludes its maximum. With k = 4 the roll is 0 to 3, so about
            // a quarter of waypoints get a car; k = 1 only ever rolls 0.
            if (Random.Range(0, k) == 1)
            {
                carCount++;
                car = Instantiate(cars[Random.Range(0, cars.Length)], wp.transform.position, wp.transform.rotation) as GameObject;
                car.GetComponent<Car>().current_wp = wp.transform;
                car.name += carCount.ToString();
            }
        }
    }
}
