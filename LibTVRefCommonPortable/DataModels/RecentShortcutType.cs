namespace LibTVRefCommonPortable.DataModels
{
    /// <summary>
    /// Type of recent shortcut - UGP application or media info - content play.
    /// </summary>
    public enum RecentShortcutType
    {
        /// <summary>
        /// Value 0, so an unset field reads as Application.
        /// </summary>
        Application,
        /// <summary>
        /// Shortcut that plays a media item's content.
        /// </summary>
        Media
    }
}
