/*
 * Shows only the bus model chosen in the shop: Awake hides every entry of busModels, then
 * activates the one at MagazinController.iterBus and collects that model's mesh renderers.
 */
using UnityEngine;

public class BusController : MonoBehaviour {

    public GameObject[] busModels;

    private RCCCarControllerV2 rcccarcontroller;

    MeshRenderer[] renderers;



    private void Awake()
    {
        rcccarcontroller = GetComponent<RCCCarControllerV2>();

        for (int i = 0; i < busModels.Length; i++)
        {
            busModels[i].active = false;
        }

        busModels[MagazinController.iterBus].active = true;

        renderers = busModels[MagazinController.iterBus].GetComponentsInChildren<MeshRenderer>();
    }

    void Update () {
	}
}
