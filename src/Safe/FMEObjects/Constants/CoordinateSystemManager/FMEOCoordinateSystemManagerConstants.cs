namespace Safe.FMEObjects.Constants.CoordinateSystemManager
{
    /// <summary>
    /// This class lists constants related to the iFMEOCoordSysManager intialization options passed via iFMEOStringArray
    /// </summary>
    public class CoordinateSystemParams
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private CoordinateSystemParams() { }
    }

    /// <summary>
    /// This class lists constants related to the Datum Params iFMEOCoordSysManager intialization options passed via iFMEOStringArray
    /// </summary>
    public class DatumParams
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private DatumParams() { }
    }

    /// <summary>
    /// This class lists constants related to the Ellipse Params iFMEOCoordSysManager intialization options passed via iFMEOStringArray
    /// </summary>
    public class EllipsoidParams
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private EllipsoidParams() { }
    }

    /// <summary>
    /// This class lists constants related to the Unit Params iFMEOCoordSysManager intialization options passed via iFMEOStringArray
    /// </summary>
    public class UnitParams
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private UnitParams() { }
    }
}
