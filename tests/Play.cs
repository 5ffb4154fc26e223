/*
 * Resets the game to a fresh install and replays host commands. Begin wipes the prefs and the
 * static state and seeds Random with 2, so spawns repeat from run to run. Tests run one at a time
 * because all this state is static.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game afresh, as a new run on a new install, and plays it with the example host's commands.
static class Play
{
    public static void Begin()
    {
        PlayerPrefs.DeleteAll();
        MagazinController.countMoney = 0;
        MagazinController.loadShop = false;
        LavelPointsBihaviour.levelToLoad = -1;
        Input.mouseHeld = false;
        Input.touches = new Touch[0];
        Random.InitState(2);
        Host.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<Text>(name).text; }

    /// <summary>
    /// StartLevel0 ends with a one-second wait, which the timer asserts count on.
    /// </summary>
    public static void StartLevel0() { Do("click Shop", "click Play", "click Level0", "wait 1"); }
    public static void DriveRoute0() { Do("drive 0 100", "drive 0 200", "drive 0 300"); }
}
