using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App
{
	public static class Paths
	{
		public const string DEFAULT_CONFIG_NAME = "config.json";
	}

	public static class StartupManager
	{
		/// <summary>
		/// Set from the config's IgnoreCollisions when it is loaded.
		/// </summary>
		public static bool Editor { get; private set; }

		public static void IsEditor(bool editor)
		{
			Editor = editor;
		}

		/// <summary>
		/// Makes the preset size the current resolution, which Dimensions.Screen gives back.
		/// </summary>
		public static void SetupResolution(Dimensions size)
		{
			DisplaySettings.CurrentResolutionDimensions = size;
		}
	}

	public static class HandlerCaster
	{
		public static MainGame Cast(Game game) => (MainGame)game;
	}

	public static class ObjectArrayFactory
	{
		public static object[] CreateArray(int length) => new object[length];
	}

	internal static class Global
	{
		public static Camera2D Camera => MainGame.MainCamera;
		public static Dimensions ScreenSize => DisplaySettings.CurrentResolutionDimensions;
	}

	/// <summary>
	/// The screen size the offscreen layers are made at.
	/// </summary>
	internal static class Sentinel31
	{
		public static Dimensions Get() => DisplaySettings.CurrentResolutionDimensions;
	}

	/// <summary>
	/// The camera whose transform the offscreen passes are drawn with.
	/// </summary>
	internal static class InstanceHolder086
	{
		public static Camera2D Get() => MainGame.MainCamera;
	}

	/// <summary>
	/// The target restored after each offscreen pass: null, the back buffer, as MainGame restores.
	/// </summary>
	internal static class Holder75
	{
		public static RenderTarget2D RenderTarget => null;
	}

	/// <summary>
	/// The layer clear colour and the base tint of shadow lights.
	/// </summary>
	internal static class SelfHolder134
	{
		public static Color Get() => Color.Black;
	}

	internal static class Holder10
	{
		/// <summary>
		/// The editor is never in the character stat upgrade mode.
		/// </summary>
		public static bool IsCharacterStatUpgradeMode() => false;
	}

	/// <summary>
	/// Holder116 and InstanceHolder0352 pick a widget's hover and unhover handlers, and Marker22
	/// runs the one picked, if any.
	/// </summary>
	internal static class Holder116
	{
		public static Action Increment(ref ButtonHandlers handlers) => handlers.Hovered;
	}

	internal static class InstanceHolder0352
	{
		public static Action Decrement(ref ButtonHandlers handlers) => handlers.Unhovered;
	}

	internal static class Marker22
	{
		public static void Notify(Action handler) => handler?.Invoke();
	}

	/// <summary>
	/// The colour TextArea draws its background and lines with.
	/// </summary>
	internal static class ScrollBarOffset
	{
		public static Color GetSourceRectangle() => Color.White;
	}
}
