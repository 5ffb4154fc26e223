/*
 * Tracks whether one bus type is owned. Awake restores the flag from PlayerPrefs under the type
 * name plus "Bought", and Bought() charges price through MagazinController and stores that key.
 */
using UnityEngine;

public class BusMagazin : MonoBehaviour {
    public int price;
    public bool bought;
    public TypeBas myType;

    void Awake () {
        print(name + " Awake");
        if (PlayerPrefs.GetInt(myType.ToString() + "Bought") == 1)
        {
            bought = true;
        }
    }

    public bool Bought()
    {
        bool change = false;
        // If GetMoney refuses the price, nothing is saved and the method returns false.
        if (MagazinController.instance.GetMoney(price))
        {
            PlayerPrefs.SetInt(myType.ToString() + "Bought", 1);
            bought = true;
            change = true;
        }
        return change;
    }
}
