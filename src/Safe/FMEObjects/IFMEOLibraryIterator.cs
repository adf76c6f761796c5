/*
 * Iterates library entries. Next returns a bool marshalled as one byte, while Type, GetReference
 * and the copy getters report on an entry.
 */
namespace Safe.FMEObjects
{
	using System;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

	public interface IFMEOLibraryIterator : System.IDisposable
	{
		IFMEOAppearance GetAsAppearanceCopy();
	
		IFMEOTexture GetAsTextureCopy();

		uint GetReference();

		[return:MarshalAs(UnmanagedType.U1)] bool Next();

        FMEOLibraryObjectType Type();
    }	
}
