using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
	/// <summary>
	/// Base for the curve kinds that IFMEOCurveVisitor dispatches to: arc, line, path, oriented arc
	/// and clothoid.
	/// </summary>
	public interface IFMEOCurve : IFMEOGeometry
	{
		/// <summary>
		/// Both methods return void and deliver the result into the point passed in, so pass a
		/// non-null IFMEOPoint.
		/// </summary>
		void GetStartPoint(IFMEOPoint point);
		void GetEndPoint(IFMEOPoint point);

		void Reverse();
		/// <summary>
		/// Each axis takes its own factor. For example, (2, 2, 1) doubles x and y and leaves z
		/// unchanged.
		/// </summary>
		void Scale(double xScale, double yScale , double zScale);
		/// <summary>
		/// The angle is in radians, as documented for the area and aggregate Rotate2D; a quarter
		/// turn is Math.PI / 2.
		/// </summary>
		void Rotate2D(IFMEOPoint center, double angle);
		/// <summary>
		/// offsetPoint is a vector, not a destination. For example, an offset of (1, 2) moves the
		/// vertex (3, 3) to (4, 5).
		/// </summary>
		void Offset(IFMEOPoint offsetPoint);


		/// <summary>
		/// Overrides the existing x/y coordinates of the geometry, preserving only the measures of the vertices.
		/// The measures are distributed along this line segment based on the ratios of the original segment to the
		/// resulting segment.
		///
		/// Useful for snapping curves to lines.
		/// </summary>
		/// <returns></returns>
		IFMEOLine GetAsLine();

		/// <summary>
		/// Closure is judged on x and y only, so ends that match in x and y but differ in z still
		/// count as closed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsClosed2D();

		/*!
		 * \brief This method will allows you to visit all the possible curve types that
		 * live underneath any given curve.  As there are currently only 3 concrete types
		 * that work that way (Segment, Arc, Path), these are the methods available.  Each
		 * of these method calls follows the traditional visitor pattern called double-
		 * dispatch in FME.  The .
		 *
		 *\fn acceptCurveVisitor()
		 *
		 * \param visitor The concrete visitor type that you wish to accept.  The visitor
		 * will have a recursive indgestion effect on the underlying geometric type in
		 * question.
		 */
		void AcceptCurveVisitor(IFMEOCurveVisitor visitor);

		/// <summary>
		/// Snip segments and part of the measures using a point, percentage, distance, or vertex number to specify the snip location.
		/// If there are multiple measures associated with this curve, the percentage and the distance are applied to each measure.
		/// Autodefault measures will not be snipped since they need to be consistently based on this curve segment's geometry.
		/// Will snip tension directives, station and units attributes.
		/// Removes the overlay dimensions attributes, if any, in the curve segment.
		///
		/// startLocation and endLocation can ONLY be specified as distance, percentage, vertices or points if snipMeasureType matches respectively.
		/// The start and end have to be in the curve segment.
		/// </summary>
		/// <param name="snipMeasureType">Indicates how to measure start/endLocations, by distance, percentage, vertices or points</param>
		/// <param name="measure3D">Indicates whether or not the measure should be 3D, by default it is 2D. This must not conflict with the current measure class.</param>
		/// <param name="startLocation">Snip location, can be 0 to the total measure in the geometry if using point percent or distance.  Must be zero-base indexed if 'vertex' and falls within the number of vertices in this segment.</param>
		/// <param name="endLocation">Snip location, can be 0 to the total measure in the geometry if using point percent or distance.  Starting location must be smaller! Must be zero-base indexed if 'vertex' and falls withint he number of vertices in this segment.</param>
		void Snip(FMEOSnipMeasureType snipMeasureType, [MarshalAs(UnmanagedType.U1)] bool measure3D, double startLocation, double endLocation);

		/// <summary>
		/// Snip the geometry at the given points.  With at least one 3d vertex, it will snip the measurements 3d.
		/// The startPoint and endPoint MUST be 2D points.  To get something snipped between altitudes, use the other snip() methods.
		/// </summary>
		/// <param name="startPoint">Snip geometry at this starting point 2d, no z! Can be beyond the vertices.</param>
		/// <param name="endPoint">Snip geometry at this ending point 2d no z! Can be beyond the vertices.</param>
		void SnipByPoints(IFMEOPoint startPoint, IFMEOPoint endPoint);

		/// <summary>
		///Remove duplicate contiguous vertex occurances from the 
		/// default measure and all autodefault measures starting 
		/// with the first vertex and beyond if used throughout the 
		/// list of vertices. Consider using BufferLine or StrokeArc 
		/// transformers with a very low drawing threshold.
		/// </summary>
		/// <param name="checkZCoord"></param>
		void RemoveDuplicates([MarshalAs(UnmanagedType.U1)] bool checkZCoord);

		/*!
		 * \brief Deletes the default measure and its values from the list of measures.
		 *
		 * \return void.
		 */
		void DeleteDefaultMeasure();

		/*!
		 * \brief Deletes the named measure and its values from the list of measures.
		 *
		 * \param measureName The name of the measure to delete.
		 *
		 * \return void.
		 */
		void RemoveNamedMeasure(string measureName);
	}
}
