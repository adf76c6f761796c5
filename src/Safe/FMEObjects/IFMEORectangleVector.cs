namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Ordered list of rectangles addressed by zero-based int index.
    /// </summary>
    public interface IFMEORectangleVector : System.IDisposable
	{
		/// <summary>
		/// Gets the count.
		/// </summary>
		int Count { get; }
		
		/// <summary>
		/// Appends the specified rectangle.
		/// </summary>
		void Append(IFMEORectangle rectangle);
		
		/// <summary>
		/// Inserts at.
		/// </summary>
		void InsertAt(int index, IFMEORectangle rectangle);
		
		/// <summary>
		/// Gets at.
		/// </summary>
		IFMEORectangle GetAt(int index);
			
		/// <summary>
		/// Removes the last.
		/// </summary>
		IFMEORectangle RemoveLast();
	
		/// <summary>
		/// Determines whether the specified rectangle contains.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] bool Contains(IFMEORectangle rectangle);

		/// <summary>
		/// Clears this instance.
		/// </summary>
		void Clear();

		/// <summary>
		/// Clears the and dispose.
		/// </summary>
		void ClearAndDispose();
	}
}
