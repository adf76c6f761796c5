namespace Safe.FMEObjects
{
	/*==============================================================================
	 **
	 *  FMEOMapperType
	 *
	 * --This class is used to enumerate the various values that
	 *  IFMEOAppearance::getMapperReference() and setMapperReference() can take.
	 *==============================================================================
	 */
	public enum FMEOMapperType
	{
		FMEOMapperAlphaMap,
		FMEOMapperAlphaMask,
		FMEOMapperAmbientMap,
		FMEOMapperAmbientMask,
		FMEOMapperDiffuseMap,
		FMEOMapperDiffuseMask,
		FMEOMapperEmissiveMap,
		FMEOMapperEmissiveMask,
		/// <summary>
		/// The members above are implicit, 0 through 7, and 8 and 9 are skipped. Inserting a member
		/// above this line would shift those implicit values.
		/// </summary>
		FMEOMapperSpecularMap = 10,
		FMEOMapperSpecularMask = 11,
		FMEOMapperBumpMap = 12,
		FMEOMapperBumpMask = 13
	}
}
