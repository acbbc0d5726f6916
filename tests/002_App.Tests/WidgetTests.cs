/*
 * Tests widget clicks, hover, child registration and entity selection against a UiElement window
 * made without its constructor. Each input comes from a new InputState fed by mouse events on the
 * game window, and Dispose releases the button so that one test's press does not carry into the
 * next.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace App.Tests
{
	public sealed class WidgetTests : IDisposable
	{
		private readonly UiElement window;

		/// <summary>
		/// UiElement's constructor reads the hidden table, so the window is made without it.
		/// </summary>
		public WidgetTests()
		{
			MainGame.MainCamera = new Camera2D();
			window = (UiElement)FormatterServices.GetUninitializedObject(typeof(UiElement));
			// Only children and Visible are set; every other field keeps its default.
			window.children = new List<Widget>();
			window.Visible = true;
		}

		public void Dispose() => GameWindowInput.ReleaseAll();

		/// <summary>
		/// Each read makes a new 1-by-1 texture on the shared game's graphics device.
		/// </summary>
		private Texture2D Texture => new Texture2D(GameWindowInput.GraphicsDevice, 1, 1);

		private static InputState InputAt(int x, int y, bool leftDown)
		{
			var input = new InputState(PlayerIndex.One);
			GameWindowInput.MouseAt(x, y);
			GameWindowInput.LeftButton(leftDown);
			input.Update();
			return input;
		}

		/// <summary>
		/// The widget sits at (10, 10) and is 100 by 50, so x must lie strictly between 10 and 110
		/// and y strictly between 10 and 60. (109, 59) clicks, while (10, 30) on the left edge and
		/// (60, 60) on the bottom edge do not.
		/// </summary>
		[Theory]
		[InlineData(11, 11, true)]
		[InlineData(109, 59, true)]
		[InlineData(10, 30, false)]
		[InlineData(60, 60, false)]
		public void TryClickClicksOnlyStrictlyInsideTheBounds(int x, int y, bool clicked)
		{
			var widget = new TexturedWidget(window, 100, 50, Texture, new Vector2(10, 10));

			Assert.Equal(clicked, widget.TryClick(InputAt(x, y, true)));
		}

		[Fact]
		public void TryClickIgnoresAHiddenWindow()
		{
			var widget = new TexturedWidget(window, 100, 50, Texture, new Vector2(10, 10));
			// Hiding the window after the widget is made must block a click that lies inside its
			// bounds.
			window.Visible = false;

			Assert.False(widget.TryClick(InputAt(50, 30, true)));
		}

		[Fact]
		public void UpdateHoverEntersEveryFrameInsideAndLeavesOnce()
		{
			var widget = new TexturedWidget(window, 100, 50, Texture, new Vector2(10, 10));

			Assert.True(widget.UpdateHover(InputAt(50, 30, false)));
			Assert.True(widget.UpdateHover(InputAt(50, 31, false)));
			// The first frame outside still returns true, reporting the leave; the next frame
			// outside returns false.
			Assert.True(widget.UpdateHover(InputAt(200, 200, false)));
			Assert.False(widget.UpdateHover(InputAt(200, 201, false)));
		}

		[Fact]
		public void AddChildKeepsAWidgetMadeForThisWindowOnce()
		{
			var widget = new TexturedWidget(window, 100, 50, Texture, new Vector2(10, 10));

			// The widget already names this window in its constructor, and calling AddChild on top
			// of that must still leave exactly one entry.
			window.AddChild(widget);

			Assert.Same(widget, Assert.Single(window.children));
		}

		[Fact]
		public void ClickingAnEntitySelectsItAloneAmongItsSiblings()
		{
			var first = new EntityWidget(window, 10, 10, Vector2.Zero, Texture) { Selected = true };
			var second = new EntityWidget(window, 10, 10, new Vector2(20, 0), Texture);

			// Clicking the second entity selects it and clears Selected on its sibling.
			Assert.True(second.TryClick(InputAt(25, 5, true)));
			Assert.False(first.Selected);
			Assert.True(second.Selected);
		}
	}
}
