namespace Safe.FMEObjects
{
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Collection of surfaces with planarity tests and front and back appearance references.
    /// </summary>
    public interface IFMEOMultiSurface : IFMEOGeometry
	{
		/// <summary>
		/// Gets as wireframe.
		/// </summary>
		IFMEOMultiCurve AsWireframe { get; }


		/// <summary>
		/// Appends the surface.
		/// </summary>
		void AppendPart(IFMEOSurface surface);
	
		/// <summary>
		/// Appends the multi surface.
		/// </summary>
		void AppendParts(IFMEOMultiSurface multiSurface);
	
		/// <summary>
		/// Gets the iterator.
		/// </summary>
		IFMEOSurfaceIterator GetIterator();

		/// <summary>
		/// Gets the part at.
		/// </summary>
		IFMEOSurface GetPartAt(uint index);

		/// <summary>
		/// Numbers the parts.
		/// </summary>
		uint NumParts();

		/// <summary>
		/// Removes the last part.
		/// </summary>
		IFMEOSurface RemoveLastPart();

		/// <summary>
		/// Offsets the specified offset point.
		/// </summary>
		void Offset(IFMEOPoint offsetPoint);
	
		/// <summary>
		/// Rotates the specified center.
		/// </summary>
		void Rotate2D(IFMEOPoint center, double angle);
	
		/// <summary>
		/// Scales the specified x scale.
		/// </summary>
		void Scale(double xScale, double yScale, double zScale);

		/// <summary>
		/// Returns true when every part lies within tolerance of one plane.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool IsPlanar(double tolerance);

		/// <summary>
		/// The plane is given by normalVector and valD; CalculateD derives valD for a normal.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD);

		/// <summary>
		/// calculates the d.
		/// </summary>
		double CalculateD(double tolerance, FMEOCoord3D normalVector);

		/// <summary>
		/// Gets the appearance reference.
		/// </summary>
		int GetAppearanceReference([MarshalAs(UnmanagedType.U1)] bool front);

		/// <summary>
		/// Sets the appearance reference.
		/// </summary>
		void SetAppearanceReference(int appearanceRef, [MarshalAs(UnmanagedType.U1)] bool front);

		/// <summary>
		/// Resolves the part defaults.
		/// </summary>
		void ResolvePartDefaults();

		/// <summary>
		/// Removes the appearance reference.
		/// </summary>
		void RemoveAppearanceReference([MarshalAs(UnmanagedType.U1)] bool front);
	}
}
