// Stand-in for the ad service: there is no ad network here, so ShowNow shows nothing and earns
// nothing; it only says so.
using UnityEngine;

public class GBNHZshow : MonoBehaviour
{
    public static GBNHZshow Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowNow()
    {
        print("No ad network here: no ad is shown.");
    }
}
