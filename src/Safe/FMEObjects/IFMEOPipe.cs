namespace Safe.FMEObjects
{
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Solid swept along a curve with outer and inner radius, all in local coordinates until a
    /// transformation matrix is applied.
    /// </summary>
    public interface IFMEOPipe : IFMEOSimpleSolid
	{

		/// <summary>
		/// Gets or sets the local outer radius.
		/// </summary>
		double LocalOuterRadius { get; set; }

		/// <summary>
		/// Gets or sets the local inner radius.
		/// </summary>
		double LocalInnerRadius { get; set; }

		/// <summary>
		/// Gets or sets the local sweep path.
		/// </summary>
		IFMEOCurve LocalSweepPath { get; set; }
		
		/// <summary>
		/// Gets or sets the transformation matrix.
		/// </summary>
		double[,] TransformationMatrix {get; set;}
		
		/// <summary>
		/// Determines whether this instance has transformation matrix.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool HasTransformationMatrix();
		
		/// <summary>
		/// Removes the transformation matrix.
		/// </summary>
		void RemoveTransformationMatrix();

	}
}
