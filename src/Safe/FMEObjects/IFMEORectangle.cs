/*
 * Declares a rectangle given by MinX, MinY, MaxX and MaxY, with a read-only Area. It has
 * predicates that test it against another rectangle and void Union, Expand and Buffer operations,
 * and it is IDisposable.
 */
namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    public interface IFMEORectangle : IDisposable
	{
		
		double MinX { get; set; }
		double MinY { get; set; }
		double MaxX { get; set; }
		double MaxY { get; set; }

		double Area { get; }

		[return:MarshalAs(UnmanagedType.U1)] bool Intersects(IFMEORectangle rectangle);
		
		[return:MarshalAs(UnmanagedType.U1)] bool Contains(IFMEORectangle rectangle);

		[return:MarshalAs(UnmanagedType.U1)] bool ContainsStrictly(IFMEORectangle rectangle);
		
		void Clone(IFMEORectangle destinationRectangle);

		/// <summary>
		/// This overloads object.Equals rather than overriding it, so a call through an
		/// object-typed reference does not reach this method.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool Equals(IFMEORectangle rectangle);
		
		void Union(IFMEORectangle rectangle);
		
		void Expand(double percentage);
		
		void Buffer(double xAmount, double yAmount);
		
		/// <summary>
		/// This single-amount form sits beside Buffer(xAmount, yAmount), which takes a separate
		/// amount for each axis.
		/// </summary>
		void Buffer(double xyAmount);
	}
}
