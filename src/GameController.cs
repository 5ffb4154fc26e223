/*
 * Keeps the money earned in a level. Awake copies MagazinController.countMoney, and AddMoney
 * changes it, clamps it at zero, writes it back to the shared static, saves it under "money" and
 * refreshes the label. Pay adds the ride price of the selected bus, and Crash subtracts
 * crashPrice.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public static GameController instance;
    public Text textMoney;
    int currLavelMoney;

    public int crashPrice = 200;

    int lastSaveMoney;

    void Awake()
    {
        instance = this;
       
        currLavelMoney = MagazinController.countMoney;
        // The sign is flipped so that Crash always subtracts; -200 becomes 200.
        if (crashPrice < 0)
            crashPrice = -crashPrice;
        textMoney.text = currLavelMoney.ToString();
    }

    void Update () {
		
	}

    public void AddMoney(int i)
    {
        currLavelMoney += i;
        
        // With 150 money, a 200 crash gives -50, which is stored as 0.
        if (currLavelMoney < 0)
        {
            currLavelMoney = 0;
        }
        MagazinController.countMoney = currLavelMoney;

        SaveMoney();

        textMoney.text = currLavelMoney.ToString();
    }

    public void Pay()
    {
        int i = MagazinController.instance.purchases[MagazinController.iterBus].ridePrice;
        AddMoney(i);
    }

    public void Crash()
    {
        AddMoney(-crashPrice);
    }

    public void SaveMoney()
    {
        PlayerPrefs.SetInt("money", MagazinController.countMoney);
    }
}
