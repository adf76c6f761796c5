namespace Safe.FMEObjects
{
	/**
	 * FMEOLibraryObjectType
	 *
	 * This interface enumerates the different types of object libraries or "AGS's" that one
	 * may encounter or create on a per-feature basis.
	 *
	 */
	public enum FMEOLibraryObjectType
	{
		FMEOLibAppearance,
		FMEOLibTexture,
		/// <summary>
		/// Only this member has an explicit value. The first two take 0 and 1 implicitly, so 2 is
		/// unused.
		/// </summary>
		FMEOLibGeometryDefinition = 3
	}
}
