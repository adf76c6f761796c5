using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
	public interface IFMEOFace : IFMEOSimpleSurface
	{
		/// <summary>
		/// This returns a copy of this face as an area, none of the iterator-based behaviour of this object is
		/// preserved.  This is for isolated use of an area.
		/// </summary>
		IFMEOArea AsArea { get; }

		/// <summary>
		/// The result is in the face's local space, which TransformationMatrix defines when
		/// HasTransformationMatrix is true.
		/// </summary>
		IFMEOArea AsAreaInLocalCoordinates { get; }

		FMEOCoord3D Normal { get; }

		// Local transformations on arbitrary geometries, using matrices and local coord space.
		double[,] TransformationMatrix { get; set;}

		void AddInnerBoundaryCurve(IFMEOCurve innerBoundary, FMEOCloseCurve3D closeMode);
		void AddInnerBoundarySimpleArea(IFMEOSimpleArea innerBoundary, FMEOCloseCurve3D closeMode);

		/// <summary>
		/// The bool is marshalled as one byte (U1).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTransformationMatrix();
		void RemoveTransformationMatrix();

		void SetArea(IFMEOArea area, FMEOCloseCurve3D closeMode);

		[return: MarshalAs(UnmanagedType.U1)]
		bool IsConvex();
	}
}
