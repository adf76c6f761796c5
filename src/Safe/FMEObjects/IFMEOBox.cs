/*
 * Describes a box solid through its local size, corner points and center. It offers copies
 * converted to B-rep and extrusion forms, and an optional transformation matrix that can be
 * queried, set or removed.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOBox : IFMEOSimpleSolid
	{
		IFMEOBRepSolid AsBrepSolidCopy { get; }
		IFMEOExtrusion AsExtrusion { get; }
		double LocalLength { get; }
		double LocalWidth { get; }
		double LocalHeight { get; }
		double[] LocalSize { get; }
		FMEOCoord3D CenterPointXYZ { get; }
		/// <summary>
		/// Using either obsolete property gives a compiler warning naming its first/second-point
		/// replacement.
		/// </summary>
		[Obsolete("Deprecated: Use LocalFirstPointXYZ instead")]
		FMEOCoord3D LocalMinPointXYZ { get; set; }
		[Obsolete("Deprecated: Use LocalSecondPointXYZ instead")]
		FMEOCoord3D LocalMaxPointXYZ { get; set; }
		FMEOCoord3D LocalFirstPointXYZ { get; set; }
		FMEOCoord3D LocalSecondPointXYZ { get; set; }
		IFMEOPoint LocalMinPoint { get; }
		IFMEOPoint LocalMaxPoint { get; }
		double[,] TransformationMatrix { get; set; }

		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTransformationMatrix();
		void RemoveTransformationMatrix();
	}
}
