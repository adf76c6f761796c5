using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
	/// <summary>
	/// This class defines the base class which is a two dimensional area in 3D space.
	/// </summary>
	public interface IFMEOArea : IFMEOGeometry
	{
		/*!
		 * \brief Accepts the visitor for double-dispatching calls.
		 *
		 * \param visitor The visitor to accept.
		 */
		void AcceptAreaVisitor(IFMEOAreaVisitor visitor);

		/*
		 *  Orientation calculations assume planarity as defined by isPlanar().
		 */

		/// <summary>
		/// A surface can have an outward-facing normal as defined by
		/// either the FMEORightHandRule or the FMEOLeftHandRule.  Consider
		/// having taken the normal to point away from your face and will
		/// taking the circuit of the surface boundaries, move clockwise or
		/// counter-clockwise and curl your fingers in along the boundary
		/// path.  If your thumb is, or can move into the position of the
		///  normal, using your right or left hand, then the surface is oriented.
		/// </summary>
		/// <param name="rule">RightHandRule, or LeftHandRule</param>
		/// <returns>True if the surface is oriented per the rule, and False otherwise</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsOriented(FMEOOrientationRule rule);

		/// <summary>
		/// Executes the same circuit of the surface and curling of the
		/// fingers, but has the opposite effect if the resulting normal
		/// does not line up with the 'newRule' given.
		///
		/// Hint: If your thumb doesn't fit the newRule, reverse() the
		/// geometry.
		///
		/// If the surface is "not planar" then this procedure performs
		/// a short calculation that results in the correct orientation.
		/// </summary>
		/// <param name="newRule">RightHandRule, or LeftHandRule</param>
		void Orient(FMEOOrientationRule newRule);

		/*
		   Mutator methods
		 */

		/// <summary>
		/// Offset the geometry by the indicated vector.
		/// </summary>
		/// <param name="offsetPoint">The directed line segment by which to move the geometry.</param>
		void Offset(IFMEOPoint offsetPoint);

		/// <summary>
		///Remove duplicate contiguous vertex occurances from the 
		/// default measure and all autodefault measures starting 
		/// with the first vertex and beyond if used throughout the 
		/// list of vertices.  Consider using BufferLine or StrokeArc 
		/// transformers with a very low drawing threshold.
		/// </summary>
		/// <param name="checkZ"></param>
		void RemoveDuplicates([MarshalAs(UnmanagedType.U1)] bool checkZ);


		/// <summary>
		/// Reverses the direction of curves and implicit and explicit bulges.
		/// </summary>
		void Reverse();

		/// <summary>
		/// Performs a rotation in two dimensions that preserves the section.
		/// Rotation about a center for some angle in theta direction.
		/// </summary>
		/// <param name="center">The point to rotate about.</param>
		/// <param name="angle">The angle to rotate expressed in radians</param>
		void Rotate2D(IFMEOPoint center, double angle);

		/// <summary>
		/// Scales the geometry by the given values in the respective axes.
		/// </summary>
		/// <param name="xScale">The x value.</param>
		/// <param name="yScale">The y value.</param>
		/// <param name="zScale">The z value.</param>
		void Scale(double xScale, double yScale, double zScale);

		// - Special Measurement Calculations -----------------------------

		/// <summary>
		/// Returns true if all of our vertices have the same z value, within
		/// a tolerance, and the area is FMEONotArbitraryFacedFMEOFace.
		///
		/// The caller must specify an explicit tolerance, if the tolerance is less than or equal to zero a RuntimeException will occur.
		/// </summary>
		/// <param name="tolerance">Precision for all calculations.</param>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsPlanar(double tolerance);

		/// <summary>
		/// isInPlane() - This procedure assumes arbitrary faceness and returns
		/// true if the surface is contained within the plane defined
		/// by the normalVector and valD.
		///
		/// If tolerance is zero or positive, then this is a query operation, but is less efficient
		/// than setting the tolerance to negative and calculating the valD separately.
		/// </summary>
		/// <param name="tolerance">Precision for all calculations.</param>
		/// <param name="normalVector">Vector normal to the face, if this is null, (0.0, 0.0, 0.0,)</param>
		/// <param name="valD">Value of the D in the plane equation, or FLT_MIN.</param>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsInPlane(double tolerance, FMEOCoord3D normalVector, double valD);


		/// <summary>
		/// Returns the value of D from the plane equation.
		/// </summary>
		/// <param name="tolerance">Precision for all calculations.</param>
		/// <param name="normalVector">Vector normal to the face, if this is null, (0.0, 0.0, 0.0,)</param>
		/// <returns></returns>
		double CalculateD(double tolerance, FMEOCoord3D normalVector);


		/// <summary>
		/// Returns true if the area is convex per her surface normal.
		/// </summary>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsConvex();

	}
}
