namespace App
{
	public static class StartupManager
	{
		/// <summary>
		/// Set from the config's IgnoreCollisions when it is loaded.
		/// </summary>
		public static bool IsEditor { get; set; }
	}
}
