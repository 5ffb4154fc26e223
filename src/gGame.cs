using UnityEngine;

public class gGame : MonoBehaviour {
    public static gGame instance;

    public GameObject panelWin;
    public GameObject panelLose;

    void Awake () {
        instance = this;
    }

    void Start () {
        // The scene opens on the level picker, or on the level queued in levelToLoad.
        LavelPointsBihaviour.instance.PanelOn();
    }

    public void Win () {
        panelWin.SetActive(true);
    }

    public void Lose () {
        panelLose.SetActive(true);
    }
}
