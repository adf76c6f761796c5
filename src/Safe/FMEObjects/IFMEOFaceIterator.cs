using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// Holds native state through IDisposable, so dispose it when iteration ends.
	/// </summary>
	public interface IFMEOFaceIterator : IDisposable
	{
		[return: MarshalAs(UnmanagedType.U1)]
		bool Next();

		/// <summary>
		/// Resets the iterator - this operation is volatile, any changes made before this command is given are lost.
		/// </summary>
		void Reset();

		IFMEOFace GetPart();
	}
}
