/*
 * Shows a text for ten seconds. IndicatorOn enables it and starts the countdown, and Update
 * subtracts frame time until the pause runs out, then hides the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndicatorBihaviour : MonoBehaviour {
    public static IndicatorBihaviour instance;

    public Text text;

    float pause;
    bool flagOn;

	void Start () {
    }
	
	void Update () {
        if(flagOn)
        {
            if (pause > 0)
                pause -= Time.deltaTime;
            else
            {
                flagOn = false;
                text.enabled = false;
            }
        }
    }

    public void IndicatorOn()
    {
        text.enabled = true;
        pause = 10;
        flagOn = true;
    }
}
