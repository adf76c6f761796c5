namespace Safe.FMEObjects
{
	/*==============================================================================
	 **
	 *  FMEORefineCurve
	 *
	 * --This class is used to enumerate the values that can be OR'ed together and passed
	 *  to IFMEOCurve::refine().
	 *==============================================================================
	 */
	public enum FMEORefineCurve
	{
		/// <summary>
		/// These are the same bits as the matching FMEORefineArea members, without Area_Standardize
		/// (32). They combine with OR, for example 8 | 2 = 10.
		/// </summary>
		Arc_Stroke						= 16,
		Arc_Standardize					= 8,
		Path_ExtractSingleArcs			= 4,
		Path_ExtractSingleLines			= 2,
        Path_ConcatLines = 1
	}
}
