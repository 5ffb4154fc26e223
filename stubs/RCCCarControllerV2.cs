// Stand-in for the vehicle-physics package's car controller: it holds the fields the game's scripts
// set and does no physics; the example host moves the bus.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float antiRoll;
}
