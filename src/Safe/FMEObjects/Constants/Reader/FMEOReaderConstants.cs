namespace Safe.FMEObjects.Constants.Reader
{
    /// <summary>
    /// This class lists constants related to the Constraints parameter in
    /// <see cref="IFMEOReader"/> object property "select_all".
    /// The property takes an <see cref="IFMEOFeatureVector"/> as a value. All the features
    /// in this vector will be applied as a constraint.
    /// Constraints are used by the underlying reader to build the "table of contents"
    /// of the feature stream. The table of contents lists where features are located
    /// within the reader.
    ///
    /// For example, a <see cref="FMEOFeature"/> with an attribute name of "database",
    /// and attribute value of "accounting" could be passed in via the
    /// <see cref="FMEOFeatureVector"/> query. The underlying reader will only return the
    /// features with an attribute name of "database" and attribute value of "accounting"
    /// </summary>
    public class Constraints
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private Constraints() { }
    }

    /// <summary>
    /// Properties on the IFMEOReader object.
    /// </summary>
    public class Properties
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private Properties() { }
    }
}
