using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// The keyboard and mouse state belongs to the one game window, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
	/// <summary>
	/// Gives the game window input as a user would, through the window's own key and mouse events.
	/// </summary>
	internal static class GameWindowInput
	{
		private static readonly Game game = new Game();
		private static readonly Form window = (Form)Control.FromHandle(game.Window.Handle);
		private static readonly List<Keys> held = new List<Keys>();

		public static GraphicsDevice GraphicsDevice => game.GraphicsDevice;

		public static void Press(params Keys[] keys)
		{
			foreach (Keys key in keys)
			{
				Raise("OnKeyDown", new KeyEventArgs(key));
				held.Add(key);
			}
		}

		public static void MouseAt(int x, int y) => Raise("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));

		public static void LeftButton(bool down) => Raise(down ? "OnMouseDown" : "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

		public static void ReleaseAll()
		{
			foreach (Keys key in held)
				Raise("OnKeyUp", new KeyEventArgs(key));
			held.Clear();
			LeftButton(false);
		}

		private static void Raise(string method, EventArgs e) =>
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { e });
	}
}
