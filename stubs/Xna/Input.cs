// A stand-in for XNA's Keyboard, Mouse and GamePad: keyboard and mouse are read from the events of
// the game's Windows Forms window (positions in its client area); no gamepad is read.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
	/// <summary>
	/// The values are the Windows Forms key codes the game window reports; that window reports
	/// either Shift key as LeftShift and either Ctrl key as LeftControl.
	/// </summary>
	public enum Keys
	{
		LeftShift = 16,
		LeftControl = 17,
		Escape = 27,
		Space = 32,
		Left = 37,
		Up = 38,
		Right = 39,
		Down = 40,
		Q = 81,
		X = 88,
		Y = 89,
		NumPad2 = 98,
		NumPad4 = 100,
		NumPad6 = 102,
		NumPad8 = 104,
		Add = 107,
		Subtract = 109,
		OemPlus = 187,
		OemMinus = 189
	}

	public enum ButtonState
	{
		Released,
		Pressed
	}

	public enum Buttons
	{
		A,
		B,
		Y,
		Start,
		LeftShoulder,
		RightShoulder,
		LeftThumbstickUp,
		LeftThumbstickDown,
		LeftThumbstickLeft,
		LeftThumbstickRight
	}

	public static class Keyboard
	{
		private static readonly HashSet<Keys> pressed = new HashSet<Keys>();

		public static KeyboardState GetState() => new KeyboardState(new HashSet<Keys>(pressed));

		internal static void Listen(Form form)
		{
			form.KeyDown += (sender, e) => pressed.Add((Keys)e.KeyCode);
			form.KeyUp += (sender, e) => pressed.Remove((Keys)e.KeyCode);
		}
	}

	public struct KeyboardState
	{
		private readonly HashSet<Keys> pressed;

		internal KeyboardState(HashSet<Keys> pressed)
		{
			this.pressed = pressed;
		}

		public bool IsKeyDown(Keys key) => pressed != null && pressed.Contains(key);
	}

	public static class Mouse
	{
		private static MouseState state;

		public static MouseState GetState() => state;

		internal static void Listen(Form form)
		{
			form.MouseMove += (sender, e) => { state.X = e.X; state.Y = e.Y; };
			form.MouseWheel += (sender, e) => state.ScrollWheelValue += e.Delta;
			form.MouseDown += (sender, e) => SetButton(e.Button, ButtonState.Pressed);
			form.MouseUp += (sender, e) => SetButton(e.Button, ButtonState.Released);
		}

		private static void SetButton(MouseButtons button, ButtonState buttonState)
		{
			if (button == MouseButtons.Left)
				state.LeftButton = buttonState;
			else if (button == MouseButtons.Right)
				state.RightButton = buttonState;
		}
	}

	public struct MouseState
	{
		public int X { get; internal set; }
		public int Y { get; internal set; }
		public int ScrollWheelValue { get; internal set; }
		public ButtonState LeftButton { get; internal set; }
		public ButtonState RightButton { get; internal set; }
	}

	public static class GamePad
	{
		public static GamePadState GetState(PlayerIndex playerIndex) => new GamePadState();
	}

	public struct GamePadState
	{
		public bool IsButtonDown(Buttons button) => false;
	}
}
