namespace Safe.FMEObjects
{
    /*==============================================================================
	 **
	 *  FMEOSnipMeasureType
	 *
	 * - This class is used to enumerate the values that can be OR'ed together and passed
	 *   to IFMEOCurve::snip().
	 *==============================================================================
	 */
    public enum FMEOSnipMeasureType
    {
        /// <summary>
        /// SnipVertex is 2 and SnipPoint is 3, out of declaration order. Because 3 equals
        /// SnipPercentage | SnipVertex, an OR'ed combination cannot be told apart, so pass exactly
        /// one value.
        /// </summary>
        SnipDistance = 0,
        SnipPercentage = 1,
        SnipPoint = 3,
        SnipVertex = 2
    }
}
