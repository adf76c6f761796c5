namespace Safe.FMEObjects
{
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Collection of solids; unlike the other multi types it counts parts through NumParts, which
    /// returns uint.
    /// </summary>
    public interface IFMEOMultiSolid : IFMEOGeometry
	{
		/// <summary>
		/// Gets as wireframe.
		/// </summary>
		IFMEOMultiCurve AsWireframe { get; }


		/// <summary>
		/// Appends the solid.
		/// </summary>
		void AppendPart(IFMEOSolid solid);

		/// <summary>
		/// Appends the multi solid.
		/// </summary>
		void AppendParts(IFMEOMultiSolid multiSolid);

		/// <summary>
		/// Gets the appearance reference.
		/// </summary>
		uint GetAppearanceReference([MarshalAs(UnmanagedType.U1)] bool front);

		/// <summary>
		/// Gets the iterator.
		/// </summary>
		IFMEOSolidIterator GetIterator();

		/// <summary>
		/// Gets the part at.
		/// </summary>
		IFMEOSolid GetPartAt(uint index);

		/// <summary>
		/// Numbers the parts.
		/// </summary>
		uint NumParts();

		/// <summary>
		/// Removes the last part.
		/// </summary>
		IFMEOSolid RemoveLastPart();

		/// <summary>
		/// Offsets the specified offset point.
		/// </summary>
		void Offset(IFMEOPoint offsetPoint);

		/// <summary>
		/// Resolves the part defaults.
		/// </summary>
		void ResolvePartDefaults();

		/// <summary>
		/// Rotates the specified center.
		/// </summary>
		void Rotate2D(IFMEOPoint center, double angle);

		/// <summary>
		/// Scales the specified x scale.
		/// </summary>
		void Scale(double xScale, double yScale, double zScale);
		
		/// <summary>
		/// Sets the appearance reference.
		/// </summary>
		void SetAppearanceReference(uint appearanceRef, [MarshalAs(UnmanagedType.U1)] bool front);
	}
}
