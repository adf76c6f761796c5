namespace Safe.FMEObjects
{
	/// <summary>
	/// A solid bounded by one outer surface plus any number of inner surfaces. Inner surfaces are
	/// added and removed only at the end.
	/// </summary>
	public interface IFMEOBRepSolid : IFMEOSimpleSolid
	{
		IFMEOSurface OuterSurface { get; set; }
		IFMEOSurfaceIterator GetIterator();
		int NumInnerSurfaces();

		void AddInnerSurface(IFMEOSurface innerSurface);
		IFMEOSurface GetInnerSurfaceAt(uint index);
		IFMEOSurface RemoveLastInnerSurface();

		/// <summary>
		/// Resolve all the internal defaults for the part of the geometry.
		/// </summary>
		void ResolvePartDefaults();
	}
}
