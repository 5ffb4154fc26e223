/*
 * Runs the bus shop and holds the money and the selected bus as statics shared with the game
 * scene. Awake loads every Purchase entry from PlayerPrefs, loads the money once per session and
 * shows the panels for the current bus. Next and Prev cycle iterBus with wraparound and save it.
 * Buying a bus or a colour goes through GetMoney, which spends and saves money only when enough is
 * available, and then updates the PlayerCar model or colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Per-bus shop data: prices and colours set in the inspector, plus ownership, colour purchases and
/// upgrade levels that Initializate reads from keys built from the bus number.
/// </summary>
[Serializable]
public struct Purchase
{
    /// <summary>
    /// Index in purchases, used in every PlayerPrefs key of this bus.
    /// </summary>
    [HideInInspector]public int number;

    public int price;
    public int ridePrice;

    //------new System------
    public int colorPrice;//цена покупки одного цвета
    public int maxSpeed;//максимальная скорость
    public Material[] colors;//массив материалов (цветов)
    public Color[] shopColors;//массив цветов видимых в магазине
    public bool isBought;//куплен ли автобус целиком
    public bool[] boughtColors;//массив куплен ли цвет
    public int iterSpeed;//на каком уровне сильнее машина ускорятся
    public int iterControl;//сопротивляемость автобуса(наклонами)
    [HideInInspector]public int selectedColor;
    //---------------------

    public void Initializate(int _number)
    {
        number = _number;

        // Bus 0 is always owned; other buses read ownership from "CarBought" plus the number.
        if (number == 0)
        {
            isBought = true;
        }

        // colors needs at least one entry, because index 0 is always written.
        boughtColors = new bool[colors.Length];

        boughtColors[0] = true;//самый первый цвет всегдя открыт
        
        for (int i = 1; i < colors.Length; i++)//нумерация цветов начинается с 1          
            boughtColors[i] = (PlayerPrefs.GetInt("Bus" + number + "_color" + i) == 1);

        // Defaults to 0, the colour that is always open.
        selectedColor = PlayerPrefs.GetInt("Bus" + number + "_selectedColor", 0);

        if (!isBought)
            isBought = PlayerPrefs.GetInt("CarBought" + number) == 1;

        // Missing keys read as 0, so a bus starts at upgrade level 0.
        iterSpeed = PlayerPrefs.GetInt("Speed" + number);

        iterControl = PlayerPrefs.GetInt("Control" + number);
    }

    public void BuyBus()
    {
        // Saves ownership under the same "CarBought" key that Initializate reads.
        isBought = true;
        PlayerPrefs.SetInt("CarBought" + number, 1);
    }

    public void BuyColor(int colorNumber)
    {
        boughtColors[colorNumber] = true;
        PlayerPrefs.SetInt("Bus" + number + "_color" + colorNumber, 1);
        // Selects the colour only in this entry; the controller's SelectColor saves the
        // selected-colour key.
        selectedColor = colorNumber;
    }
}

public class MagazinController : MonoBehaviour {

    /// <summary>
    /// Money shared across scenes. Awake treats 0 as not yet loaded.
    /// </summary>
    public static int countMoney;
    /// <summary>
    /// Index of the selected bus, read by other scripts to pick the model, ride price and colours.
    /// </summary>
    public static int iterBus;
    /// <summary>
    /// When it is set before this scene loads, OnLevelWasLoaded opens the shop panel instead of the
    /// menu.
    /// </summary>
    public static bool loadShop;

    public int selectedColor;

    public static TypeBas currType;

    public Purchase[] purchases;

    public GameObject btnPlay;
    public GameObject panelBuy;
    public GameObject panelMenu;
    public GameObject panelMagazin;
    public Text textMoney;
    public Text textPrice;
    public GameObject[] objBus;
    public PlayerCar playerCar;

    public Text[] colorTexts;
    public Image[] colors;

    public int startMoney;
	public int paidVersionStartMoney;

    public static MagazinController instance = null;
    // Use this for initialization
    void Awake () {
        // iterBus is restored before Display, which indexes purchases with it.
        iterBus = PlayerPrefs.GetInt("iterBus", 0);
        instance = this;

        for (int i = 0; i < purchases.Length; i++)
        {
            purchases[i].Initializate(i);
        }

        InvisibleAll();
        // A player who really has 0 reloads the saved value, which is also 0, or startMoney if
        // nothing is saved.
        if (countMoney==0)
        {
            countMoney = PlayerPrefs.GetInt("money", startMoney);
        }
        textMoney.text = countMoney.ToString();

        Display();
    }

    /// <summary>
    /// Unity calls this after a scene load; the shop opens only if loadShop was set.
    /// </summary>
    public void OnLevelWasLoaded(int i)
    {
        print("Level " + i + " loaded");
        if (loadShop)
            LoadShop();
    }

    public void Start()
    {
        // Restores normal time, which the level scripts set to 0 during fades and on the level
        // panel.
        Time.timeScale = 1;
    }
    public void Update()
    {
    }

    public void LoadShop()
    {
        print("Load shop");

        if (loadShop)
        {
            loadShop = false;
            panelMenu.SetActive(false);
            panelMagazin.SetActive(true);
        }
    }

    public void Next()
    {
        // Wraps from the last bus to the first; with 3 buses, 2 becomes 0.
        iterBus++;
        if (iterBus > purchases.Length - 1)
        {
            iterBus = 0;
        }
        
        PlayerPrefs.SetInt("iterBus", iterBus);
        Display();
        
        playerCar.ChangeBusModel();
    }

    public void Prev()
    {        
        // With 3 buses, 0 becomes 2.
        iterBus--;
        if (iterBus < 0)
        {
            iterBus = purchases.Length - 1;
        }

        PlayerPrefs.SetInt("iterBus", iterBus);
        Display();

        playerCar.ChangeBusModel();
    }

    void InvisibleAll()
    {
        for (int i = 0; i < objBus.Length; i++)
        {
            objBus[i].SetActive(false);
        }
   }

    /// <summary>
    /// An owned colour is only selected. Otherwise colorPrice is charged and, if paid, the colour
    /// is bought, shown and saved as the selected one; if the payment fails, nothing changes.
    /// </summary>
    public void SelectColor(int colorNumber)
    {
        if (purchases[iterBus].boughtColors[colorNumber])//если этот цвет куплен к выбрать его
        {


            print("Select " + colorNumber + " color");
            purchases[iterBus].selectedColor=colorNumber;
            playerCar.ChangeBusColor();
            PlayerPrefs.SetInt("Bus" + iterBus + "_selectedColor",colorNumber);
        }
        else 
        {
            if (GetMoney(purchases[iterBus].colorPrice))
            {
                print("Buy " + colorNumber + " color");
                purchases[iterBus].BuyColor(colorNumber);
                Display();
                playerCar.ChangeBusColor();
                PlayerPrefs.SetInt("Bus" + iterBus + "_selectedColor", colorNumber);
            }
        }
    }

    public void BuyBus()
    {
        // Owned buses return early, so the price is never charged twice.
        if (purchases[iterBus].isBought)        
            return;
        

        if (GetMoney(purchases[iterBus].price))
        {
            print("Buy " + iterBus + " bus");
            purchases[iterBus].BuyBus();
            // Bought calls GBNHZshow.Instance.ShowNow and redraws the panels.
            Bought();
            Display();

            playerCar.ChangeBusModel();
        }
    }

    public void Display()
    {
        // Owned buses show the play button and the colour swatches with their buy state; unowned
        // ones show the buy panel and price.
        if (purchases[iterBus].isBought)
        {
            panelBuy.SetActive(false);//маленькая кнопка покупки
            btnPlay.SetActive(true);//зеленый треугольник
           

            // The loop expects shopColors and boughtColors to have at least as many entries as
            // colorTexts.
            for (int i = 0; i < colorTexts.Length;i++)
            {          
                colors[i].color=purchases[iterBus].shopColors[i];//отображение цветов автобуса
                if (purchases[iterBus].boughtColors[i])
                {
                    colorTexts[i].text = "Bought";
                }
                else
                {
                    colorTexts[i].text = "Buy " + purchases[iterBus].colorPrice;
                }
            }
        }
        else
        {
            panelBuy.SetActive(true);
            btnPlay.SetActive(false);         
            textPrice.text = purchases[iterBus].price.ToString();
        }
    }

    /// <summary>
    /// Spends i only if it is affordable: with 500 money, GetMoney(300) leaves 200 and returns
    /// true, while GetMoney(600) returns false and keeps 500. A successful spend is saved at once.
    /// </summary>
    public bool GetMoney(int i)
    {
        if (i <= countMoney)
        {
            countMoney -= i;
            PlayerPrefs.SetInt("money", countMoney);
            textMoney.text = countMoney.ToString();

            return true;
        }
        return false;
    }

    public void Bought()
    {
        GBNHZshow.Instance.ShowNow();
        Display();
    }

    public void Reward(int i)
    {
        // Adds money without any bound and saves it immediately.
        countMoney += i;
        PlayerPrefs.SetInt("money", countMoney);
        textMoney.text = countMoney.ToString();
    }

    public void Play()
    {
        SceneManager.LoadScene("game");
    }

    public void Back()
    {
        SceneManager.LoadScene("menu");
    }

    [ContextMenu("PlayerPrefsDelAll")]
    public void PlayerPrefsDelAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
