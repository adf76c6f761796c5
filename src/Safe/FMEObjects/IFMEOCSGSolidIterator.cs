/*
 * Steps through the nodes of a CSG solid. At each node it reports the boolean operator, whether
 * the node is a branch or a left or right leaf, and its solid.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	public interface IFMEOCSGSolidIterator : IDisposable
	{
		FMEOCSGBooleanOperator GetOperator();

		[return: MarshalAs(UnmanagedType.U1)]
		bool IsBranch();

		[return: MarshalAs(UnmanagedType.U1)]
		bool IsLeftLeaf();

		[return: MarshalAs(UnmanagedType.U1)]
		bool IsRightLeaf();

		[return: MarshalAs(UnmanagedType.U1)]
		bool Next();

		void Reset();

		IFMEOSolid GetPart();

		IFMEOSolid GetPartAtInLocalCoordinates();
	}
}
