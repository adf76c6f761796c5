namespace Safe.FMEObjects
{
	public interface IFMEOCompositeSolid : IFMEOSolid
	{
		/// <summary>
		/// Only simple solids are accepted as parts. Parts are appended at the end and removed from
		/// the end only.
		/// </summary>
		void AppendPart(IFMEOSimpleSolid solid);
		IFMEOSimpleSolid RemoveEndPart();

		/// <summary>
		/// Resolve all the internal defaults for the part of the geometry.
		/// </summary>
		void ResolvePartDefaults();

		IFMEOSimpleSolid GetPartAt(uint index);
		uint NumParts();
		IFMEOSimpleSolidIterator GetIterator();
	}
}
