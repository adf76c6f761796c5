using System;
using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
	/// <summary>
	/// Holds native state through IDisposable, so dispose it when iteration ends. Next's bool is
	/// marshalled as one byte.
	/// </summary>
	public interface IFMEOCurveIterator : IDisposable
	{
		[return: MarshalAs(UnmanagedType.U1)]
		bool Next();

		/*
		 * \brief Resets the iterator - this operation is volatile, any changes made
		 *  before this command is given are lost.
		 */
		void Reset();

		/*
		 * \brief Returns the current curve, which will always be a segment, an arc or a path.
		 *
		 * \return The current curve.
		 */
		IFMEOCurve GetPart();
	}
}
