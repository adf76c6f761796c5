namespace Safe.FMEObjects
{
    /*==============================================================================
	 **
	 *  FMEORefineGeometry
	 *
	 *  deprecated
	 * --This class is used to enumerate the values that can be OR'ed together and passed
	 *  to IFMEOGeometry::refine().  Note that 'refine' does not do anything generically at
	 *  the IFMEOGeometry level but is provided for consistency among the geometry model.
	 *==============================================================================
	 */
    public enum FMEORefineGeometry
    {
        /// <summary>
        /// This is a superset of the area and curve refine flags, adding bits 64, 128 and 256 for
        /// aggregates and multis. All nine bits OR'ed together give 511.
        /// </summary>
        Agg_ConvertHomogenousToMulti = 256,
        AggOrMulti_Recurse = 128,
        AggOrMulti_ExtractSingletons = 64,
        Area_Standardize = 32,
        Arc_Stroke = 16,
        Arc_Standardize = 8,
        Path_ExtractSingleArcs = 4,
        Path_ExtractSingleLines = 2,
        Path_ConcatLines = 1
    }
}
