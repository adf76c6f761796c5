using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOCSGSolid : IFMEOSimpleSolid
	{
		/// <summary>
		/// The tree is built one operator and operand at a time. EvaluateCSG returns a general
		/// IFMEOGeometry, not necessarily a solid.
		/// </summary>
		void AddOperatorAndSolid(FMEOCSGBooleanOperator op, IFMEOSolid solid);
		IFMEOGeometry EvaluateCSG();
		IFMEOMultiSolid GetPrimitives();

		[return: MarshalAs(UnmanagedType.U1)]
		bool HasTransformationMatrix();

		void RemoveTransformationMatrix();

		double[,] TransformationMatrix { get; set; }
		/// <summary>
		/// Resolve all the internal defaults for the part of the geometry.
		/// </summary>
		void ResolvePartDefaults();

		IFMEOCSGSolidIterator GetPreorderIterator();
	}
}
