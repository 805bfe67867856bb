namespace GooglePlayGames
{
    /// <summary>
    /// Contains information about the current version of the Google Play Games plugin.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// A user-friendly string that represents that plugin version.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// Integer form of the plugin version, built as a sum so the minor build number stays
        /// visible; compare against this, not the string.
        /// </summary>
        public const int VersionInt = 2300 + 6;

        /// <summary>
        /// The minimum required version of the GmsCore/GooglePlayServices library.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
