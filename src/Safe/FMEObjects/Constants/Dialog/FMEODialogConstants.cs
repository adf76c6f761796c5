namespace Safe.FMEObjects.Constants.Dialog
{
    /// <summary>
    /// This class lists constants that are the directives that can be used with the Prompt method of an
    /// IFMEODialog object.  Pass valid constants in the FMEOStringArray to send additional directives
    /// to the format's user interface - for instance to limit the formats displayed or to change the title.
    /// </summary>
    public class PromptDirectives
    {
        /// <summary>
        /// Private constructor; these names go into the string array handed to Prompt.
        /// </summary>
        private PromptDirectives() { }
        /// <summary>
        /// A string to use as the window title for the dialog.
        /// </summary>
        public static string Title
        {
            // Followed in the array by the title text to show.
            get { return "TITLE"; }
        }
        /// <summary>
        /// Limit the formats that are available. Add additional entries of the form
        /// "FORMAT_NAME" for each format that will be available. format names obtained
        /// by using the FORMAT_NAME property in the session object
        /// </summary>
        public static string LimitFormats
        {
            // Followed by one entry for each allowed format name.
            get { return "LIMIT_FORMATS"; }
        }
        /// <summary>
        /// Cause only settings e.g. KEYWORD=VALUE pairs to like the above list only to be returned.
        /// No GUI is produced. Simulates direct interaction by the user with the widget values that are returned.
        /// </summary>
        public static string SettingsOnly
        {
            // Gives back KEYWORD=VALUE settings without showing any window.
            get { return "SETTINGS_ONLY"; }
        }
        /// <summary>
        /// SPATIAL_SETTINGS that are only relevant to spatial coordinate systems.
        /// </summary>
        public static string SpatialSettings
        {
            // Applies only to spatial coordinate system settings.
            get { return "SPATIAL_SETTINGS"; }
        }
    }

    /// <summary>
    /// This class lists constants related to the FORMAT_INFO property on the
    /// <see cref="IFMEODialog"/> object.
    /// </summary>
    public class FormatInfoProperties
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private FormatInfoProperties() { }
    }
}
