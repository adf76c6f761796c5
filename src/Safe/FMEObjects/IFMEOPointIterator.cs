namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Walks the points of a multi point; call Next before GetPart.
    /// </summary>
    public interface IFMEOPointIterator :  System.IDisposable
	{
		/// <summary>
		/// Returns false when no point remains.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		bool Next();

		/// <summary>
		/// Resets this instance.
		/// </summary>
		void Reset();
		
		/// <summary>
		/// Gets the part.
		/// </summary>
		IFMEOPoint GetPart();
	}
}
