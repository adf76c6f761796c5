namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Collection of text parts; scaling comes in two forms because text size may or may not follow
    /// the geometry.
    /// </summary>
    public interface IFMEOMultiText : IFMEOGeometry
	{
		/// <summary>
		/// Gets the number of parts.
		/// </summary>
		/// <value>The number of parts.</value>
		int NoOfParts { get; }

		/// <summary>
		/// Appends the part.
		/// </summary>
		/// <param name="text">Text.</param>
		void AppendPart(IFMEOText text);

		/// <summary>
		/// Gets the part at.
		/// </summary>
		/// <returns>The part at.</returns>
		/// <param name="index">Index.</param>
		IFMEOText GetPartAt(uint index);
			
		/// <summary>
		/// Removes the last part.
		/// </summary>
		/// <returns>The last part.</returns>
		IFMEOText RemoveLastPart();

		/// <summary>
		/// Offset the specified offsetPoint.
		/// </summary>
		/// <param name="offsetPoint">Offset point.</param>
		void Offset(IFMEOPoint offsetPoint);
		
		/// <summary>
		/// Rotate2D the specified center and angle.
		/// </summary>
		/// <param name="center">Center.</param>
		/// <param name="angle">Angle.</param>
		void Rotate2D(IFMEOPoint center, double angle);

		/// <summary>
		/// ScaleXYZ the specified xScale, yxScale and zScale.
		/// </summary>
		/// <param name="xScale">X scale.</param>
		/// <param name="yScale">Y scale.</param>
		/// <param name="zScale">Z scale.</param>
		void ScaleXYZ(double xScale, double yScale, double zScale);

		/// <summary>
		/// ScaleXYZT the specified xScale, yxScale and zScale.
		/// </summary>
		/// <param name="xScale">X scale.</param>
		/// <param name="yScale">Y scale.</param>
		/// <param name="zScale">Z scale.</param>
		/// <param name="scaleText">Scale text.</param>
		void ScaleXYZT(double xScale, double yScale, double zScale, [MarshalAs(UnmanagedType.U1)] bool scaleText);

		/// <summary>
		/// Gets the iterator.
		/// </summary>
		/// <returns>The iterator.</returns>
		IFMEOTextIterator GetIterator();
	}
}
