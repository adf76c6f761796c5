namespace Safe.FMEObjects
{
    /*==============================================================================
	**
	 *  FMEOOrientationRule
	 *
	 *  deprecated
	 * --This class is used to enumerate the various orientation rules that can
	 *  be passed to IFMEOArea::isOriented() and IFMEOArea::orient().
	 *==============================================================================
	 */
    public enum FMEOOrientationRule
    {
        /// <summary>
        /// The values are implicit: RightHandRule is 0 and LeftHandRule is 1. Reordering the
        /// members swaps them.
        /// </summary>
        RightHandRule,
        LeftHandRule
    }
}
