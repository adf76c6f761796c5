using System;
using System.Runtime.InteropServices;
namespace Safe.FMEObjects
{
	/// <summary>
	/// Holds native state through IDisposable, so dispose it when iteration ends.
	/// </summary>
	public interface IFMEOAreaIterator : IDisposable
	{
		/*
		 * Returns true if there are more parts in the current area
		 */
		[return: MarshalAs(UnmanagedType.U1)]
		bool Next();

		/*
		 * \brief Resets the iterator - this operation is volatile, any changes made
		 * before this command is given are lost.
		 */
		void Reset();

		/*
		 * Get the current part
		 */
		IFMEOArea GetPart();
	}
}
