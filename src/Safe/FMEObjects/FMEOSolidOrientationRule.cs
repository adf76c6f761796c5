namespace Safe.FMEObjects
{
    /*==============================================================================
    **
     *  FMEOSolidOrientationRule
     *
     *  deprecated
     * --This class is used to enumerate the various orientation rules that can
     *  be passed to IFMEOSolid::isOriented() and IFMEOSolid::orient().
     *==============================================================================
     */
    public enum FMEOSolidOrientationRule
    {
        /// <summary>
        /// The values are implicit: NormalsOutRule is 0 and NormalsInRule is 1. Reordering the
        /// members swaps them.
        /// </summary>
        NormalsOutRule,
        NormalsInRule
    }
}
