namespace Safe.FMEObjects
{
	/*==============================================================================
	 **
	 *  FMEORefineArea
	 *
	 * --This class is used to enumerate the values that can be OR'ed together and passed
	 *  to IFMEOArea::refine().  Note that 'refine' does not do anything generically at
	 *  the IFMEOArea level but is provided for consistency among the geometry model.
	 *==============================================================================
	 */
	public enum FMEORefineArea
	{
		/// <summary>
		/// Each value is a distinct bit, so flags combine with bitwise OR; for example Arc_Stroke |
		/// Path_ConcatLines is 17. The enum carries no [Flags] attribute, so combined values print
		/// as plain numbers.
		/// </summary>
		Area_Standardize 				= 32,
		Arc_Stroke						= 16,
		Arc_Standardize					= 8,
		Path_ExtractSingleArcs			= 4,
		Path_ExtractSingleLines			= 2,
		Path_ConcatLines				= 1
	}
}
