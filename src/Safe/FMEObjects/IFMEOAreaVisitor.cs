using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
	/// <summary>
	/// Defines an interface which can visit an IFMEOArea.
	/// </summary>
	public interface IFMEOAreaVisitor
	{
		/// <summary>
		/// This is the value Version is expected to report for this revision of the visitor.
		/// </summary>
		const int IFMEOAREAVISITOR_VERSION_1 = 1;

		/// <summary>
		/// Returns the version of this interface
		/// </summary>
		int Version { get; }
		/// <summary>
		/// Each visit result is marshalled as a one-byte bool (U1).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool VisitDonut(IFMEODonut donut);
		[return: MarshalAs(UnmanagedType.U1)]
		bool VisitEllipse(IFMEOEllipse ellipse);
		[return: MarshalAs(UnmanagedType.U1)]
		bool VisitPolygon(IFMEOPolygon polygon);
	}
}
