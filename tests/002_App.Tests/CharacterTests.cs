/*
 * Tests Character's sprite frames and its reaction to a direction key; Dispose releases the keys
 * and the mouse button held through the game window.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;
using Keys = System.Windows.Forms.Keys;

namespace App.Tests
{
	public sealed class CharacterTests : IDisposable
	{
		public void Dispose() => GameWindowInput.ReleaseAll();

		[Fact]
		public void FramesComeFromTheDirectionsColumnBlockAndTheIdsRow()
		{
			var character = new Character(2, null, Vector2.Zero);
			// The frames field is private, so it is read by reflection and cast to its dictionary
			// type.
			var frames = (Dictionary<Character.SpriteDirection, Rectangle[]>)typeof(Character)
				.GetField("frames", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(character);

			// With 32-pixel frames, the X values 256, 288, 256 and 352 are columns 8, 9, 8 and 11,
			// and Y 64 is row 2, matching the first constructor argument.
			Assert.Equal(new[] { 256, 288, 256, 352 }, Array.ConvertAll(frames[Character.SpriteDirection.Left], frame => frame.X));
			Assert.All(frames[Character.SpriteDirection.Left], frame => Assert.Equal(new Rectangle(frame.X, 64, 32, 32), frame));
		}

		[Fact]
		public void ADirectionKeyIsACameraCommandAndLeavesThePlayerIdleInPlace()
		{
			MainGame.MainCamera = new Camera2D();
			var input = new InputState(PlayerIndex.One);
			var character = new Character(0, null, new Vector2(5, 5), isControlledByPlayer: true);
			// Up is raised as a window key event before input.Update, so the InputState sees it in
			// this frame.
			GameWindowInput.Press(Keys.Up);
			input.Update();

			character.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16)), input);

			Assert.Equal(Character.CharacterState.Idle, character.State);
			Assert.Equal(Character.SpriteDirection.Down, character.Facing);
			Assert.Equal(new Vector2(5, 5), character.Position);
		}
	}
}
