/*
 * Turns raw keyboard, mouse and gamepad state into named per-frame flags for camera movement,
 * zoom, undo/redo and clicks, plus a mouse position in map pixels. Update must run once per frame
 * before any flag is read. It snapshots all three devices, derives the flags, then stores the
 * mouse button and wheel values that the next Update compares against for clicks and wheel zoom.
 * The alias properties, HasCameraCommand, GetActiveHelpText and IsMouseOver only read what the
 * last Update stored. UseJoypad changes only the labels the help text uses, not which devices are
 * read.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace App;

/// <summary>
/// Holds one player's input flags for the map editor. The device fields below are read when the
/// instance is built and again by each Update.
/// </summary>
public sealed class InputState(PlayerIndex controllingPlayer)
{
    public bool MouseShown { get; set; } = true;

    /// <summary>
    /// Seeded at construction, so a button already held when the instance is built does not count
    /// as a click on the first Update.
    /// </summary>
    private MouseState _lastMouseState = Mouse.GetState();

    /// <summary>
    /// Replaced at the start of each Update; IsDown reads this and the gamepad field, so every flag
    /// in a frame comes from that frame's snapshot.
    /// </summary>
    private KeyboardState _keyboardState = Keyboard.GetState();

    private GamePadState _gamePadState = GamePad.GetState(controllingPlayer);

    /// <summary>
    /// Holds the wheel value from the previous Update. A rise gives one frame of zoom in, and a
    /// fall gives one frame of zoom out.
    /// </summary>
    private int _lastScrollWheelValue;

    public PlayerIndex ControllingPlayer { get; } = controllingPlayer;

    public bool UseJoypad { get; set; } = false;

    public MouseState MouseState { get; private set; }

    /// <summary>
    /// Overwritten by every Update, so a value set from outside lasts only until the next frame.
    /// </summary>
    public Vector2 RelativeMousePosition { get; set; } = new();

    public bool UpPressed { get; private set; } = false;

    public bool DownPressed { get; private set; } = false;

    public bool LeftPressed { get; private set; } = false;

    public bool RightPressed { get; private set; } = false;

    public bool ControlPressed { get; private set; } = false;

    public bool ActionButtonPressed { get; private set; } = false;

    public bool RunButtonPressed { get; private set; } = false;

    public bool EscapeButtonPressed { get; private set; } = false;

    public bool LmbClicked { get; private set; } = false;

    public bool LmbPressed { get; private set; } = false;

    public bool RmbPressed { get; private set; } = false;

    public bool ZoomInPressed { get; private set; } = false;

    public bool ZoomOutPressed { get; private set; } = false;

    public bool TiltUpPressed { get; private set; } = false;

    public bool TiltDownPressed { get; private set; } = false;

    public bool PanLeftPressed { get; private set; } = false;

    public bool PanRightPressed { get; private set; } = false;

    public bool CenterCameraPressed { get; private set; } = false;

    public bool UndoKeyPressed { get; private set; } = false;

    public bool RedoKeyPressed { get; private set; } = false;

    // The names the camera, the game and the widgets read the flags by.
    public bool IsMoveUp => UpPressed;
    public bool IsMoveDown => DownPressed;
    public bool IsMoveLeft => LeftPressed;
    public bool IsMoveRight => RightPressed;
    public bool IsMoveUpAlt => TiltUpPressed;
    public bool IsMoveDownAlt => TiltDownPressed;
    public bool IsMoveLeftAlt => PanLeftPressed;
    public bool IsMoveRightAlt => PanRightPressed;
    public bool IsFastMove => RunButtonPressed;
    public bool IsZoomIn => ZoomInPressed;
    public bool IsZoomOut => ZoomOutPressed;
    public bool IsZoomReset => CenterCameraPressed;
    public bool LeftClicked => LmbClicked;
    public MouseState CurrentMouseState => MouseState;
    public Vector2 MousePosition => RelativeMousePosition;

    /// <summary>
    /// Counts only the four arrow and left-stick directions; the number-pad tilt and pan flags do
    /// not make this true.
    /// </summary>
    public bool AnyDirectionPressed() => UpPressed || DownPressed || LeftPressed || RightPressed;

    /// <summary>
    /// Reads the keyboard, mouse and gamepad once a frame and sets every flag by the key its help
    /// label names (tilt and pan by the arrow keys of the number pad, zoom also by the wheel). A
    /// click is the frame the left button goes down. The mouse position is turned into map pixels,
    /// the inverse of the (mapPixel - TopLeftMapPixel) * Zoom the map is drawn with.
    /// </summary>
    public void Update()
    {
        // All three devices are polled before any flag is set, so flags from one frame never mix
        // snapshots.
        _keyboardState = Keyboard.GetState();
        _gamePadState = GamePad.GetState(ControllingPlayer);
        MouseState = Mouse.GetState();
        // True if either the arrow key or the matching stick direction is down; opposite flags can
        // both be true, e.g. Up and Down held together.
        UpPressed = IsDown(Keys.Up, Buttons.LeftThumbstickUp);
        DownPressed = IsDown(Keys.Down, Buttons.LeftThumbstickDown);
        LeftPressed = IsDown(Keys.Left, Buttons.LeftThumbstickLeft);
        RightPressed = IsDown(Keys.Right, Buttons.LeftThumbstickRight);
        UndoKeyPressed = _keyboardState.IsKeyDown(Keys.X);
        RedoKeyPressed = _keyboardState.IsKeyDown(Keys.Y);
        LmbPressed = MouseState.LeftButton == ButtonState.Pressed;
        // True only on the frame the button goes from released to pressed; while it stays held,
        // LmbPressed stays true but LmbClicked is false from the next frame on.
        LmbClicked = LmbPressed && _lastMouseState.LeftButton == ButtonState.Released;
        RmbPressed = MouseState.RightButton == ButtonState.Pressed;
        // A held key zooms on every frame, but the wheel only on frames where its value changed
        // since the last Update; zoom in and zoom out can both be true when plus and minus keys
        // are held together.
        ZoomInPressed = _keyboardState.IsKeyDown(Keys.OemPlus) || _keyboardState.IsKeyDown(Keys.Add) || MouseState.ScrollWheelValue > _lastScrollWheelValue;
        ZoomOutPressed = _keyboardState.IsKeyDown(Keys.OemMinus) || _keyboardState.IsKeyDown(Keys.Subtract) || MouseState.ScrollWheelValue < _lastScrollWheelValue;
        ControlPressed = _keyboardState.IsKeyDown(Keys.LeftControl);
        ActionButtonPressed = IsDown(Keys.Space, Buttons.A);
        RunButtonPressed = IsDown(Keys.LeftShift, Buttons.B);
        EscapeButtonPressed = IsDown(Keys.Escape, Buttons.Start);
        TiltUpPressed = _keyboardState.IsKeyDown(Keys.NumPad8);
        TiltDownPressed = _keyboardState.IsKeyDown(Keys.NumPad2);
        PanLeftPressed = IsDown(Keys.NumPad4, Buttons.LeftShoulder);
        PanRightPressed = IsDown(Keys.NumPad6, Buttons.RightShoulder);
        CenterCameraPressed = IsDown(Keys.Q, Buttons.Y);
        // Example: a mouse at (200, 100), Zoom 2 and TopLeftMapPixel (50, 30) give (200/2+50,
        // 100/2+30) = (150, 80).
        RelativeMousePosition = new Vector2(MouseState.X, MouseState.Y) / MainGame.MainCamera.Zoom + MainGame.TopLeftMapPixel;
        // Saved last, so the click and wheel comparisons above see the previous frame; saving them
        // earlier would stop LmbClicked and wheel zoom from ever being true.
        _lastMouseState = MouseState;
        _lastScrollWheelValue = MouseState.ScrollWheelValue;
    }

    /// <summary>
    /// Either a keyboard key or a gamepad button counts; the gamepad is read whatever UseJoypad
    /// says.
    /// </summary>
    private bool IsDown(Keys key, Buttons button) => _keyboardState.IsKeyDown(key) || _gamePadState.IsButtonDown(button);

    /// <summary>
    /// Gives the same result as AnyDirectionPressed.
    /// </summary>
    public bool HasCameraCommand()
    {
        return UpPressed || DownPressed || LeftPressed || RightPressed;
    }

    /// <summary>
    /// Lists the labels of held inputs, joined by ", ", in the fixed order of the checks below;
    /// with nothing held it returns an empty string.
    /// </summary>
    public string GetActiveHelpText()
    {
        var res = "";

        // The keyboard branch also covers mouse, zoom, undo/redo, Ctrl and tilt, which only
        // keyboard or mouse can set; the joypad branch names only flags that a gamepad button can
        // drive.
        if (!UseJoypad)
        {
            if (UpPressed)
            {
                res += "Up, ";
            }

            if (DownPressed)
            {
                res += "Down, ";
            }

            if (LeftPressed)
            {
                res += "Left, ";
            }

            if (RightPressed)
            {
                res += "Right, ";
            }

            if (UndoKeyPressed)
            {
                res += "X, ";
            }

            if (RedoKeyPressed)
            {
                res += "Y, ";
            }

            if (LmbPressed)
            {
                res += "LMB, ";
            }

            if (ZoomInPressed)
            {
                res += "Plus, ";
            }

            if (ZoomOutPressed)
            {
                res += "Minus, ";
            }

            if (ControlPressed)
            {
                res += "Ctrl, ";
            }

            if (ActionButtonPressed)
            {
                res += "Space, ";
            }

            if (RunButtonPressed)
            {
                res += "Shift, ";
            }

            if (EscapeButtonPressed)
            {
                res += "Escape, ";
            }

            if (TiltUpPressed)
            {
                res += "Up, ";
            }

            if (TiltDownPressed)
            {
                res += "Down, ";
            }

            if (PanLeftPressed)
            {
                res += "Left, ";
            }

            if (PanRightPressed)
            {
                res += "Right, ";
            }

            if (CenterCameraPressed)
            {
                res += "Q, ";
            }

            if (RmbPressed)
            {
                res += "RMB, ";
            }
        }
        else
        {
            if (UpPressed)
            {
                res += "Stick Up, ";
            }

            if (DownPressed)
            {
                res += "Stick Down, ";
            }

            if (LeftPressed)
            {
                res += "Stick Left, ";
            }

            if (RightPressed)
            {
                res += "Stick Right, ";
            }

            if (ActionButtonPressed)
            {
                res += "A, ";
            }

            if (RunButtonPressed)
            {
                res += "B, ";
            }

            if (EscapeButtonPressed)
            {
                res += "Start, ";
            }

            if (PanLeftPressed)
            {
                res += "LB, ";
            }

            if (PanRightPressed)
            {
                res += "RB, ";
            }

            if (CenterCameraPressed)
            {
                res += "Y, ";
            }
        }

        // Removes the trailing ", " left by the last label: "Up, LMB, " becomes "Up, LMB".
        if (res.Length > 0)
        {
            res = res.Substring(0, res.Length - 2);
        }

        return res;
    }

    /// <summary>
    /// Compares raw screen coordinates, not RelativeMousePosition. Strict inequalities put the
    /// border pixels outside: with X 10 and Width 100, only X 11 through 109 count as over.
    /// </summary>
    public bool IsMouseOver(Rectangle playingFieldBounds)
    {
        var mouseState = MouseState;
        return mouseState.X > playingFieldBounds.X
            && mouseState.X < playingFieldBounds.X + playingFieldBounds.Width
            && mouseState.Y > playingFieldBounds.Y
            && mouseState.Y < playingFieldBounds.Y + playingFieldBounds.Height;
    }
}
