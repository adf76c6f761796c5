namespace Safe.FMEObjects
{
	public interface IFMEOCompositeSurface : IFMEOSurface
	{
		/// <summary>
		/// Convenience procedure for fetching a part iterator, iterating, the procedure
		/// obtaining each part.  Risky, because FMEO_CompositeSurface currently has
		/// no mechanism for notify-ing this iterator when the wider object changes, so a
		/// reset may be needed.
		/// </summary>
		IFMEOSimpleSurfaceIterator SimpleSurfaceIterator { get; }

		/// <summary>
		/// Accepts any IFMEOSurface, so composites can nest. NumParts and GetPartAt both use
		/// unsigned counts and indices.
		/// </summary>
		void AppendPart(IFMEOSurface surface);
		IFMEOSurfaceIterator GetIterator();
		IFMEOSurface GetPartAt(uint index);
		uint NumParts();
		IFMEOSurface RemoveEndPart();
		/// <summary>
		/// Resolve all the internal defaults for the part of the geometry.
		/// </summary>
		void ResolvePartDefaults();

	}
}
