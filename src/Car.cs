/*
 * Drives an AI car along a waypoint graph with a NavMeshAgent. Start reads the WP component of the
 * assigned waypoint and turns the car toward the first following waypoint. Update picks a random
 * next waypoint once the car is within 5 units of its destination.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	public Transform current_wp;
	private NavMeshAgent navMeshAgent;
	private WP wp;
    public bool inBrakeZone;

    void Start(){
		navMeshAgent = GetComponent<NavMeshAgent>();
        wp = current_wp.GetComponent<WP>();
		if(wp == null)
		{
			print(name + " " + current_wp.parent.name + " " + current_wp.name + " wp=null");
			// Debug.Break pauses the editor after logging which waypoint has no WP component.
			Debug.Break();
		}
		if(wp.next_wps.Length > 0 && wp.next_wps[0] != null)
		{
			transform.forward = wp.next_wps[0].position - transform.position;
		}
	}
	
	void Update(){
		// A waypoint with no successors leaves the car parked at its last target.
		if(navMeshAgent.remainingDistance < 5 && wp.next_wps.Length > 0)
		{
			int next_element = Random.Range(0, current_wp.GetComponent<WP>().next_wps.Length);
			Transform _next_wp = current_wp.GetComponent<WP>().next_wps[next_element];
			if(_next_wp == null)
			{
				print(name + " _next_wp==null current_wp.name=" +  current_wp.parent.name + " " + current_wp.name);
                Debug.Break();
			}
			current_wp = _next_wp;
            wp = current_wp.GetComponent<WP>();
			navMeshAgent.SetDestination(current_wp.position);
		}
        // The public inBrakeZone flag lowers speed from 15 to 8 for as long as it stays set.
        if (inBrakeZone) navMeshAgent.speed = 8;
        else navMeshAgent.speed = 15;
	}
}
