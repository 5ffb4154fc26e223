using UnityEngine;

public class PlayerCar : MonoBehaviour {
    public static bool resetRoll;

    // Indexed by MagazinController.iterBus, like BusController.busModels.
    public GameObject[] busModels;

    void Start () {
        ChangeBusModel();
    }

    public void ChangeBusModel () {
        // Only the bus chosen in the shop stays active.
        for (int i = 0; i < busModels.Length; i++)
        {
            busModels[i].SetActive(i == MagazinController.iterBus);
        }
        ChangeBusColor();
    }

    public void ChangeBusColor () {
        // Needs MagazinController.instance to be set. iterBus must index both purchases and
        // busModels.
        Purchase purchase = MagazinController.instance.purchases[MagazinController.iterBus];
        foreach (MeshRenderer meshRenderer in busModels[MagazinController.iterBus].GetComponentsInChildren<MeshRenderer>())
        {
            meshRenderer.material = purchase.colors[purchase.selectedColor];
        }
    }
}
