/*
 * Slides a music box panel down 100 units and back with one button. Movedown and MoveUp set the
 * direction flags and swap which of them the button's click event calls. Update moves the panel 5
 * units per frame until it reaches the limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicPanel : MonoBehaviour {

    bool down;
    bool up;

    public RectTransform musicbox;
    public Button button;

    Vector3 startPos;

    /// <summary>
    /// One shared event is assigned to button.onClick, so each click runs the listener that the
    /// previous call added.
    /// </summary>
    Button.ButtonClickedEvent clickEvent = new Button.ButtonClickedEvent();
    // Use this for initialization
    void Start () {
        startPos = musicbox.localPosition;
    }
	
	// Update is called once per frame
	void Update () {
        if (up)
        {
            if(musicbox.localPosition.y < startPos.y)
                musicbox.localPosition += Vector3.up*5;
        }
        if(down)
        {
            if (musicbox.localPosition.y>(startPos.y -100))
                musicbox.localPosition += Vector3.down*5;
        }
    }

    public void Movedown()
    {
        down = true;
        up = false;
        clickEvent.AddListener(MoveUp);
        clickEvent.RemoveListener(Movedown);
        button.onClick = clickEvent;
    }

    public void MoveUp()
    {
        down = false;
        up = true;
        clickEvent.AddListener(Movedown);
        clickEvent.RemoveListener(MoveUp);
        button.onClick = clickEvent;
    }
}
