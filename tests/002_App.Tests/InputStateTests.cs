/*
 * Tests InputState.Update against key and mouse events raised on the game window, with a camera
 * built with 2f.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;
using Keys = System.Windows.Forms.Keys;

namespace App.Tests
{
	public sealed class InputStateTests : IDisposable
	{
		public InputStateTests()
		{
			MainGame.MainCamera = new Camera2D(2f);
		}

		public void Dispose() => GameWindowInput.ReleaseAll();

		[Fact]
		public void UpdateSetsTheFlagsTheHelpTextNames()
		{
			var input = new InputState(PlayerIndex.One);
			GameWindowInput.Press(Keys.Up, Keys.X, Keys.Space, Keys.ShiftKey, Keys.NumPad4, Keys.Q);
			GameWindowInput.LeftButton(true);
			input.Update();

			// The help text follows InputState's own order, not the press order: LMB comes third
			// though the button was pressed last, ShiftKey shows as Shift and NumPad4 as Left.
			Assert.Equal("Up, X, LMB, Space, Shift, Left, Q", input.GetActiveHelpText());
			Assert.True(input.HasCameraCommand());

			GameWindowInput.ReleaseAll();
			input.Update();

			Assert.Equal("", input.GetActiveHelpText());
			Assert.False(input.HasCameraCommand());
		}

		[Fact]
		public void UpdateClicksOnlyOnTheFramePressedAndGivesTheMouseInMapPixels()
		{
			var input = new InputState(PlayerIndex.One);
			GameWindowInput.MouseAt(40, 20);
			GameWindowInput.LeftButton(true);
			input.Update();

			Assert.True(input.LeftClicked);
			// The camera built with 2f halves window coordinates, so (40, 20) becomes (20, 10).
			Assert.Equal(new Vector2(20, 10), input.MousePosition);

			input.Update();

			// The button is still down, but the second Update no longer counts it as a click.
			Assert.False(input.LeftClicked);
		}
	}
}
