using System.Collections.Generic;
using UnityEngine;

public class Control : MonoBehaviour {
    public enum MouseState {
        Out,
        Hover,
        Down,
        Stay,
        Up
    }

    protected MouseState mouseState;
    protected Rect ControlRect;
    // The touches that fall inside ControlRect this frame.
    protected List<Touch> touches = new List<Touch>();

    protected bool hasTouches {
        get { return touches.Count > 0; }
    }

    protected Touch GetTouch(int i) {
        return touches[i];
    }

    protected virtual void Start () {
    }

    protected virtual void Update () {
        // GUI rects count y from the top of the screen, the mouse and touches from the bottom.
        if (!ControlRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
            mouseState = MouseState.Out;
        else if (Input.GetMouseButtonDown(0))
            mouseState = MouseState.Down;
        else if (Input.GetMouseButton(0))
            mouseState = MouseState.Stay;
        else if (Input.GetMouseButtonUp(0))
            mouseState = MouseState.Up;
        else
            mouseState = MouseState.Hover;

        touches.Clear();
        foreach (Touch touch in Input.touches)
        {
            if (ControlRect.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                touches.Add(touch);
        }
    }
}
