namespace Safe.FMEObjects
{
	using System;
	using System.Collections.Specialized;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;


    /// <summary>
    /// Log sink for numbered or free-text messages at a given severity; may hold messages back in
    /// memory instead of writing them out.
    /// </summary>
    public interface IFMEOLogFile : System.IDisposable
	{
		/// <summary>
		/// Gets the file name.
		/// </summary>
		// If no file name has been set, this returns NULL.
		string FileName { get; }

		/// <summary>
		/// Logs the message.
		/// </summary>
		void LogMessage(int messageNumber, FMEOMessageLevel severity);

		/// <summary>
		/// Logs the message.
		/// </summary>
		void LogMessage(int messageNumber, StringCollection messageParameters, FMEOMessageLevel severity);	

		/// <summary>
		/// Logs the feature.
		/// </summary>
		void LogFeature(IFMEOFeature feature, FMEOMessageLevel severity, int maxCoordinates);	

		/// <summary>
		/// Logs the message string.
		/// </summary>
		void LogMessageString(string message, FMEOMessageLevel severity);	

		/// <summary>
		/// Activities the message.
		/// </summary>
		[Obsolete("Deprecated: Use LogMessageString(message, FME_STATUSREPORT) instead")]
		void ActivityMessage(string message);

		/// <summary>
		/// Sets the name of the file.
		/// </summary>
		void SetFileName(string fileName, [MarshalAs(UnmanagedType.U1)] bool append);
	
		/// <summary>
		/// Holds the messages.
		/// </summary>
		void HoldMessages([MarshalAs(UnmanagedType.U1)] bool holdMessages);

		/// <summary>
		/// Gets the held messages.
		/// </summary>
		/// @param messages Receives the messages in the order in which they were logged
 		void GetHeldMessages(StringCollection messages);
	
		/// <summary>
		/// Allows or disallows duplicate messages.
		/// </summary>
		bool allowDuplicateMessages
		{
			// The getter and setter each need their own U1 attribute so the flag crosses the
			// native boundary as one byte.
			[return:MarshalAs(UnmanagedType.U1)] get;
			[param:MarshalAs(UnmanagedType.U1)] set;
		}


		/// <summary>
		/// Silents the specified silent.
		/// </summary>
		void Silent([MarshalAs(UnmanagedType.U1)] bool silent);

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// Returns the message text for the given message number, sutbtituting FME style message parameters provided.
		/// @param	messageNumber	Message to retrieve
		/// @param	messageParameters	Optional message parameters to substitute into the message text.
		/// 
		/// @return	the formatted message text
		string GetMessage(int messageNumber, StringCollection messageParameters);

		/// <summary>
		/// Sets the call back.
		/// </summary>
		/// Sets a callback to take the log message and allow for manipulation of the text.
		/// Setting a callback will override ALL logging and saving of log files.  Every message logged must pass through the callback.
		/// To unset the callback, set it back to NULL.  If you unset the callback, logging and log files will continue as normal.
		/// It is up to the callback implementation to do all file writing or logging manipulation.
		/// 
		/// @param	func	FME Log callback function.
		void SetCallBack(FMEO_LogCallbackFunc func);		
	}
}
