namespace TVHome.Controls
{
	/// <summary>
	/// State of a panel tile.
	/// </summary>
	public enum PanelButtonState
	{
		Show,
		Focused,
		ShowingOption,
		/// <summary>
		/// The tile is moving.
		/// </summary>
		Move
	}
}
