namespace LibTVRefCommonPortable.Utils
{
	/// <summary>
	/// Scales sizes of the 1920x1080 design to the screen.
	/// </summary>
	public static class SizeUtils
	{
		/// <summary>
		/// The screen's width in pixels, set by the platform launcher.
		/// </summary>
		public static int ScreenWidth { get; set; }

		/// <summary>
		/// The screen's height in pixels, set by the platform launcher.
		/// </summary>
		public static int ScreenHeight { get; set; }

		public static int GetWidthSize(int size) => size * ScreenWidth / 1920;

		public static int GetHeightSize(int size) => size * ScreenHeight / 1080;

		/// <summary>
		/// Font sizes scale as heights do.
		/// </summary>
		public static int GetFontSize(int size) => GetHeightSize(size);
	}
}
