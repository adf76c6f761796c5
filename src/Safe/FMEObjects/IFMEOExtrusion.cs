/*
 * Describes an extrusion solid as a base face swept along a 3D vector.
 */
namespace Safe.FMEObjects
{
	public interface IFMEOExtrusion : IFMEOSimpleSolid
	{
		IFMEOBRepSolid AsBRepSolidCopy { get; }
		/// <summary>
		/// The setter is write-only; read the base back through BaseAsFace or BaseAsFaceCopy.
		/// </summary>
		IFMEOFace Base { set; }
		IFMEOFace BaseAsFace { get; }
		IFMEOFace BaseAsFaceCopy { get; }
		IFMEOFace EndCapAsFaceCopy { get; }
		FMEOCoord3D ExtrusionVectorXYZ { get; set; }
	}
}
