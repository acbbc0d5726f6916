// A stand-in for XNA's Game, GameTime, GameWindow and GraphicsDeviceManager: the game window is a
// Windows Forms form, and the loop calls Update and Draw on a timer until that form closes.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
	public enum PlayerIndex
	{
		One
	}

	public class Game : IDisposable
	{
		internal readonly Form Form = new Form();

		public Game()
		{
			Content = new ContentManager();
			GraphicsDevice = new GraphicsDevice();
			Window = new GameWindow(Form);
			Keyboard.Listen(Form);
			Mouse.Listen(Form);
		}

		public event EventHandler<EventArgs> Exiting;

		public ContentManager Content { get; }

		public GraphicsDevice GraphicsDevice { get; }

		public GameWindow Window { get; }

		/// <summary>
		/// An exception from Update or Draw closes the window and is thrown again from here, so
		/// the caller of Run sees it; Exiting is raised only when the window closes normally.
		/// </summary>
		public void Run()
		{
			Initialize();
			Stopwatch clock = Stopwatch.StartNew();
			TimeSpan last = TimeSpan.Zero;
			Exception error = null;
			using (var timer = new Timer { Interval = 16 })
			{
				timer.Tick += (sender, e) =>
				{
					try
					{
						TimeSpan now = clock.Elapsed;
						var gameTime = new GameTime(now, now - last);
						last = now;
						Update(gameTime);
						Draw(gameTime);
					}
					catch (Exception exception)
					{
						timer.Stop();
						error = exception;
						Form.Close();
					}
				};
				timer.Start();
				Application.Run(Form);
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
			Exiting?.Invoke(this, EventArgs.Empty);
		}

		public void Dispose()
		{
			Form.Dispose();
		}

		protected virtual void Initialize()
		{
			LoadContent();
		}

		protected virtual void LoadContent()
		{
		}

		protected virtual void UnloadContent()
		{
		}

		protected virtual void Update(GameTime gameTime)
		{
		}

		protected virtual void Draw(GameTime gameTime)
		{
		}
	}

	public class GameTime
	{
		public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
		{
			TotalGameTime = totalGameTime;
			ElapsedGameTime = elapsedGameTime;
		}

		public TimeSpan TotalGameTime { get; }

		public TimeSpan ElapsedGameTime { get; }
	}

	public class GameWindow
	{
		private readonly Form form;

		internal GameWindow(Form form)
		{
			this.form = form;
		}

		/// <summary>
		/// The handle of the game's form, so Control.FromHandle gives that form back.
		/// </summary>
		public IntPtr Handle => form.Handle;
	}

	public class GraphicsDeviceManager
	{
		private readonly Game game;

		public GraphicsDeviceManager(Game game)
		{
			this.game = game;
		}

		public bool PreferHalfPixelOffset { get; set; }

		public GraphicsProfile GraphicsProfile { get; set; }

		public int PreferredBackBufferWidth { get; set; }

		public int PreferredBackBufferHeight { get; set; }

		public bool SynchronizeWithVerticalRetrace { get; set; }

		/// <summary>
		/// Sizes the game window's client area to the preferred back buffer.
		/// </summary>
		public void ApplyChanges()
		{
			game.Form.ClientSize = new Size(PreferredBackBufferWidth, PreferredBackBufferHeight);
		}
	}
}
