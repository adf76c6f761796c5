namespace Safe.FMEObjects
{
	using System;
	using System.Collections.Specialized;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;

    /// <summary>
    /// Dataset reader: Open first, then Read repeatedly until it returns false, then Close; Abort
    /// is the way to stop early.
    /// </summary>
    public interface IFMEOReader : System.IDisposable
	{
		
		/// <summary>
		/// Opens the specified dataset name.
		/// </summary>
		void Open(string datasetName, StringCollection parameters);

		/// <summary>
		/// Aborts this instance.
		/// </summary>
		void Abort();

		/// <summary>
		/// Closes this instance.
		/// </summary>
		void Close();
		
		/// <summary>
		/// Flushes the cached geometries.
		/// </summary>
		void FlushCachedGeometries();
		
		/// <summary>
		/// Reads the next feature.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] 
		bool Read(IFMEOFeature feature);

		/// <summary>
		/// Reads the schema.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)] 
		bool ReadSchema(IFMEOFeature schemaFeature);

		/// <summary>
		/// Sets the constraints.
		/// </summary>
		void SetConstraints(IFMEOFeature feature);

		/// <summary>
		/// Gets the values of the specified property.
		/// </summary>
		/// <param name="property">Property.</param>
		/// <param name="values">Values.</param>
		[return:MarshalAs(UnmanagedType.U1)] 
		bool GetProperties(string property, StringCollection values);
		
		/// <summary>
		/// Sets the schema.
		/// </summary>
		void SetSchema(IFMEOFeature feature);
		/// <summary>
		/// Sets the caching callback functions.
		/// </summary>
		void SetCachingCallback(FMEO_ReaderCallbackFunc func, int frequency);
	}
}
