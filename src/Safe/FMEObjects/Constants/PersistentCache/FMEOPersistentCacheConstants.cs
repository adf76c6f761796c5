namespace Safe.FMEObjects.Constants.PersistentCache
{
    /// <summary>
    /// This class lists constants which are the directives that can be used with the Create method of an
    /// IFMEOPersistentCache object.  Pass valid constants in the FMEOStringArray to send additional directives
    /// to the PersistentCache - disabling writes, for instance.
    /// </summary>
    public class CreatePersistentCacheDirectives
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private CreatePersistentCacheDirectives() { }
    }

    /// <summary>
    /// Class listing constants for IPersistentCache Properties
    /// </summary>
    public class Properties
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private Properties() { }
    }

    /// <summary>
    /// Class listing constants for the PersistentCache's constraints. Currently the PersistentCache supports
    /// "global" constraints - which means feature sent to read or write from the PersistentCache must match
    /// these constraints or, in the case of a read, an error will result. A Feature is only responsible for
    /// supporting one value for each attribute - Features do not contain an array of attribute values. This
    /// decision was due to performance constraints.
    /// </summary>
    public class Constraints
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private Constraints() { }
    }
}
