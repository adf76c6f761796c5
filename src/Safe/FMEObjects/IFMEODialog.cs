using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
	/// <summary>
	/// Wraps interactive FME dialogs. Every bool crossing the native boundary is marshalled as one
	/// byte (U1), and new bool members need the same attribute. StringCollection arguments are
	/// filled with the user's choices, so they must be non-null, and an empty collection keeps
	/// results apart from stale entries. The deprecated format queries still compile but raise
	/// obsolete warnings; format information is reached through IFMEOSession.getProperties()
	/// instead. The object is IDisposable and should be disposed when no longer needed.
	/// </summary>
	public interface IFMEODialog : IDisposable
	{
		/// <summary>
		/// The user's choices come back through sourceInfo and userDirectives rather than through
		/// the return value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool SourcePrompt(string defaultSourceFormat, string defaultSourceDataset, FMEOFormatInfo sourceInfo, StringCollection userDirectives);

		/// <summary>
		/// Stores information about the selected format and dataset, and raises an error dialog if anything
		/// didn't work as expected.  StringCollection arguments are filled.
		///
		/// @param defaultSourceFormat Short format name to start with for a source.
		/// @param defaultSourceDataset File or database information to start with for a source.
		/// @param destinationFormat Returns a short format name as the user selected.
		/// @param destinationDataset Returns a file or database name as the user selected.
		/// @param destinationUserDirectives is a string array of UserDirectives as the user chose them
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool DestinationPrompt(string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo destinationInfo, StringCollection userDirectives);

		/// <summary>
		/// Shows the about dialog, with applicationName supplied by the caller.
		/// </summary>
		void About(string applicationName);

		/// <summary>
		/// This routine can be used by applications to generate FME Workspaces.  Do not use this
		/// routine to generate state files for authors.
		///
		/// @param generateInfo A FMEOGenerateInfo structure describing the input for the output.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Generate(FMEOGenerateInfo generateInfo);

		/// <summary>
		/// Returns the short name of a best-guess for a format given some sample text, such as the contents of
		/// a file or database schema.
		///
		/// @param fileName File/sample of the foreign format.
		/// </summary>
		/// <returns>Short format name for the selected input.</returns>
		string GuessFormat(string fileName);

		/// <summary>
		/// The user selects a coordinate system (UCS), and it is returned as the input param.
		/// The UCSSystem or UCSSUnit is set if chosen, and, if the system is not a projection,
		/// the UCSDatum and UCEllipsoid must be chosen as well.
		///
		/// Returns the selected coordinate system, or empty if there's an error.
		/// </summary>
		/// <param name="coordinateSystemName">An array of length at least FME_MAXPATH, which at the end of this call, contains the chosen UCS or the empty string.</param>
		string CoordinateSystemPrompt(string coordinateSystemName);

		/// <summary>
		///
		/// Deprecated:
		///		This method is deprecated as of FME 2022.1.
		/// 
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		[Obsolete("This method is deprecated as of FME 2022.1.")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool ParameterPrompt(string fileName);

		/// <summary>
		/// Combines the source and destination prompts in one call. Each side has its own
		/// FMEOFormatInfo and directive collection, so pass separate objects for source and
		/// destination rather than one collection twice.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool XlatePrompt(string defaultSourceFormat, string defaultSourceDataset, string defaultDestinationFormat, string defaultDestinationDataset, FMEOFormatInfo sourceInfo, StringCollection sourceUserDirectives, FMEOFormatInfo destinationInfo, StringCollection destinationUserDirectives);

		/// <summary>
		/// Returns a list of short format names for available formats.
		///
		/// Deprecated: 
		///		This method is deprecated as of FME 2022.0. See IFMEOSession.getProperties()
		///
		/// </summary>
		/// <param name="availableFormats">List of short format names.</param>
		[Obsolete("This method is deprecated as of FME 2022.0. See IFMEOSession.getProperties()")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool GetAvailableFormats(StringCollection availableFormats);

		/// <summary>
		/// Returns the format information given a specific format.
		///
		/// Deprecated: 
		///		This method is deprecated as of FME 2022.0. See IFMEOSession.getProperties()
		///
		/// </summary>
		/// <param name="format">Short format name for the desired format.</param>
		/// <param name="formatInfo">A list of StringCollections.</param>
		[Obsolete("This method is deprecated as of FME 2022.0. See IFMEOSession.getProperties()")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool GetFormatInfo(string format, StringCollection formatInfo);

		/// <summary>
		/// Returns the format information given a specific format.
		///
		/// Deprecated: 
		///		This method is deprecated as of FME 2022.0. See IFMEOSession.getProperties()
		///
		/// </summary>
		/// <param name="format">Short format name for the desired format.</param>
		/// <param name="formatInfo">A list of StringCollections.</param>
		[Obsolete("This method is deprecated as of FME 2022.0. See IFMEOSession.getProperties()")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool GetFormatInfoEx(string format, StringCollection formatInfo);

		/// <summary>
		/// SetParentWindow () allows the application to specify the parent window for this instance of IFMEODialog.
		/// When running as a threaded mode client, you MUST call SetParentWindow () before calling one of the
		/// prompt routines for running on a different thread.  This call
		/// attaches the thread to a windows message queue.
		/// </summary>
		/// <param name="parentHandle">
		/// This should always be a variable of type HWND in 32-bit Windows.  It lets
		/// you pass in a handle to the parent window.  It is not used at UNIX
		/// for anything.  Pass in zero for a NullPtr.
		/// </param>
		[return: MarshalAs(UnmanagedType.U1)]
		bool SetParentWindow(IntPtr parentHandle);

		/// <summary>
		/// Use this to open any format specific dialog for that feature type, users can attach these to a feature type
		/// for translation.
		/// Note that if there is a problem displaying the dialog or talking to the format driver, it may return false.
		///
		/// </summary>
		/// <param name="format"></param>
		/// <param name="source"></param>
		/// <param name="schemaFeature"></param>
		/// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		bool FeatTypeProperties(string format, [MarshalAs(UnmanagedType.U1)] bool source,
			IFMEOFeature schemaFeature);
	}
}
