/*
 * Runs level flow in the game scene: choosing a start station, fading a curtain image, and
 * unlocking the next level after a win. A small state machine in Update drives the fades. State 1,
 * entered by NextPoint, darkens the curtain and slows the bus, then unlocks a level and freezes
 * time. State 2, entered by ChoiceButton, clears the curtain and brings back the gameplay objects
 * and the car controller. PanelOn either shows the level panel or starts the level in levelToLoad
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class LavelPointsBihaviour : MonoBehaviour {

    public static LavelPointsBihaviour instance;

    /// <summary>
    /// -1 makes PanelOn show the level panel; any other value is loaded directly, and values above
    /// 8 wrap to 0.
    /// </summary>
    public static int levelToLoad = -1;

    public Image imageCurtain;
    public Transform[] tPoints;
    public GameObject[] objGameElements;

    /// <summary>
    /// Index shared by start points, level buttons, station groups and start stations; a win raises
    /// it by one.
    /// </summary>
    public int iterator;
    public int currentLevel;

    /// <summary>
    /// 0 is idle, 1 is fading to opaque after a win, and 2 is fading to clear after a level is
    /// chosen.
    /// </summary>
    int state;
    bool levelReloaded;

    Color colorClear;
    Color colorOpaque;
    /// <summary>
    /// Lerp factor for both fades. It moves by 0.04 per frame rather than per second, so a fade
    /// takes about 25 frames even while time is stopped.
    /// </summary>
    float k;

    public Transform tPlayerCar;
    RCCCarControllerV2 carController;

    Rigidbody rig;

    public MarkersBihaviour markBih;

    public Button[] buttonsLavel;
    public Image[] imagesLavels;

    public GameObject objPanelLevels;
    public GameObject tutorialPanel;

    public GameObject[] LVLStation;

    public BasSttnBih[] startStations;

    // Use this for initialization
    void Awake()
    {
        // A missing key reads as 0, so the first run stores 1 and at least the first level counts
        // as opened.
        if (PlayerPrefs.GetInt("OpenedLevel") == 0)
        {
            PlayerPrefs.SetInt("OpenedLevel", 1);
        }
        instance = this;
        carController = tPlayerCar.GetComponent<RCCCarControllerV2>();
        rig = tPlayerCar.GetComponent<Rigidbody>();
        levelReloaded = false;
        OffGameElements();
        // The curtain's colour as set in the scene is the clear end of the fade; the opaque end
        // keeps that RGB with alpha 1.
        colorClear = imageCurtain.color;
        colorOpaque = new Color(colorClear.r, colorClear.g, colorClear.b, 1);

        buttonsLavel[0].interactable = true;
        imagesLavels[0].enabled = false;

        // Levels are unlocked both from the per-level "Lavel" flags and from the "OpenedLevel"
        // count, and this loop expects at least nine buttons and images.
        for (int i = 0; i < 9; i++)
        {
            if (PlayerPrefs.GetInt("Lavel" + i) == 1)
            {
                buttonsLavel[i].interactable = true;
                imagesLavels[i].enabled = false;
            }
        }

        // With OpenedLevel equal to 3, buttons 0 to 2 are unlocked.
        for (int i = 0; i < PlayerPrefs.GetInt("OpenedLevel"); i++)
        {
            buttonsLavel[i].interactable = true;
            imagesLavels[i].enabled = false;
        }
    }

    void Update()
    {
        if (state == 1)
        {
            imageCurtain.color = Color.Lerp(colorClear, colorOpaque, k);
            // Lerping the velocity toward zero with a growing k brakes the bus as the screen
            // darkens.
            rig.velocity = Vector3.Lerp(rig.velocity, Vector3.zero, k);
            if (k > 1f)
            {
                // The next level is unlocked and saved; after the last level there is no button
                // to unlock.
                iterator++;
                PlayerPrefs.SetInt("Lavel" + iterator, 1);

                if (iterator < buttonsLavel.Length)
                {
                    buttonsLavel[iterator].interactable = true;
                    imagesLavels[iterator].enabled = false;
                }

                state = 0;
                // Time stays frozen after the fade until ChoiceButton sets it back to 1.
                Time.timeScale = 0;
            }
            else k += 0.04f;
        }

       if (state == 2)
        {
            imageCurtain.color = Color.Lerp(colorClear, colorOpaque, k);
            // Once k drops below zero, gameplay objects and the car controller come back on.
            if (k < 0)
            {
                state = 0;
                imageCurtain.enabled = false;
                OnGameElements();
                carController.enabled = true;
            }
            else k -= 0.04f;
        }        
    }

    void OffGameElements()
    {
        for (int i = 0; i < objGameElements.Length; i++)
        {
            objGameElements[i].SetActive(false);
        }
    }

    void OnGameElements()
    {
        for (int i = 0; i < objGameElements.Length; i++)
        {
            objGameElements[i].SetActive(true);
        }
    }

    [ContextMenu("NextPoint")]
    public void NextPoint()
    {
        // Acts only while idle, so repeated triggers during a fade cannot call Win again or unlock
        // extra levels.
        if (state == 0)
        {
            gGame.instance.Win();
            state = 1;
            OffGameElements();
            carController.enabled = false;
        }
    }

    public Vector3 GetBusPosition()
    {
        // Both getters read the point at iterator, so after a win they return the next level's
        // start point.
        return tPoints[iterator].position;
    }

    public Quaternion GetBusRotation()
    {
        return tPoints[iterator].rotation;
    }

    /// <summary>
    /// Shows only the station group of currentLevel.
    /// </summary>
    public void LVLS()
    {
        for (int i = 0; i < LVLStation.Length; i++)
        {
            LVLStation[i].SetActive(false);
        }

        LVLStation[currentLevel].SetActive(true);
    }

    /// <summary>
    /// Starts level i. It shows that level's station group, moves the player bus to point i,
    /// restarts the route markers, starts the station timer and begins the fade-in with time
    /// running again. Resetting levelToLoad makes a later PanelOn show the panel.
    /// </summary>
    public void ChoiceButton(int i)
    {
        levelToLoad = -1;
        
        for (int j = 0; j < LVLStation.Length; j++)
        {
            LVLStation[j].SetActive(false);
        }

        LVLStation[i].SetActive(true);
        iterator = i;
        tPlayerCar.position = tPoints[iterator].position;
        tPlayerCar.rotation = tPoints[iterator].rotation;
        currentLevel = i;

        markBih.SetIterMark(iterator);

        //удаляет все машины на той остановке
        Collider[] areaCheck = Physics.OverlapSphere(tPoints[iterator].position, 7f);
        int index = 0;         
        // Only colliders tagged "car" within the 7-unit sphere are destroyed.
        while (index<areaCheck.Length)
        {
            if (areaCheck[index].tag == "car")
               Destroy(areaCheck[index].gameObject);
            index++;
        }
           
        objPanelLevels.SetActive(false);
        startStations[iterator].ReactionOn();//запуск таймера остановки на выбранном уровне
        // The fade-in begins from the current k; PanelOn sets k to 1 before showing the panel.
        state = 2;

        Time.timeScale = 1;
    }

    public void PanelOn()
    {
        // Both branches clear antiRoll and, at the end, raise PlayerCar.resetRoll.
        carController.antiRoll = 0;
       
        if (levelToLoad == -1)
        {
            imageCurtain.enabled = true;
            OffGameElements();
            carController.enabled = false;
            imageCurtain.color = colorOpaque;
            k = 1;
            objPanelLevels.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            // Values above 8 wrap to the first level, matching the nine buttons handled in Awake.
            if (levelToLoad > 8)
                levelToLoad = 0; 
            ChoiceButton(levelToLoad);
            // The direct path hides the curtain at once instead of showing the fade.
            imageCurtain.enabled = false;
            carController.enabled = true;
            objPanelLevels.SetActive(false);
        }

        PlayerCar.resetRoll = true;
    }
}
