/*
 * Counts down a level time limit and shows the remaining share as the fill of timeImage. When it
 * reaches zero, the timer stops and gGame.instance.Lose is called once. SetTimer starts the timer,
 * AddBusStationTime adds time capped at startTime, and Resurrection restarts it at half time.
 */
using UnityEngine;
using UnityEngine.UI;

public class LavelTimerBihaviur : MonoBehaviour {
    public static LavelTimerBihaviur instance;

    public Image timeImage;

    bool timerWork;

    public float startTime;
    public float currTime;

    public float timeToAdd = 5f;

    // Use this for initialization
    void Awake () {
        instance = this;
    }
	
	// Update is called once per frame
	void Update () {
        if (timerWork)
        {
            currTime -= Time.deltaTime;
            // With startTime 60 and 15 seconds left, the fill is 0.25.
            timeImage.fillAmount = currTime/ startTime;

            if (currTime <= 0)
            {
                timerWork = false;
                gGame.instance.Lose();
            }
                
        }
    }

    public void SetTimer(float startTime)
    {
        // Without an image, the timer is not started at all.
        if (timeImage != null)
        {
            timeImage.fillAmount = 1;
            this.startTime = startTime;
            currTime = startTime;
            timerWork = true;
        }
    }

    /// <summary>
    /// Добавляет timeToAdd секунд на время при достижении точки остановки 
    /// </summary>
    public void AddBusStationTime()
    {
        // With startTime 30, currTime 28 and timeToAdd 5, the sum of 33 is over 30, so the time is
        // capped at 30.
        if (currTime + timeToAdd < startTime)
        {
            currTime += timeToAdd;
        }
        else
        {
            currTime = startTime;
        }
    }

    [ContextMenu("Resurected")]
    public void Resurrection()
    {
        // The timer resumes at half the limit; with startTime 60 the player gets 30 seconds and a
        // half-filled image.
        currTime = startTime*0.5f;
        timerWork = true;
        timeImage.fillAmount = currTime / startTime;
    }
}
