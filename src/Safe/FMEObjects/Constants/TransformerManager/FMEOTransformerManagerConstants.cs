namespace Safe.FMEObjects.Constants.TransformerManager
{
    /// <summary>
    /// This class lists constants related to the <see cref="IFMEOTransformerManager"/> CreateTransformer
    /// methods.
    /// </summary>
    public class CreateTransformerDirectives
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private CreateTransformerDirectives() { }
        /// <summary>
        /// Use the default transformer version.
        /// </summary>
        public static int DefaultVersion
        {
            // -1 is the sentinel for the default version, so real version numbers are expected to
            // be non-negative.
            get { return -1; }
        }
    }

    /// <summary>
    /// Automatic transformer property that apply throughout the feature's companion geometry link
    /// hierarchy.
    /// </summary>
    public class TransformerManagerProperties
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private TransformerManagerProperties() { }
    }
}
