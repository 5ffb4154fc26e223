/*
 * An on-screen touch button built on Control, placed near the bottom right and drawn with OnGUI
 * only while time runs. Start sizes it as a square of ButtonSize times the screen height. Update
 * maps the base class mouseState to buttonState, and in the Out and Hover states it falls back to
 * touch input.
 */
using UnityEngine;

public class PLeft : Control
{

    public enum ButtonState
    {
        Normal = 0,
        Down = 1,
        Stay = 2,
        Up = 3
    }
    public Texture2D buttonTexture;

    public bool enableMultiTouch;
    public float ButtonSize;
    public float OffSet;
    public float BottomPadding;

    public ButtonState buttonState;

    // Variable determines if current button is show.
    // Usualy used in touch version for setting buttons visibility by code
    public bool show = true;

    protected override void Start()
    {
        base.Start();

        float x, y;
        float buttonWidth = Screen.height * ButtonSize;
        float buttonHeight = Screen.height * ButtonSize;
        // On a 1920 by 1080 screen with ButtonSize 0.1, the width is 108 and x is 1920 - 270 - 108
        // = 1542.
        x = Screen.width - buttonWidth * 2.5f - Screen.height * 0.1f;

        // With BottomPadding 0.05 on that screen, y is 1080 - 108 - 54 = 918.
        y = Screen.height - buttonHeight - Screen.height * BottomPadding;

        ControlRect = new Rect(x,
           y,
           buttonWidth, buttonHeight);
    }

    protected override void Update()
    {
        base.Update();
            switch (mouseState)
            {

                case MouseState.Out:
                    CheckTouches();

                    break;

                case MouseState.Hover:
                    CheckTouches();
                    break;

                case MouseState.Down:
                    buttonState = ButtonState.Down;
                    break;

                case MouseState.Up:
                    buttonState = ButtonState.Up;
                    break;

                case MouseState.Stay:
                    buttonState = ButtonState.Stay;
                    break;
            }
    }

    void CheckTouches()
    {
        if (hasTouches)
        {
            if (enableMultiTouch)
            {
                // With several touches, each one overwrites the state, so the last touch in the
                // list decides it.
                for (int i = 0; i < touches.Count; i++)
                {
                    if (touches[i].phase == TouchPhase.Began)
                        buttonState = ButtonState.Down;
                    else
                        buttonState = ButtonState.Stay;
                }
            }
            else
            {
                // Without multi-touch, only the first touch is checked.
                if (GetTouch(0).phase == TouchPhase.Began)
                {
                    buttonState = ButtonState.Down;
                }
                else
                    buttonState = ButtonState.Stay;
            }
        }
        else
        {
            // With no touches, the state becomes Up, not Normal, on every frame spent in Out or
            // Hover.
            buttonState = ButtonState.Up;
        }
    }

    void OnGUI()
    {
        // The button is not drawn while time is frozen, as during level fades and the level panel.
        if (Time.timeScale > 0)
            GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
    }
}
